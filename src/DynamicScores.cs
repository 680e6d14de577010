using UnityEngine;

/// <summary>
/// The score of the Endless run.
/// </summary>
public class DynamicScores
{
	public void Set_DynamicScoreDefault()
	{
		Set_DynamicScoreToPlayerpref(0);
	}

	public void Set_DynamicScoreToPlayerpref(int score)
	{
		PlayerPrefs.SetInt("DynamicScore", score);
	}
}
