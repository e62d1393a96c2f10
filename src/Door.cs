/*
 * Swings a door by slerping its local rotation 20% per frame toward open or closed angles fixed in
 * Start. A set padlock blocks opening and plays its sound instead, and the chaser opens an
 * unlocked closed door by touching it.
 */
using UnityEngine;

[System.Serializable]
public class Door : MonoBehaviour {
	
	public Door(){
		afterRot = new Vector3(0,0,-90);
		rot = new Vector3(0,0,0);
	}
	
	public bool open;
	public Candado padlock;
	public Vector3 afterRot;
	public Vector3 rot;
	private Vector3 closedRot;
	private Vector3 openRot;
	
	public virtual void Abrir(){
		if (padlock == null){
			(GetComponent(typeof(AudioSource)) as AudioSource).Play();
			open = !open;
		}
		else{
			padlock.CloseSound();
		}
	}
	
	public virtual void Start(){
		// Both targets are offsets from the starting rotation: with the defaults, closed is the
		// start plus -90 on Z and open is the start itself, so the door first swings to closed.
		closedRot = transform.localRotation.eulerAngles + afterRot;
		openRot = transform.localRotation.eulerAngles + rot;
	}
	
	public virtual void Update(){
		if (open){
			transform.localRotation = Quaternion.Slerp(transform.localRotation, Quaternion.Euler(openRot.x,openRot.y,openRot.z), 0.2f);
		}
		else{
			transform.localRotation = Quaternion.Slerp(transform.localRotation, Quaternion.Euler(closedRot.x,closedRot.y,closedRot.z), 0.2f);
		}
	}
	
	public virtual void OnTriggerEnter(Collider other){
		if (other.transform.gameObject.name == "Mr_Meat" && padlock == null && !open){
			(GetComponent(typeof(AudioSource)) as AudioSource).Play();
			open = true;
		}
	}
	
	public virtual void Main(){}
}
