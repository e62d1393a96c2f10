/*
 * Moves a drawer by lerping its local position 5% of the remaining distance each frame. It heads
 * one unit along local X from its start while open is false, and back to the start while open is
 * true; OpenCajon plays a sound and flips the flag.
 */
using UnityEngine;

[System.Serializable]
public class Cajon : MonoBehaviour {
	
	private bool open;
	private Vector3 startPos;
	
	public virtual void OpenCajon(){
		(GetComponent(typeof(AudioSource)) as AudioSource).Play();
		open = !open;
	}
	
	public virtual void Start(){
		startPos = transform.localPosition;
	}
	
	public virtual void Update(){
		if (open == true){
			transform.localPosition = Vector3.Lerp (transform.localPosition, startPos + new Vector3(0, 0, 0), 0.05f);
		}
		if (!open){
			transform.localPosition = Vector3.Lerp (transform.localPosition, startPos + new Vector3(1, 0, 0), 0.05f);
		}
	}
	
	public virtual void Main(){}
}
