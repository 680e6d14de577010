using UnityEngine;

/// <summary>
/// Story results: one PlayerPrefs string holding the best stars, 0 to 3, of levels 1 to 93, one digit
/// a level.
/// </summary>
public class FixedScores
{
	public string GetFixedScore_PP()
	{
		return "FixedScore";
	}

	public void Set_FixedScoreDefault()
	{
		PlayerPrefs.SetString(GetFixedScore_PP(), new string('0', 93));
	}

	public int Get_FixedHightStarByLevel(int level)
	{
		string stars = PlayerPrefs.GetString(GetFixedScore_PP());
		if(level < 1 || level > stars.Length)
			return 0;
		return stars[level - 1] - '0';
	}
}
