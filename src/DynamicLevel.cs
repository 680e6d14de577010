using UnityEngine;

/// <summary>
/// The level of Endless and Survival: its route comes from SetCross. While Endless is played the route
/// and level are also stored as Endless's resume point.
/// </summary>
public class DynamicLevel
{
	private int level;
	private int[] crossArray = new int[80];

	public void SetLevel(int l)
	{
		level = l;
	}

	public int GetLevel()
	{
		return level;
	}

	public void SetNextCross()
	{
		SetCross setCross = new SetCross();
		setCross.SetLevel(level);
		setCross.SetNextCross();
		for(int i=0;i<80;i++)
		{
			crossArray[i] = setCross.getArray(i);
		}
		if(MenuScript.isEndless)
		{
			SetResumePlayerpref();
		}
	}

	public int getCrossArray(int i)
	{
		return crossArray[i];
	}

	public int GetCrossCount()
	{
		int count = 0;
		for(int i=0;i<80;i++)
			if(crossArray[i] != 0)
				count++;
		return count;
	}

	public void GetResumeArrayFromPlayerpref()
	{
		level = PlayerPrefs.GetInt("EndlessResumeLevel");
		string[] cross = PlayerPrefs.GetString("EndlessResumeArray").Split(',');
		for(int i=0;i<80;i++)
		{
			crossArray[i] = 0;
			if(i < cross.Length)
				int.TryParse(cross[i], out crossArray[i]);
		}
	}

	/// <summary>
	/// Stores an empty route at level 1.
	/// </summary>
	public void SetDefaulfResumePlayerpref()
	{
		level = 1;
		crossArray = new int[80];
		SetResumePlayerpref();
	}

	private void SetResumePlayerpref()
	{
		PlayerPrefs.SetInt("EndlessResumeLevel", level);
		PlayerPrefs.SetString("EndlessResumeArray", string.Join(",", crossArray));
	}
}
