/*
 * Loads the scene named in NextScene when StartGame is called.
 */
using UnityEngine;

[System.Serializable]
public class IxvoLia_Intro : MonoBehaviour {
	
	public string NextScene;
	
	public virtual void StartGame(){
		Application.LoadLevel(NextScene);
	}
	
	public virtual void Main(){}
}
