/*
 * Sways this object on a looping path: each frame a counter advances by one, y is set from a sine
 * of it and x from a cosine, both scaled by Rango.
 */
using UnityEngine;

public class Title_Camera : MonoBehaviour
{
    public Vector2 Rango = new Vector2(1, 1);
    public float speed;
    private float pos;

    public virtual void Start()
    {

    }

    public virtual void Update()
    {
        pos += 1;
        float posy = Rango.y * Mathf.Sin(pos * speed/100);
        this.transform.position = new Vector3(this.transform.position.x, posy, this.transform.position.z);
        // The divisor of 200 against 100 above makes x swing at half the rate of y; z is left
        // unchanged.
        float posx = Rango.x * Mathf.Cos(pos * speed/200);
        this.transform.position = new Vector3(posx, this.transform.position.y, this.transform.position.z);
    }
	public virtual void Main(){}
}
