/*
 * Ties an item's physics to whether it is held. With a parent it becomes kinematic without
 * gravity; without one it falls normally. While it falls, hitting anything but the player or the
 * chaser plays a sound and calls the chaser to that spot.
 */
using UnityEngine;

[System.Serializable]
public class Item : MonoBehaviour {
	
	public virtual void Start(){
	}
	
	public virtual void Update(){
		// This is checked every frame, so parenting or unparenting takes effect on the next
		// Update.
		if (transform.parent != null){
			(GetComponent(typeof(Rigidbody)) as Rigidbody).isKinematic = true;
			(GetComponent(typeof(Rigidbody)) as Rigidbody).useGravity = false;
		}
		else{
			(GetComponent(typeof(Rigidbody)) as Rigidbody).isKinematic = false;
			(GetComponent(typeof(Rigidbody)) as Rigidbody).useGravity = true;
		}
	}
	
	public virtual void Reset(){
		if (transform.parent != null){
			(GetComponent(typeof(Rigidbody)) as Rigidbody).isKinematic = true;
			(GetComponent(typeof(Rigidbody)) as Rigidbody).useGravity = false;
		}
		else{
			(GetComponent(typeof(Rigidbody)) as Rigidbody).isKinematic = false;
			(GetComponent(typeof(Rigidbody)) as Rigidbody).useGravity = true;
		}
	}
	
	public virtual void OnTriggerEnter(Collider other){
		// useGravity is true only while the item is loose, so held items never make noise.
		if ((GetComponent(typeof(Rigidbody)) as Rigidbody).useGravity && other.transform.tag != "Player" && other.transform.gameObject.name != "Mr_Meat"){
			(GetComponent(typeof(AudioSource)) as AudioSource).Play();
			(GameObject.Find("Mr_Meat").GetComponent(typeof(MrMeat)) as MrMeat).SeeAudio();
			GameObject.Find("MrMeatGo").transform.position = transform.position;
		}
	}
	
	public virtual void Main(){}
}
