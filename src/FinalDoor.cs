/*
 * Holds a needed item name and an end scene name.
 */
using UnityEngine;

[System.Serializable]
public class FinalDoor : MonoBehaviour {
	
	public string itemNeed;
	public string EndScene;
	
	public virtual void Main(){}
}
