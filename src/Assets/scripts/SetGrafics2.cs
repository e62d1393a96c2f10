/*
 * Applies the same device split as SetGrafics on its own. On handhelds it flattens this object's x
 * scale, uses AndroidLightColor for ambient light, turns fog on and hides lightObj. Elsewhere it
 * restores x scale 1, black ambient and the light.
 */
using UnityEngine;

public class SetGrafics2 : MonoBehaviour
{
    public GameObject lightObj;
    public Color AndroidLightColor;

    public virtual void Start()
    {
        if(SystemInfo.deviceType == DeviceType.Handheld)
        {
            this.transform.localScale = new Vector3(0, this.transform.localScale.y, this.transform.localScale.z);
            RenderSettings.ambientLight = AndroidLightColor;
            RenderSettings.fog = true;
            lightObj.SetActive(false);
        }
        else
        {
            this.transform.localScale = new Vector3(1, this.transform.localScale.y, this.transform.localScale.z);
            RenderSettings.ambientLight = new Color(0,0,0,1);
            lightObj.SetActive(true);
        }
    }
	public virtual void Main(){}
}
