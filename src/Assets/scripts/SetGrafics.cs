/*
 * Applies the saved title-menu settings when the game scene starts. Start reads the keys
 * Title_Settings writes and tunes MrMeat's speed and Player's floor-crack chance by difficulty. It
 * swaps sounds and shared material detail textures for nightmare mode, and sets fog for darker
 * mode. It also picks the PC or handheld interface and lighting. All of this happens once in
 * Start; ChangeGrafics does nothing.
 */
using UnityEngine;

public class SetGrafics : MonoBehaviour
{
    public bool music = true;
    public bool android;
    public int Dificul;
    public Player PlayerObj;
    public GameObject MrMeatObj;
    public bool nightmare = false;
    public bool darker = false;
    public bool extraLocks = false;
    public GameObject pcInterfas;
    public GameObject androidInterfas;
    public Material[] mats;
    public Texture2D TextureDefault;
    public Texture2D TextureNightmare;
    public Texture2D NormalDefault;
    public Texture2D NormalNightmare;
    public AudioClip stepNightmare;
    public AudioSource steper1;
    public AudioSource steper2;
    public AudioClip musicNormalNightmare;
    public AudioClip musicChaseNightmare;
    public AudioSource musicNormal;
    public AudioSource musicChase;
    public GameObject light1;
    public GameObject light2;
    public Color AndroidLightColor;
    public GameObject ExtraLocksObj;

    public virtual void Start()
    {
        Dificul = PlayerPrefs.GetInt("Dificult", 2);
        nightmare = PlayerPrefs.GetInt("Nightmare", 0) == 1;
        darker = PlayerPrefs.GetInt("Darker", 0) == 1;
        extraLocks = PlayerPrefs.GetInt("ExtraLocks", 0) == 1;
        music = PlayerPrefs.GetInt("Music", 1) == 1;

        // Difficulty 0 sets speed 8 and a crack chance of 1 in 100, and forces darker and extra
        // locks on. Difficulty 1 is speed 6 and 1 in 500. Difficulty 2, the default, is speed 4
        // and 1 in 1000. Difficulty 3 is speed 2 with no cracks. Difficulty 4 hides MrMeat. Other
        // values keep the inspector settings.
        if(Dificul == 0 )
        {
            // This runs before the extra-locks and fog steps below, so difficulty 0 overrides the
            // saved toggles.
            darker = true;
            extraLocks = true;
            ((MrMeat) MrMeatObj.GetComponent(typeof(MrMeat))).speed = 8;
            PlayerObj.CrackingFloorChanse = 100;
        }
        if(Dificul == 1)
        {
            ((MrMeat) MrMeatObj.GetComponent(typeof(MrMeat))).speed = 6;
            PlayerObj.CrackingFloorChanse = 500;
        }
        if(Dificul == 2)
        {
            ((MrMeat) MrMeatObj.GetComponent(typeof(MrMeat))).speed = 4;
            PlayerObj.CrackingFloorChanse = 1000;
        }
        if(Dificul == 3)
        {
            ((MrMeat) MrMeatObj.GetComponent(typeof(MrMeat))).speed = 2;
            PlayerObj.CrackingFloorChanse = 0;
        }
        if(Dificul == 4)
        {
            // Once inactive, MrMeat is invisible to GameObject.Find, which Player and Pause check
            // before touching it.
            MrMeatObj.SetActive(false);
            PlayerObj.CrackingFloorChanse = 0;
        }
        ExtraLocksObj.SetActive(extraLocks);

        if(!music)
        {
            musicNormal.mute = true;
            musicChase.mute = true;
        }

        if(SystemInfo.deviceType == DeviceType.Handheld)
        {
            android = true;
        }

        if(nightmare)
        {
            steper1.clip = stepNightmare;
            steper2.clip = stepNightmare;
            musicNormal.clip = musicNormalNightmare;
            musicChase.clip = musicChaseNightmare;
            // Play starts both sources again with the nightmare clips just assigned.
            musicNormal.Play();
            musicChase.Play();
            // These are material assets shared by every renderer using them, so one assignment
            // retextures them all. Both branches assign the detail maps, so the materials always
            // match the current mode.
            for( int i = 0; i < mats.Length; i++)
            {
                mats[i].SetTexture("_DetailAlbedoMap", TextureNightmare);
                mats[i].SetTexture("_DetailNormalMap", NormalNightmare);
            }
        }
        else
        {
            for( int o = 0; o < mats.Length; o++)
            {
                mats[o].SetTexture("_DetailAlbedoMap", TextureDefault);
                mats[o].SetTexture("_DetailNormalMap", NormalDefault);
            }
        }

        // Darker mode ends fog at 10 units instead of 30.
        if(darker)
        {
            RenderSettings.fog = true;
            RenderSettings.fogEndDistance = 10;
        }
        else
        {
            RenderSettings.fog = false;
            RenderSettings.fogEndDistance = 30;
        }

        // On handhelds: x scale 0, a fixed ambient colour, fog forced on whatever darker says, the
        // touch interface, and both lights off. Otherwise: x scale 1, black ambient, the PC
        // interface, and the lights on.
        if(android)
        {
            this.transform.localScale = new Vector3(0, this.transform.localScale.y, this.transform.localScale.z);
            RenderSettings.ambientLight = AndroidLightColor;
            RenderSettings.fog = true;
            pcInterfas.SetActive(false);
            androidInterfas.SetActive(true);
            light1.SetActive(false);
            light2.SetActive(false);
        }
        else
        {
            this.transform.localScale = new Vector3(1, this.transform.localScale.y, this.transform.localScale.z);
            RenderSettings.ambientLight = new Color(0,0,0,1);
            pcInterfas.SetActive(true);
            androidInterfas.SetActive(false);
            light1.SetActive(true);
            light2.SetActive(true);
        }
    }

    public virtual void ChangeGrafics(string name)
    {
    }
	public virtual void Main(){}
}
