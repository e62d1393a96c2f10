/*
 * Destroys its own object in the first frame in which every Luces in lights reports on; an empty
 * array counts as all on.
 */
using UnityEngine;

[System.Serializable]
public class CandadoDeLuces : MonoBehaviour {
	
	public Luces[] lights;
	
	public virtual void Start(){
	}
	
	public virtual void Update(){
		var allOn = true;
		for (var i = 0; i < lights.Length; i++){
			if (!lights[i].on){
				allOn = false;
			}
		}
		if (allOn == true){
			Destroy(gameObject);
		}
	}
	
	public virtual void Main(){}
}
