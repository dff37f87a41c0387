using UnityEngine;
using System.Collections;

public enum GameState { GameMenu, GameRunning, GamePaused, GameOver }

public enum PlayerState { Normal, DoubleScorer, CoinDoubler, Magnetron, Sprinter, Invincible }

public enum PlayerAnimations { None, Run, Jump, Roll, Kick, Hit, DeadOne, DeadTwo, LeftStep, RightStep }

/// <summary>
/// Holds the game state, the run speed and the two power-up slots, each timed with its own bar.
/// </summary>
public class GameHandler : MonoBehaviour 
{
	public GameState gameState;
	public PlayerState playerState;
	public PlayerState playerStateTwo;
	public float playerSpeed;
	public int timeIncrement;
	public HudManagerScript clickManager;
	private float runSpeed;
	private bool gameOverShown;
	
	void Awake () 
	{
		runSpeed = playerSpeed;
	}
	
	// Update is called once per frame
	void Update () 
	{
		if(gameState == GameState.GameOver && !gameOverShown)
		{
			gameOverShown = true;
			clickManager.CallingGameOver();
		}
	}
	
	/// <summary>
	/// The first slot takes the power-up when it is free, else the second one does.
	/// </summary>
	public void SetPlayerState(PlayerState state)
	{
		bool firstSlot = playerState == PlayerState.Normal;
		if(firstSlot)
		{
			playerState = state;
			clickManager.showProgressPowerImage(state.ToString());
		}
		else
		{
			playerStateTwo = state;
			clickManager.showSecondProgressPowerImage(state.ToString());
		}
		StartCoroutine(PowerUpTimer(state, firstSlot));
	}
	
	/// <summary>
	/// Lasts 7 + timeIncrement seconds of running; the caller sets timeIncrement just after
	/// SetPlayerState, so it is read one frame later.
	/// </summary>
	IEnumerator PowerUpTimer(PlayerState state, bool firstSlot)
	{
		yield return null;
		float duration = 7 + timeIncrement;
		float timeLeft = duration;
		while(timeLeft > 0)
		{
			if(gameState == GameState.GameRunning)
			{
				timeLeft -= Time.deltaTime;
			}
			if(firstSlot)
			{
				clickManager.progressSliderUpdate(Mathf.Clamp01(timeLeft / duration));
			}
			else
			{
				clickManager.secondProgressSliderUpdate(Mathf.Clamp01(timeLeft / duration));
			}
			yield return null;
		}
		if(firstSlot)
		{
			playerState = PlayerState.Normal;
		}
		else
		{
			playerStateTwo = PlayerState.Normal;
		}
		if(state == PlayerState.Sprinter && playerState != PlayerState.Sprinter && playerStateTwo != PlayerState.Sprinter)
		{
			playerSpeed = runSpeed;
		}
	}
}
