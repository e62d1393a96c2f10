/*
 * Drives the chaser. Each frame while not dead, it steers a NavMeshAgent toward the shared
 * MrMeatGo marker, which falling objects also move, and casts a ray from mira toward the player.
 * Seeing the player pins the marker on them and switches the music. After 200 idle frames it sends
 * the marker to a patrol point and the music fades back. Touching the player starts the kill
 * animations and sets both dead flags.
 */
using UnityEngine;

[System.Serializable]
public class MrMeat : MonoBehaviour {
	
	public MrMeat(){
		speed = 7;
	}
	
	public float speed;
	public Transform[] points;
	public AudioClip seeSound;
	public AudioClip[] seeAudios;
	public AudioClip[] outAudios;
	public bool seePlayer;
	public Transform mira;
	public AudioSource normalMusic;
	public AudioSource couchMusic;
	private float codeSpeed;
	public int espera;
	public bool dead;
	
	public virtual void Start(){
	}
	
	public virtual void SeeAudio(){
		// Random.Range on ints excludes the upper bound, so with 3 clips variation runs 0 to 3 and
		// a line plays 3 times in 4. With 1 clip the range is (0,0), which gives 0, so that clip
		// always plays.
		var variation = Random.Range(0, seeAudios.Length * 2 - 2);
		
		if (variation < seeAudios.Length){
			(GameObject.Find("VoiceLines").GetComponent(typeof(AudioSource)) as AudioSource).clip = seeAudios[variation];
			(GameObject.Find("VoiceLines").GetComponent(typeof(AudioSource)) as AudioSource).Play();
		}
	}
	
	public virtual void OutAudio(){
		// Uses the same odds as SeeAudio, drawn from outAudios.
		var variation = Random.Range(0, outAudios.Length * 2 - 2);
		
		if (variation < outAudios.Length){
			(GameObject.Find("VoiceLines").GetComponent(typeof(AudioSource)) as AudioSource).clip = outAudios[variation];
			(GameObject.Find("VoiceLines").GetComponent(typeof(AudioSource)) as AudioSource).Play();
		}
	}
	
	public virtual void Update(){
		if (!dead){
			(GetComponent(typeof(UnityEngine.AI.NavMeshAgent)) as UnityEngine.AI.NavMeshAgent).speed = codeSpeed;
			(GetComponent(typeof(UnityEngine.AI.NavMeshAgent)) as UnityEngine.AI.NavMeshAgent).destination = GameObject.Find("MrMeatGo").transform.position;
			mira.LookAt(GameObject.Find("Player").transform.position + new Vector3(0,1,0));
			RaycastHit hit;
			
			// The sighting counts only when the first collider the ray hits is named Player, so
			// anything in between blocks sight.
			if (Physics.Raycast(mira.position, mira.forward, out hit) && hit.transform.gameObject.name == "Player"){
				// Sound and music switch only on the first frame of a sighting; later frames just
				// keep the marker on the player.
				if (!seePlayer){
					(GameObject.Find("VoiceLines").GetComponent(typeof(AudioSource)) as AudioSource).PlayOneShot(seeSound);
					couchMusic.volume = 1;
					couchMusic.Play();
					normalMusic.volume = 0;
					seePlayer = true;
				}
				GameObject.Find("MrMeatGo").transform.position = GameObject.Find("Player").transform.position;
			}
			(GetComponent(typeof(Animator)) as Animator).SetFloat("speed", speed / 3);
			// Any nonzero velocity component counts as moving and refills the 200-frame waiting
			// counter.
			if ((GetComponent(typeof(UnityEngine.AI.NavMeshAgent)) as UnityEngine.AI.NavMeshAgent).velocity.x != 0 || (GetComponent(typeof(UnityEngine.AI.NavMeshAgent)) as UnityEngine.AI.NavMeshAgent).velocity.y != 0 || (GetComponent(typeof(UnityEngine.AI.NavMeshAgent)) as UnityEngine.AI.NavMeshAgent).velocity.z != 0){
				(GetComponent(typeof(Animator)) as Animator).SetBool("move", true);
				espera = 200;
			}
			else{
				(GetComponent(typeof(Animator)) as Animator).SetBool("move", false);
				espera--;
				// After 200 frames standing still, it gives up and moves the marker to a patrol
				// point whose index is below points.Length - 1.
				if (espera <= 0){
					OutAudio();
					seePlayer = false;
					var variation = Random.Range(0, points.Length - 1);
					GameObject.Find("MrMeatGo").transform.position = points[variation].position;
					espera = 200;
				}
			}
			var patrolling = false;
			// The marker counts as patrolling only when it sits exactly on a patrol point; setting
			// i to 1000 ends the loop early.
			for (var i = 0; i < points.Length; i++){
				if (GameObject.Find("MrMeatGo").transform.position == points[i].position){
					patrolling = true;
					i = 1000;
				}
			}
			// Patrol targets use a walk at 1.5, and any other target, such as a noise or the
			// player, uses the full speed (7 by default).
			if (patrolling){
				(GetComponent(typeof(Animator)) as Animator).SetBool("run", false);
				codeSpeed = 1.5f;
			}
			else{
				(GetComponent(typeof(Animator)) as Animator).SetBool("run", true);
				codeSpeed = speed;
			}
		}
		else{
			(GetComponent(typeof(UnityEngine.AI.NavMeshAgent)) as UnityEngine.AI.NavMeshAgent).speed = 0;
		}
		// The chase music fades by 0.01 per frame once the player is lost, so from volume 1 it
		// takes about 100 frames.
		if (!seePlayer && !(couchMusic.volume <= 0)){
			couchMusic.volume = couchMusic.volume - 0.01f;
			normalMusic.volume = normalMusic.volume + 0.01f;
		}
	}
	
	public virtual void OnTriggerEnter(Collider other){
		// The dead check stops repeat kills until ResetGameplay clears it.
		if (other.transform.tag == "Player" && !dead){
			// The marker is parked where the chaser stands, and the two characters are turned to
			// face each other before the death animations start.
			GameObject.Find("MrMeatGo").transform.position = transform.position;
			transform.LookAt(other.transform.position);
			var rotation = transform.localRotation;
			rotation.x = 0;
			rotation.z = 0;
			transform.localRotation = rotation;
			other.transform.LookAt(transform.position);
			var otherRotation = other.transform.localRotation;
			otherRotation.x = 0;
			otherRotation.z = 0;
			other.transform.localRotation = otherRotation;
			(other.transform.gameObject.GetComponent(typeof(Player)) as Player).dead = true;
			(other.transform.gameObject.GetComponent(typeof(Player)) as Player).agachado = false;
			GameObject.Find("cam").transform.localPosition = new Vector3(0, 2.75f, 0);
			GameObject.Find("cam").transform.localRotation = new Quaternion(0, 0, 0,0);
			(GetComponent(typeof(Animator)) as Animator).SetTrigger("attack");
			(GameObject.Find("AnimCam").GetComponent(typeof(Animator)) as Animator).SetTrigger("Dead");
			(GameObject.Find("Trancicion").GetComponent(typeof(Animator)) as Animator).SetTrigger("Dead");
			seePlayer = false;
			dead = true;
		}
	}
	
	public virtual void Main(){}
}
