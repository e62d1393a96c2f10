/*
 * Title prompt: each frame it shows a touch or key hint based on the device type, and on matching
 * input hides itself and shows otherMenu.
 */
using UnityEngine;

public class Title_Pantalla_Inicial : MonoBehaviour
{
    public GameObject otherMenu;
    public UnityEngine.UI.Text KeyText;

    public virtual void StartGame()
    {
        otherMenu.SetActive(true);
        // Once this object is inactive its Update stops, so StartGame fires only once per
        // activation.
        this.gameObject.SetActive(false);
    }

    public virtual void Update()
    {
        if(SystemInfo.deviceType == DeviceType.Handheld)
        {
            KeyText.text = "Touch the screen to start the game";
            // Unity reports a screen touch as Mouse0 by default, so this catches a tap.
            if(Input.GetKeyDown(KeyCode.Mouse0))
            {
                StartGame();
            }
        }
        else
        {
            KeyText.text = "Press any key to start the game";
            if(Input.anyKeyDown)
            {
                StartGame();
            }
        }
    }
	public virtual void Main(){}
}
