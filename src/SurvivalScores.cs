using UnityEngine;

/// <summary>
/// The score of the Survival run.
/// </summary>
public class SurvivalScores
{
	public void Set_SurvivalScoreDefault()
	{
		Set_SurvivalScoreToPlayerpref(0);
	}

	public void Set_SurvivalScoreToPlayerpref(int score)
	{
		PlayerPrefs.SetInt("SurvivalScore", score);
	}
}
