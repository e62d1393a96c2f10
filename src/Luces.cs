/*
 * Each frame, copies whether Termica is active in the hierarchy into on and shows matOn or matOff
 * to match.
 */
using UnityEngine;

[System.Serializable]
public class Luces : MonoBehaviour {
	
	public bool on;
	public GameObject Termica;
	public Material matOff;
	public Material matOn;
	
	public virtual void Start(){
	}
	
	public virtual void Update(){
		on = Termica.activeInHierarchy;
		(GetComponent(typeof(Renderer)) as Renderer).material = on ? matOn : matOff;
	}
	
	public virtual void Main(){}
}
