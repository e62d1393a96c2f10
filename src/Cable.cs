/*
 * Activar switches on the linked activate object and then destroys this cable's own object.
 */
using UnityEngine;

[System.Serializable]
public class Cable : MonoBehaviour {
	
	public string objectNeed;
	public GameObject activate;
	public bool QuitarItem;
	
	public virtual void Activar(){
		activate.SetActive(true);
		Destroy(gameObject);
	}
	
	public virtual void Main(){}
}
