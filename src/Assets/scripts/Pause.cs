/*
 * Pause menu shown by Player.Pausar. Resume, or Escape, restores the time scale, re-enables Player
 * and MrMeat and hides the menu. While open, it saves the sensitivity slider and quality index
 * each frame and applies the matching quality level.
 */
using UnityEngine;

public class Pause : MonoBehaviour
{
    public int quality;
    public Transform[] qualitys;
    public Transform qualitySelector;
    public UnityEngine.UI.Slider SenSlide;

    public virtual void SetQuality(int index)
    {
        quality = index;
    }

    public virtual void Start()
    {
        SenSlide.value = PlayerPrefs.GetFloat("Sen", 200);
        quality = PlayerPrefs.GetInt("Quality", 0);
    }

    public virtual void GoToTitle()
    {
        // Pausar sets timeScale to 0, so it is reset before leaving the scene too.
        Time.timeScale = 1;
        Application.LoadLevel("Title");
    }

    public virtual void Resume()
    {
        Time.timeScale = 1;
        // GameObject.Find only sees active objects, so this skips MrMeat when it was deactivated,
        // as on difficulty 4.
        if(GameObject.Find("Mr_Meat"))
        {
            ((MrMeat) GameObject.Find("Mr_Meat").GetComponent(typeof(MrMeat))).enabled = true;
        }
        ((Player) GameObject.Find("Player").GetComponent(typeof(Player))).enabled = true;
        this.gameObject.SetActive(false);
    }

    public virtual void Update()
    {
        if(Input.GetKeyDown(KeyCode.Escape))
        {
            Resume();
        }

        qualitySelector.position = Vector3.Lerp(qualitySelector.position, qualitys[quality].position, 0.3f);
        // Player re-reads "Sen" every frame, so slider changes apply as soon as the game resumes.
        PlayerPrefs.SetFloat("Sen", SenSlide.value);
        PlayerPrefs.SetInt("Quality", quality);
        QualitySettings.SetQualityLevel(2 - quality);
    }

	public virtual void Main(){}
}
