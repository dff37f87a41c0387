/*
 * Runs powerup upgrades in the store: five powerups each keep a level in their own PlayerPrefs
 * key, and each Deduct method charges coins through the ScoreHandler on this object and raises
 * that level by one. Coins spent are added to NinthMissionCoin while the mission number is 8. The
 * Deduct methods stop raising a level once it reaches 5.
 */
using UnityEngine;

public class VirtualStoreScript : MonoBehaviour 
{
	ScoreHandler scoreManager;
	
	// Use this for initialization
	void Start () 
	{
		scoreManager = gameObject.GetComponent<ScoreHandler>();
	}
	
	void SetMagnetTimeLevel(int level)
	{
		PlayerPrefs.SetInt("MAGNET",level);
	}
	
	public int GetMagnetTimeLevel()
	{
		return PlayerPrefs.GetInt("MAGNET");
	}
	
	public void SaveMagnetLevel(int level)
	{
		// Adds level to the stored one only while the stored level is below 5 and level is not
		// negative; a missing key counts as 0. Example: stored 4 plus 1 gives 5, after which calls
		// do nothing.
		if(level >=0 && GetMagnetTimeLevel()<5)
		{
			level = level + GetMagnetTimeLevel();
			SetMagnetTimeLevel(level);
		}
	}
	
	void SetShieldTimeLevel(int level)
	{
		PlayerPrefs.SetInt("SHIELD",level);
	}
	
	public int GetShieldTimeLevel()
	{
		return PlayerPrefs.GetInt("SHIELD");
	}
	
	public void SaveShieldLevel(int level)
	{
		if(level >=0 && GetShieldTimeLevel()<5)
		{
			level = level+GetShieldTimeLevel();
			SetShieldTimeLevel(level);
		}
	}
	
	public void DeductCoinsMagnet(int _coins)
	{
		// A purchase needs more than 2 coins, a balance covering the cost and a level below 5.
		// Example: 100 coins, cost 30, level 2 leaves 70 coins and level 3; with 20 coins nothing
		// changes.
		if(scoreManager.GetCoins()>2)
		{
			// The cost is kept because _coins is overwritten with the new balance.
			int cost = _coins;
			_coins = scoreManager.GetCoins()-_coins;
			if(_coins>=0 && GetMagnetTimeLevel()<5)
			{
				CalculateCoinsForNinthMission(cost);
				scoreManager.SetCoins(_coins);
				SaveMagnetLevel(1);
			}
		}
	}
	
	public void DeductCoinsShield(int _coins)
	{
		// Same checks and effects as DeductCoinsMagnet, applied to the SHIELD level.
		if(scoreManager.GetCoins()>2)
		{
			int cost = _coins;
			_coins = scoreManager.GetCoins()-_coins;
			if(_coins>=0 && GetShieldTimeLevel()<5)
			{
				scoreManager.SetCoins(_coins);
				CalculateCoinsForNinthMission(cost);
				SaveShieldLevel(1);	
			}
		}
	}

	void SetCoinDoubleTimeLevel(int level)
	{
		PlayerPrefs.SetInt("CoinDoubler",level);
	}
	
	public int GetCoinDoubleTimeLevel()
	{
		return PlayerPrefs.GetInt("CoinDoubler");
	}
	
	public void SaveCoinDoubleLevel(int level)
	{
		if(level >=0 && GetCoinDoubleTimeLevel()<5)
		{
			level = level+GetCoinDoubleTimeLevel();
			SetCoinDoubleTimeLevel(level);
		}
	}
	
	public void DeductCoinDoubler(int _coins)
	{
		// Same checks and effects as DeductCoinsMagnet, applied to the CoinDoubler level.
		if(scoreManager.GetCoins()>2)
		{
			int cost = _coins;
			_coins = scoreManager.GetCoins()-_coins;
			if(_coins>=0 && GetCoinDoubleTimeLevel()<5)
			{
				scoreManager.SetCoins(_coins);
				CalculateCoinsForNinthMission(cost);
				SaveCoinDoubleLevel(1);
			}
		}
	}
	
	void SetSprintTimeLevel(int level)
	{
		PlayerPrefs.SetInt("SPRINT",level);
	}
	
	public int GetSprintTimeLevel()
	{
		return PlayerPrefs.GetInt("SPRINT");
	}
	
	public void SaveSprintLevel(int level)
	{
		if(level >=0 && GetSprintTimeLevel()<5)
		{
			level = level+GetSprintTimeLevel();
			SetSprintTimeLevel(level);
		}
	}
	
	public void DeductCoinsSprint(int _coins)
	{
		if(scoreManager.GetCoins()>2)
		{
			int cost = _coins;
			_coins = scoreManager.GetCoins()-_coins;
			if(_coins>=0 && GetSprintTimeLevel()<5)
			{
				scoreManager.SetCoins(_coins);
				CalculateCoinsForNinthMission(cost);
				SaveSprintLevel(1);	
			}
		}
	}
	
	void SetScoreMultiplierTimeLevel(int level)
	{
		PlayerPrefs.SetInt("MULTIPLIER",level);
	}
	
	public int GetScoreMultiplierTimeLevel()
	{
		return PlayerPrefs.GetInt("MULTIPLIER");
	}
	
	public void SaveScoreMultiplierLevel(int level)
	{
		if(level >=0 && GetScoreMultiplierTimeLevel()<5)
		{
			level = level+GetScoreMultiplierTimeLevel();
			SetScoreMultiplierTimeLevel(level);
		}
	}
	
	public void DeductCoinsScoreMultiplier(int _coins)
	{
		if(scoreManager.GetCoins()>2)
		{
			int cost = _coins;
			_coins = scoreManager.GetCoins()-_coins;
			if(_coins>=0 && GetScoreMultiplierTimeLevel()<5)
			{
				scoreManager.SetCoins(_coins);
				CalculateCoinsForNinthMission(cost);	
				SaveScoreMultiplierLevel(1);	
			}	
		}
	}

	public void CalculateCoinsForNinthMission(int coins)
	{
		// Spent coins are added to the running NinthMissionCoin total only while the current
		// mission number is 8.
		if(scoreManager.GetMissionNumber() == 8)
		{
			PlayerPrefs.SetInt("NinthMissionCoin",PlayerPrefs.GetInt("NinthMissionCoin") + coins);
		}
	}
}
