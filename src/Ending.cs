/*
 * Loads the scene named Title when GoTitle is called.
 */
using UnityEngine;

[System.Serializable]
public class Ending : MonoBehaviour {
	
	public virtual void GoTitle(){
		Application.LoadLevel("Title");
	}
	
	public virtual void Main(){}
}
