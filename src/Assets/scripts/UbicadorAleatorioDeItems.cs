/*
 * On start, moves item to a randomly chosen Poses entry, copying its position and rotation and
 * parenting it there; an empty Poses array makes the index access throw.
 */
using UnityEngine;

public class UbicadorAleatorioDeItems : MonoBehaviour
{
    public Transform item;
    public Transform[] Poses;

    public virtual void Start()
    {
        int nrand = Random.Range(0, Poses.Length);
        item.position = Poses[nrand].position;
        item.rotation = Poses[nrand].rotation;
        item.SetParent(Poses[nrand]);
    }
	public virtual void Main(){}
}
