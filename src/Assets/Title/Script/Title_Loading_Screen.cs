/*
 * Switches to the "Game" scene whenever StartGame is called.
 */
using UnityEngine;

public class Title_Loading_Screen : MonoBehaviour
{
    public virtual void StartGame()
    {
        Application.LoadLevel("Game");
    }
	public virtual void Main(){}
}
