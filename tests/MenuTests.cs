using UnityEngine;
using Xunit;

public class MenuTests
{
	[Fact]
	public void FirstRunDefaultsAreWrittenOnceAndLaterStartsKeepTheStock()
	{
		Game.Launch("MainMenu", "wait:0.1");
		Assert.Equal(-1, PlayerPrefs.GetInt("EndlessLife"));
		Assert.Equal(1, PlayerPrefs.GetInt("level"));
		Assert.Equal(93, PlayerPrefs.GetString("FixedScore").Length);
		PlayerPrefs.SetInt("Watermelone", 70);
		PlayerPrefs.SetInt("level", 12);
		Game.Launch(true, "MainMenu", "wait:0.1");
		Assert.Equal(70, PlayerPrefs.GetInt("Watermelone"));
		Assert.Equal(12, PlayerPrefs.GetInt("level"));
	}
}
