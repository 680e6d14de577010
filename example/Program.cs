// The example: it plays the engine's part for the game's scripts. It loads the scene named first
// (MainMenu when there is no argument), runs frames and passes on the user's actions, in order:
//   NAME          a button's message, sent to the scene's scripts (BtnStory, lv3, btnFlash, ...)
//   tap:NAME      a tap on a named object; tap:X,Y a tap at that screen point (FingerGestures)
//   key:NAME      a key press (Escape, up)
//   wait:SECONDS  frames for that long
//   kiip          the reward service shows its poptart and its modal, then dismisses the poptart
//   print:NAME    that object's text and position; print:scene; print:prefs
// It prints each scene change, opened URL, ad or store request, and what was asked for.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using UnityEngine;

public static class Program
{
	public static void Main(string[] args)
	{
		Run(args, Console.Out);
	}

	public static void Run(IList<string> args, TextWriter output)
	{
		Host.sceneLoader = Scenes.Build;
		Host.LoadScene(args.Count > 0 ? args[0] : "MainMenu", false);
		Flush(output);
		for(int i = 1; i < args.Count; i++) Act(args[i], output);
	}

	static int printed;

	static void Flush(TextWriter output)
	{
		for(printed = Math.Min(printed, Host.log.Count); printed < Host.log.Count; printed++) output.WriteLine(Host.log[printed]);
	}

	/// <summary>One of the user's actions, then what it logged.</summary>
	public static void Act(string action, TextWriter output)
	{
		string value = action.Substring(action.IndexOf(':') + 1);
		if(action.StartsWith("wait:"))
			Host.Run(float.Parse(value, CultureInfo.InvariantCulture));
		else if(action.StartsWith("print:"))
			Print(value, output);
		else
		{
			if(action.StartsWith("tap:"))
				Tap(value);
			else if(action.StartsWith("key:"))
				Host.PressKey((KeyCode)Enum.Parse(typeof(KeyCode), value == "up" ? "UpArrow" : value, true));
			else if(action == "kiip")
			{
				Kiip.ShowPoptart();
				Kiip.ShowModal();
				Kiip.DismissPoptart();
			}
			else if(Host.SendMessage(action) == 0)
				output.WriteLine("no script in " + Application.loadedLevelName + " takes " + action);
			Host.Frame();
		}
		Flush(output);
	}

	static void Print(string what, TextWriter output)
	{
		if(what == "scene")
			output.WriteLine("scene is " + Application.loadedLevelName);
		else if(what == "prefs")
			foreach(string line in Host.Prefs()) output.WriteLine(line);
		else
		{
			GameObject go = GameObject.Find(what);
			output.WriteLine(go == null ? what + ": none" : what + ": \"" + go.GetComponent<exSpriteFont>().text + "\" at " + go.transform.position);
		}
	}

	/// <summary>A tap at a screen point, or on the object of that name as a camera that sees it shows it.</summary>
	static void Tap(string where)
	{
		string[] xy = where.Split(',');
		Vector2 point;
		if(xy.Length == 2)
			point = new Vector2(float.Parse(xy[0], CultureInfo.InvariantCulture), float.Parse(xy[1], CultureInfo.InvariantCulture));
		else
		{
			GameObject target = GameObject.Find(where);
			point = Camera.main.WorldToScreenPoint(target.transform.position);
			foreach(Camera camera in Camera.allCameras)
			{
				RaycastHit hit;
				Vector3 seen = camera.WorldToScreenPoint(target.transform.position);
				if(Physics.Raycast(camera.ScreenPointToRay(seen), out hit) && hit.collider.gameObject == target) point = seen;
			}
		}
		FingerGestures.RaiseFingerDown(point);
		FingerGestures.RaiseFingerUp(point, 0.1f);
	}
}
