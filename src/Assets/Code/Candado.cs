/*
 * Abrir spawns drop at this object's position and rotation, then destroys this object, when the
 * name equals keyName; otherwise it plays the attached AudioSource.
 */
using UnityEngine;

[System.Serializable]
public class Candado : MonoBehaviour {
    public string keyName;
    public GameObject drop;
    public virtual void CloseSound() { ((AudioSource) GetComponent(typeof(AudioSource))).Play(); }
    public virtual void Abrir(string name) {
        // String equality here is ordinal and case-sensitive.
        if(name == keyName) {
            Instantiate(drop, transform.position, transform.rotation);
            Destroy(gameObject);
        } else CloseSound();
    }
    public virtual void Main() {
    }
}
