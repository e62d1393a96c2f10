/*
 * Makes an object fall when the player touches it and makes a noise that draws the chaser when it
 * hits something while falling. It returns to its start pose 500 frames later.
 */
using UnityEngine;

[System.Serializable]
public class Cuadro : MonoBehaviour {
	
	private int time;
	private Vector3 StartPos;
	private Quaternion StartRot;
	
	public virtual void Start(){
		StartPos = transform.position;
		StartRot = transform.rotation;
	}
	
	public virtual void Update(){
		if (time > 0){
			time--;
			// When the 500-frame countdown reaches zero, physics is switched off and the saved
			// start position and rotation are restored.
			if (time == 0){
				(GetComponent(typeof(Rigidbody)) as Rigidbody).useGravity = false;
				(GetComponent(typeof(Rigidbody)) as Rigidbody).isKinematic = true;
				transform.position = StartPos;
				transform.rotation = StartRot;
			}
		}
	}
	
	public virtual void OnTriggerEnter(Collider other){
		if (other.transform.tag == "Player" && (GetComponent(typeof(Rigidbody)) as Rigidbody).isKinematic){
			time = 500;
			(GetComponent(typeof(Rigidbody)) as Rigidbody).useGravity = true;
			(GetComponent(typeof(Rigidbody)) as Rigidbody).isKinematic = false;
		}
		// Only hits on something other than the player or the chaser while gravity is on make
		// noise, and the chaser's marker moves here so it investigates.
		if ((GetComponent(typeof(Rigidbody)) as Rigidbody).useGravity && other.transform.tag != "Player" && other.transform.gameObject.name != "Mr_Meat"){
			(GetComponent(typeof(AudioSource)) as AudioSource).Play();
			(GameObject.Find("Mr_Meat").GetComponent(typeof(MrMeat)) as MrMeat).SeeAudio();
			GameObject.Find("MrMeatGo").transform.position = transform.position;
		}
	}
	
	public virtual void Main(){}
}
