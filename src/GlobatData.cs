using UnityEngine;

/// <summary>
/// Stored game data and shared helpers. Keys: "del" earth hearts, "dcg" gold, "dhs" high score,
/// "dfg" first guide done, "dar" ad reward gold, "dul" + character number for unlocks.
/// </summary>
public static class GlobatData
{
	/// <summary>
	/// The price of the next earth heart, indexed by "del". The last entry is above the 9999 gold
	/// cap, so "del" stops at the last index.
	/// </summary>
	public static int[] HeartLevelUpCost = { 0, 0, 0, 100, 300, 1000, 10000 };

	/// <summary>
	/// Writes the defaults for keys not stored yet; stored values are kept.
	/// </summary>
	public static void GameInit ()
	{
		initDBInt ("del", 3);
		initDBInt ("dcg", 0);
		initDBInt ("dhs", 0);
		initDBInt ("dfg", 0);
		initDBInt ("dar", 20);
		initDBInt (unlockKey ((PlayerObject.PlayerObjID)0), 1);
	}

	private static void initDBInt (string key, int value)
	{
		if (!PlayerPrefs.HasKey (key)) {
			PlayerPrefs.SetInt (key, value);
		}
	}

	public static int GetDBInt (string key)
	{
		return PlayerPrefs.GetInt (key, 0);
	}

	public static void SetDBInt (string key, int value)
	{
		PlayerPrefs.SetInt (key, value);
	}

	public static void AddDBInt (string key, int value)
	{
		SetDBInt (key, GetDBInt (key) + value);
	}

	/// <summary>
	/// A whole number between a and b, both included, given in either order.
	/// </summary>
	public static int rndValue (int a, int b)
	{
		if (a > b) {
			int t = a;
			a = b;
			b = t;
		}
		return Random.Range (a, b + 1);
	}

	private static string unlockKey (PlayerObject.PlayerObjID pID)
	{
		return "dul" + (int)pID;
	}

	public static bool GetUnlock (PlayerObject.PlayerObjID pID)
	{
		return GetDBInt (unlockKey (pID)) == 1;
	}

	public static void SetUnlock (PlayerObject.PlayerObjID pID)
	{
		SetDBInt (unlockKey (pID), 1);
	}

	public static int getADRewardCoin ()
	{
		return GetDBInt ("dar");
	}

	/// <summary>
	/// Each paid reward raises the next one by 10 gold.
	/// </summary>
	public static void addADRewardCoin ()
	{
		AddDBInt ("dar", 10);
	}
}
