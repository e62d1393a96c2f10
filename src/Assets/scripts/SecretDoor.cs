/*
 * Destroys its own object once the referenced Candado object is gone, checked each frame.
 */
using UnityEngine;

public class SecretDoor : MonoBehaviour
{
    public GameObject Candado;

    public virtual void Update()
    {
        if(this.Candado == null)
        {
            Destroy(gameObject);
        }
    }
	public virtual void Main(){}
}
