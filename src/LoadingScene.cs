/*
 * Runs once in the Loading scene: starts an asynchronous load of the next scene, shows a random
 * tip meanwhile, clears the story restart flag and frees unused assets. Other scripts choose the
 * target by setting the static loadingScene before loading this scene; when it is empty, the story
 * world for CreateTileStory.setlv is loaded instead.
 */
using UnityEngine;
using System;

public class LoadingScene : MonoBehaviour {

	/// <summary>
	/// Not cleared after use, so a name set once stays in effect for every later load until some
	/// caller overwrites it.
	/// </summary>
	public static string loadingScene = string.Empty;

	// Use this for initialization
	void Start ()
	{		
		// Rounds setlv/15 upward to a world number, with 15 levels per world: 16 gives 16/15+1 =
		// 2, while 30 divides evenly and also gives 2.
		int stage = CreateTileStory.setlv;
		if (stage % 15 != 0) {
			stage = (stage / 15) + 1;
		}
		else
		{

			stage = (stage / 15);
		}
		if(loadingScene!=string.Empty)
		{
			// LoadLevelAsync lets this scene keep drawing, so the tip set below stays visible
			// while the target scene loads.
			Application.LoadLevelAsync(loadingScene);			
		}
		else
		{
			Application.LoadLevelAsync("World" + stage);
		}

		RandomTip();
		CreateTileStory.restart = false;
		Resources.UnloadUnusedAssets();
	}

	void RandomTip()
	{
		// The upper bound is exclusive, so this draws from all 27 tips, 0-26.
		int n = UnityEngine.Random.Range(0,27);
		// Each \n inside a tip breaks it onto a second line in the sprite font.
		string[] tips = new string[27];
		
		tips[0] = "When you use Flash, you can follow it immediately \n while it still running.";
		tips[1] = "Use Undo when you move to a wrong direction.";
		tips[2] = "Jump start your game with Dash could really help you a lot.";	
		tips[3] = "Watermelons you collected in a level will be counted \n into your stock only if you win that level.";
		tips[4] = "You can post your score on Facebook whenever you finished a level.";
		tips[5] = "At the start of each level, you can take your first \n correct move by going forward one tile.";
		tips[6] = "Watermelons collected are used to buy items like Undo, \n Dash, Flash, and Lives in Endless Mode.";
		tips[7] = "You can access tutorial under Setting in Home Menu.";
		tips[8] = "Connect with Asva on Facebook at Facebook.com/asvathemonkey.";
		tips[9] = "Check our videos on YouTube.com/osjastudio.";
		tips[10] = "Be our friend on Facebook at Facebook.com/osjastudio.";
		tips[11] = "Like ASVA? Tell us how much you like him by rating it on App Store.";
		tips[12] = "You can purchase more items in Home Menu or \n at the beginning of each level.";
		tips[13] = "You can use Flash or Dash only at the beginning of each level.";
		tips[14] = "Look for the moving pattern, you'll be able solve \n many of the levels by understanding it.";
		tips[15] = "When you finished one level, you unlock another two levels to play.";
		tips[16] = "In Endless mode, you have 5 lives to play.";
		tips[17] = "In Survival mode, you can only use Undo item.";
		tips[18] = "In Survival mode, you have only one life to play.";
		tips[19] = "Post your scores to Facebook, so you can compare them \n with your friend.";
		tips[20] = "Join Asva community on Facebook at Facebook.com/asvathemonkey \n to learn and share tips and tricks.";
		tips[21] = "Follow us on Twitter for new updates on Asva The Monkey \n and new games from Dalrorex Studio at Twitter.com/osjastudio.";
		tips[22] = "Asva can move forward, turn left, or turn right \n to the next tile regardless how far it is.";
		tips[23] = "Look for the last tile that connect to the crystal, \n and go through other tiles first by avoiding it.";
		tips[24] = "If the level you are playing is hard to solve, \n why not try another level instead.";
		tips[25] = "There are never-ending levels that you can challenge yourself \n in Endless and Survival Mode.";
		tips[26] = "You can invite your friends through email invitation \n under Setting in Home Menu.";
		
		// Needs an object named Text with an exSpriteFont component in the Loading scene.
		GameObject.Find("Text").GetComponent<exSpriteFont>().text = "Tip: "+tips[n];
	}
}
