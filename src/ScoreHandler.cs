using UnityEngine;

/// <summary>
/// Counts the run's distance, coins, zombie kills, jumps and rolls, keeps the coin total, the
/// mission and the chosen character in PlayerPrefs, and raises the mission once it is met.
/// </summary>
public class ScoreHandler : MonoBehaviour 
{
	public int distance;
	private float distanceRun;
	private int coinsCollected;
	private int zombiesKilled;
	private int barricadesJumped;
	private int barricadesRolled;
	private GameHandler mainScript;
	
	// Use this for initialization
	void Start () 
	{
		mainScript = gameObject.GetComponent<GameHandler>();
	}
	
	// Update is called once per frame
	void Update () 
	{
		if(mainScript.gameState == GameState.GameRunning)
		{
			// The multiplier counts every unit twice.
			if(IsPowerUpOn(PlayerState.DoubleScorer))
			{
				distanceRun += 2 * mainScript.playerSpeed * Time.deltaTime;
			}
			else
			{
				distanceRun += mainScript.playerSpeed * Time.deltaTime;
			}
			distance = (int)distanceRun;
		}
		if(IsMissionMet(GetMissionNumber()))
		{
			PlayerPrefs.SetInt("Mission", GetMissionNumber() + 1);
		}
	}
	
	bool IsPowerUpOn(PlayerState state)
	{
		return mainScript.playerState == state || mainScript.playerStateTwo == state;
	}
	
	/// <summary>
	/// The goals follow the texts of CheckMissionScript; mission 10 means all are done.
	/// </summary>
	bool IsMissionMet(int mission)
	{
		switch(mission)
		{
			case 0: return coinsCollected >= 100;
			case 1: return coinsCollected >= 500;
			case 2: return barricadesJumped >= 10;
			case 3: return zombiesKilled >= 10;
			case 4: return coinsCollected >= 1500;
			case 5: return zombiesKilled >= 20;
			case 6: return barricadesJumped >= 25;
			case 7: return zombiesKilled >= 25;
			case 8: return PlayerPrefs.GetInt("NinthMissionCoin") >= 5000;
			case 9: return GetCoins() >= 2000;
		}
		return false;
	}
	
	public int GetCoins()
	{
		return PlayerPrefs.GetInt("Coins");
	}
	
	public void SetCoins(int coins)
	{
		PlayerPrefs.SetInt("Coins",coins);
	}
	
	public void SaveCoins(int coins)
	{
		SetCoins(GetCoins() + coins);
	}
	
	/// <summary>
	/// Picked-up coins count double under the coin doubler.
	/// </summary>
	public void CoinsCollected(int coins)
	{
		if(IsPowerUpOn(PlayerState.CoinDoubler))
		{
			coins = coins * 2;
		}
		coinsCollected += coins;
		SaveCoins(coins);
	}
	
	public void LukaHit(int count)
	{
		zombiesKilled += count;
	}
	
	public void BarricadeJump(int count)
	{
		barricadesJumped += count;
	}
	
	public void LargeBarricadeRoll(int count)
	{
		barricadesRolled += count;
	}
	
	public int GetMissionNumber()
	{
		return PlayerPrefs.GetInt("Mission");
	}
	
	public int GetCharacterNumber()
	{
		return PlayerPrefs.GetInt("ME");
	}
	
	public void SetCharacter(int character)
	{
		PlayerPrefs.SetInt("ME",character);
	}
}
