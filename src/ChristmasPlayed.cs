using UnityEngine;

public class ChristmasPlayed
{
	/// <summary>
	/// Above 0 once the Christmas level, 101 to 110, has been played.
	/// </summary>
	public int Get_ChristmasPlayedByLevel(int level)
	{
		return PlayerPrefs.GetInt("ChristmasPlayed" + level);
	}
}
