/*
 * Exercises the services around play: the gift box reward, the promo banner download, ad placement
 * requests, background and ambient sound timing, the frame rate label and the fade overlay. Item
 * stock is read as the sum of four prefs through Stock. For the banner, PromoServer answers HTTP
 * requests on a free loopback port and points UNITY_WWW_REDIRECT at it, while WaitFor steps game
 * time until a condition holds or five real seconds pass. Many checks read Host.log or the output
 * Game.Do returns.
 */
using System;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using PlayHaven;
using UnityEngine;
using Xunit;

public class ServiceTests
{
	static int Stock()
	{
		// A reward of any of the four items raises this sum, so tests need not know which one was
		// drawn.
		return PlayerPrefs.GetInt("Watermelone") + PlayerPrefs.GetInt("ReversSpell") + PlayerPrefs.GetInt("LeadTheWay") + PlayerPrefs.GetInt("ShowTheWay");
	}

	[Fact]
	public void GiftBoxComesAfterTheRewardServicesModalAndATapOnItGivesARewardThatIsSavedAndShown()
	{
		// The kiip step brings up the gift box with the gift camera turned on.
		Game.Launch("World1", "wait:0.1", "kiip");
		Assert.True(GameObject.Find("GiftCamera").camera.enabled);
		Assert.NotNull(GameObject.Find("giftBox(Clone)"));
		Game.Do("tap:giftBox(Clone)", "wait:0.6");
		Assert.Null(GameObject.Find("giftBox(Clone)"));
		Assert.True(Stock() > 0);
		string text = Game.Text("textPresent");
		Assert.StartsWith("You got ", text);
		// The text ends with the item's name, and the in-game count label for that item must
		// appear in it; flash is the label used when no other ending matches.
		Assert.Contains(text.EndsWith("Watermelons.") ? Game.Text("LemonCount") : text.EndsWith("Undo") ? Game.Text("undoCount") : text.EndsWith("Dash") ? Game.Text("dashCount") : Game.Text("flashCount"), text);
		// 2.5 s later the gift camera is off and the text is cleared.
		Game.Do("wait:2.5");
		Assert.False(GameObject.Find("GiftCamera").camera.enabled);
		Assert.Equal("", Game.Text("textPresent"));
	}

	[Fact]
	public void GiftTapCountsOnlyAfterAPoptartAndADismissWithoutModalAddsNoSecondBox()
	{
		Game.Launch("World1", "wait:0.1");
		// After a modal and a poptart dismiss, a tap on the gift box adds nothing; after a poptart
		// and its dismiss exactly one box exists, and tapping it rewards and removes it.
		Kiip.ShowModal();
		Kiip.DismissPoptart();
		Game.Do("tap:giftBox(Clone)", "wait:0.3");
		Assert.Equal(0, Stock());
		Kiip.ShowPoptart();
		Kiip.DismissPoptart();
		Assert.Single(Host.Live<Transform>(), t => t.name == "giftBox(Clone)");
		Game.Do("tap:giftBox(Clone)", "wait:0.3");
		Assert.True(Stock() > 0);
		Assert.Null(GameObject.Find("giftBox(Clone)"));
	}

	sealed class PromoServer : IDisposable
	{
		public static readonly byte[] Image = { 0xFF, 0xD8, 0xFF, 0xE0, 1, 2, 3 };
		public bool found = true;
		readonly HttpListener listener = new HttpListener();

		public PromoServer()
		{
			// Binding port 0 lets the system pick a free port; the probe is stopped so the
			// HttpListener can take that port.
			TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
			probe.Start();
			int port = ((IPEndPoint)probe.LocalEndpoint).Port;
			probe.Stop();
			listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
			listener.Start();
			new Thread(Serve) { IsBackground = true }.Start();
			// Requests to studio.example are sent to this listener for as long as the variable is
			// set.
			Environment.SetEnvironmentVariable("UNITY_WWW_REDIRECT", "studio.example=127.0.0.1:" + port);
		}

		void Serve()
		{
			try
			{
				while(true)
				{
					// GetContext blocks until a request arrives; once Dispose closes the listener
					// it throws, the empty catch takes it and the thread ends.
					HttpListenerContext c = listener.GetContext();
					string path = c.Request.Url.AbsolutePath;
					// Only the announce2.jpg path gets the image bytes, every other path the link
					// text; status is 200 only while found is true and the path starts with
					// /images/announce2., so found false turns every request into a 404.
					byte[] body = path == "/images/announce2.jpg" ? Image : Encoding.UTF8.GetBytes("http://promo.example/app");
					c.Response.StatusCode = found && path.StartsWith("/images/announce2.") ? 200 : 404;
					c.Response.OutputStream.Write(body, 0, body.Length);
					c.Response.Close();
				}
			}
			catch(Exception) { }
		}

		public void Dispose()
		{
			// The redirect is cleared before the listener closes so it does not outlive the
			// server.
			Environment.SetEnvironmentVariable("UNITY_WWW_REDIRECT", null);
			listener.Close();
		}
	}

	static void WaitFor(Func<bool> condition)
	{
		// Game time moves in 0.1 s steps while real time bounds the wait at five seconds; the last
		// assert fails the test if the condition never held.
		DateTime end = DateTime.Now.AddSeconds(5);
		while(!condition() && DateTime.Now < end) Game.Do("wait:0.1");
		Assert.True(condition());
	}

	/// <summary>
	/// Banner position while on screen, and where it is moved when hidden.
	/// </summary>
	static readonly Vector3 Shown = new Vector3(0, 0, 2), Parked = new Vector3(100, 100, 0);

	[Fact]
	public void PromoBannerIsDownloadedAndShownAtLaunchAndATapOpensItsLink()
	{
		using(new PromoServer())
		{
			Game.Launch("MainMenu");
			WaitFor(() => Game.Position("AppGratis") == Shown);
			// A shown banner sets the AppGratis pref to 1, and its texture holds the served bytes.
			Assert.Equal(1, PlayerPrefs.GetInt("AppGratis"));
			Assert.Equal(PromoServer.Image, ((Texture2D)GameObject.Find("appGratis").renderer.material.mainTexture).data);
			Assert.Contains("open url: http://promo.example/app", Game.Do("BtnAppGratis"));
			Assert.Equal(Parked, Game.Position("AppGratis"));
		}
	}

	[Fact]
	public void PromoBannerShowsOnAlternateLaunchesIsRetriedAfterAFailedDownloadAndStopsForGoodAfterATap()
	{
		using(PromoServer server = new PromoServer())
		{
			server.found = false;
			Game.Launch("MainMenu");
			// A 404 leaves the pref at 0 and the banner parked; the next launch with the file
			// found shows it, and BtnBack hides it without opening the link.
			WaitFor(() => Host.log.Contains("log: 404 Not Found"));
			Assert.Equal(0, PlayerPrefs.GetInt("AppGratis"));
			Assert.Equal(Parked, Game.Position("AppGratis"));
			server.found = true;
			Game.Launch(true, "MainMenu");
			WaitFor(() => Game.Position("AppGratis") == Shown);
			Assert.DoesNotContain("open url", Game.Do("BtnBack"));
			Assert.Equal(Parked, Game.Position("AppGratis"));
			// The launch after a shown banner skips it and stores 2; the one after shows it again,
			// and a tap sets the pref to 100 so later launches keep it parked.
			Game.Launch(true, "MainMenu", "wait:1");
			Assert.Equal(2, PlayerPrefs.GetInt("AppGratis"));
			Assert.Equal(Parked, Game.Position("AppGratis"));
			Game.Launch(true, "MainMenu");
			WaitFor(() => Game.Position("AppGratis") == Shown);
			Game.Do("BtnAppGratis");
			Game.Launch(true, "MainMenu", "wait:1");
			Assert.Equal(100, PlayerPrefs.GetInt("AppGratis"));
			Assert.Equal(Parked, Game.Position("AppGratis"));
		}
	}

	[Fact]
	public void MenuRequestsTheLaunchPlacementOnceThenTheMainMenuOneAndMoreGamesOnItsButton()
	{
		// game_launch is requested on the menu launch but not on the return from the shop, which
		// requests main_menu instead.
		Assert.Contains("ad request: game_launch", Game.Launch("MainMenu", "wait:0.1"));
		Assert.Contains("ad request: more_games", Game.Do("BtnMoreGame"));
		string output = Game.Do("BtnItem", "wait:0.3", "BtnMainMenu", "wait:0.3");
		Assert.Contains("scene: MainMenu", output);
		Assert.Contains("ad request: main_menu", output);
		Assert.DoesNotContain("game_launch", output);
	}

	[Fact]
	public void GameplayPlacementsStopAtTheFifteenthAndALeftWorldRequestsNoMore()
	{
		Game.Launch("World1", "wait:0.1");
		// Sixteen calls leave the last three requests as level14, level15 and level15, so the
		// number stops at 15; once the world is left a call logs nothing.
		for(int i = 0; i < 16; i++) PlayHavenEvent.PlayHavenEventCalled();
		Assert.Equal(new[] { "ad request: world1_level14", "ad request: world1_level15", "ad request: world1_level15" }, Host.log.Skip(Host.log.Count - 3));
		Game.Do("BtnMainMenu", "wait:0.3");
		Assert.Equal("MainMenu", Application.loadedLevelName);
		int count = Host.log.Count;
		PlayHavenEvent.PlayHavenEventCalled();
		Assert.Equal(count, Host.log.Count);
	}

	[Fact]
	public void MusicStartsTwoSecondsInQuietAndFadesUpOnceAGameLevelIsBuilt()
	{
		// At 1.9 s the music has not started and holds the quiet 0.07; it is playing by 2.1 s, in
		// the middle range at 2.4 s and between 1 and 1.03 by 3.9 s.
		Game.Launch("World1", "wait:1.9");
		AudioSource music = GameObject.Find("BackgroundSound").audio;
		Assert.False(music.isPlaying);
		Assert.Equal(0.07f, music.volume);
		Game.Do("wait:0.2");
		Assert.True(music.isPlaying);
		Game.Do("wait:0.3");
		Assert.InRange(music.volume, 0.08f, 0.9f);
		Game.Do("wait:1.5");
		Assert.InRange(music.volume, 1f, 1.03f);
	}

	[Fact]
	public void AmbientSoundReplaysAfterRandomGapsOf10To40Seconds()
	{
		Game.Launch("MainMenu");
		AudioSource birds = GameObject.Find("SoundAddOn").audio;
		float[] starts = new float[2];
		int played = 0;
		bool wasPlaying = false;
		// Polls every 0.1 s for up to 90 s and records the first two times the sound goes from
		// stopped to playing; 0.3 s above 40 allows for the poll step.
		for(float t = 0.1f; t < 90 && played < 2; t += 0.1f)
		{
			Game.Do("wait:0.1");
			if(birds.isPlaying && !wasPlaying) starts[played++] = t;
			wasPlaying = birds.isPlaying;
		}
		Assert.Equal(2, played);
		Assert.InRange(starts[0], 10f, 40.3f);
		// the clip runs 3 s before the next gap begins
		Assert.InRange(starts[1] - starts[0] - 3, 9.8f, 40.3f);
	}

	[Fact]
	public void FrameRateLabelCountsTheFramesOfEachSecondAndStaysAcrossScenes()
	{
		Game.Launch("MainMenu", "wait:2.1");
		// 31 frames are counted in each second, and after the move to the shop a single label
		// still exists and reports the same count.
		Assert.Equal(31, Host.Live<FlamerateDisplay>().Single().lastFPS);
		Game.Do("BtnItem", "wait:3.5");
		Assert.Equal("Shop", Application.loadedLevelName);
		Assert.Equal(31, Host.Live<FlamerateDisplay>().Single().lastFPS);
	}

	[Fact]
	public void FadeScreenIsStretchedOverTheWholeScreen()
	{
		Game.Launch("World1");
		// The width is set before a frame runs, and the fade texture then covers 1136 by 640 from
		// the origin.
		Screen.width = 1136;
		Game.Do("wait:0.1");
		GameObject fade = GameObject.Find("FadeScreen");
		Rect inset = fade.guiTexture.pixelInset;
		Assert.Equal(new[] { 0f, 0f, 1136f, 640f }, new[] { inset.x, inset.y, inset.width, inset.height });
		Assert.Equal(new Vector3(20, 20, 0), fade.transform.position);
		Assert.Equal(1, GUI.depth);
	}
}
