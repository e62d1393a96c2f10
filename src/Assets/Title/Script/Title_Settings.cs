/*
 * Title menu options. Start loads saved choices from PlayerPrefs into the fields and toggles, and
 * UI callbacks change the two indices. Each Update copies toggle states back and saves everything.
 * The difficulty and quality indices also pick which marker Transform each selector slides toward.
 * SetGrafics and Pause read the same keys in the game scene.
 */
using UnityEngine;

public class Title_Settings : MonoBehaviour
{
    public int dificult;
    public Transform[] dificults;
    public Transform dificultSelector;
    public int quality;
    public Transform[] qualitys;
    public Transform qualitySelector;
    public bool nightmare = false;
    public bool darker = false;
    public bool extraLocks = false;
    public bool music = true;
    public UnityEngine.UI.Toggle nightmareToggle;
    public UnityEngine.UI.Toggle darkerToggle;
    public UnityEngine.UI.Toggle extraLocksToggle;
    public UnityEngine.UI.Toggle musicToggle;

    public virtual void SetDificult(int index)
    {
        dificult = index;
    }

    public virtual void SetQuality(int index)
    {
        quality = index;
    }

    public virtual void Start()
    {
        // With nothing saved, difficulty is 2, quality 0, music on and the nightmare, darker and
        // extra-lock modes off.
        dificult = PlayerPrefs.GetInt("Dificult", 2);
        quality = PlayerPrefs.GetInt("Quality", 0);
        nightmareToggle.isOn = PlayerPrefs.GetInt("Nightmare", 0) == 1;
        darkerToggle.isOn = PlayerPrefs.GetInt("Darker", 0) == 1;
        extraLocksToggle.isOn = PlayerPrefs.GetInt("ExtraLocks", 0) == 1;
        musicToggle.isOn = PlayerPrefs.GetInt("Music", 1) == 1;
    }

    public virtual void Update()
    {
        // Moves 30% of the remaining distance each frame, so the selector eases onto the chosen
        // marker; an index outside the array throws here.
        dificultSelector.position = Vector3.Lerp(dificultSelector.position, dificults[dificult].position, 0.3f);
        qualitySelector.position = Vector3.Lerp(qualitySelector.position, qualitys[quality].position, 0.3f);
        nightmare = nightmareToggle.isOn;
        darker = darkerToggle.isOn;
        extraLocks = extraLocksToggle.isOn;
        music = musicToggle.isOn;
        // Writing every frame keeps PlayerPrefs matching the UI without a separate save action.
        PlayerPrefs.SetInt("Dificult", dificult);
        PlayerPrefs.SetInt("Quality", quality);
        if(nightmare)
        {
            PlayerPrefs.SetInt("Nightmare", 1);
        }
        else
        {
            PlayerPrefs.SetInt("Nightmare", 0);
        }
        if(darker)
        {
            PlayerPrefs.SetInt("Darker", 1);
        }
        else
        {
            PlayerPrefs.SetInt("Darker", 0);
        }
        if(extraLocks)
        {
            PlayerPrefs.SetInt("ExtraLocks", 1);
        }
        else
        {
            PlayerPrefs.SetInt("ExtraLocks", 0);
        }
        if(music)
        {
            PlayerPrefs.SetInt("Music", 1);
        }
        else
        {
            PlayerPrefs.SetInt("Music", 0);
        }
        // The index maps inversely onto Unity quality levels: index 0 gives level 2, and index 2
        // gives level 0.
        QualitySettings.SetQualityLevel(2 - quality);
    }
	public virtual void Main(){}
}
