/*
 * Holds camera animation callbacks: footstep panning, the death sound, and resetting the chaser,
 * its marker and the player to named start objects.
 */
using UnityEngine;

[System.Serializable]
public class CamAnim : MonoBehaviour {
	
	public CamAnim(){
		playerAudio = true;
	}
	
	public Player Pla;
	public bool playerAudio;
	private bool step;
	
	public virtual void Sound(){
		// With playerAudio off the sound is centred; otherwise successive calls alternate right
		// (0.5) and left (-0.5), because step flips after each play.
		if (!playerAudio){
			(GetComponent(typeof(AudioSource)) as AudioSource).panStereo = 0;
		}
		else if (step == true){
			(GetComponent(typeof(AudioSource)) as AudioSource).panStereo = 0.5f;
		}
		else{
			(GetComponent(typeof(AudioSource)) as AudioSource).panStereo = -0.5f;
		}
		(GetComponent(typeof(AudioSource)) as AudioSource).Play();
		step = !step;
	}
	
	public virtual void DeadSound(){
		(GameObject.Find("Trancicion").GetComponent(typeof(AudioSource)) as AudioSource).Play();
	}
	
	public virtual void ResetPlayerPos(){		
		GameObject.Find("Mr_Meat").transform.position = GameObject.Find("MrMeatStartPos").transform.position;
		GameObject.Find("MrMeatGo").transform.position = GameObject.Find("MrMeatStartPos").transform.position;
		GameObject.Find("Player").transform.position = GameObject.Find("StartPos").transform.position;
		GameObject.Find("Player").transform.rotation = GameObject.Find("StartPos").transform.rotation;
	}
	
	/// <summary>
	/// Clears both dead flags that MrMeat sets on a kill, so both scripts run again.
	/// </summary>
	public virtual void ResetGameplay(){
		(GameObject.Find("Mr_Meat").GetComponent(typeof(MrMeat))as MrMeat).dead = false;
		Pla.dead = false;
	}
	
	public virtual void Main(){}
}
