using UnityEngine;

public class Title_Loading_Screen : MonoBehaviour
{
    public virtual void StartGame()
    {
        Application.LoadLevel("Game");
    }
	// Expected UnityScript main method
	public virtual void Main(){}
}
