using UnityEngine;

/// <summary>
/// The game menu's state: the game is going from the start until it is won or lost.
/// </summary>
public class NGameMenu : MonoBehaviour
{
	public enum EState { GameGoing, Won, Lost }
	public static NGameMenu Instance;
	public EState State;
	void Awake ()
	{
		Instance = this;
	}
	public void OnWon ()
	{
		State = EState.Won;
	}
	public void OnLost ()
	{
		State = EState.Lost;
	}
}
