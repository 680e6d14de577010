using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Runs the game as the example does. Each test starts as a fresh launch: the game's and the
/// engine stand-in's static fields go back to their first values, and PlayerPrefs are empty
/// unless kept.
/// </summary>
public static class Game
{
	static readonly List<KeyValuePair<FieldInfo, object>> initial = new List<KeyValuePair<FieldInfo, object>>();
	public static StringWriter output = new StringWriter();

	static Game()
	{
		foreach(Type type in typeof(MenuScript).Assembly.GetTypes().Concat(typeof(Host).Assembly.GetTypes()))
		{
			if(type.ContainsGenericParameters) continue;
			foreach(FieldInfo f in type.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				if(!f.IsLiteral && !f.IsInitOnly) initial.Add(new KeyValuePair<FieldInfo, object>(f, f.GetValue(null)));
		}
	}

	/// <summary>A new launch, then the scene and the user's actions as the example's arguments.</summary>
	public static string Launch(params string[] args)
	{
		return Launch(false, args);
	}

	public static string Launch(bool keepPrefs, params string[] args)
	{
		Dictionary<string, object> prefs = Prefs();
		foreach(KeyValuePair<FieldInfo, object> f in initial)
			f.Key.SetValue(null, f.Value is ICollection ? Activator.CreateInstance(f.Value.GetType(), f.Value) : f.Value);
		if(keepPrefs) Restore(prefs);
		// The promo banner's host goes to a closed port on this machine unless a test serves it.
		if(Environment.GetEnvironmentVariable("UNITY_WWW_REDIRECT") == null)
			Environment.SetEnvironmentVariable("UNITY_WWW_REDIRECT", "studio.example=127.0.0.1:9");
		UnityEngine.Random.seed = 1;
		output = new StringWriter();
		Program.Run(args, output);
		return output.ToString();
	}

	/// <summary>More of the user's actions in the scene as it is.</summary>
	public static string Do(params string[] actions)
	{
		StringWriter o = new StringWriter();
		foreach(string a in actions) Program.Act(a, o);
		output.Write(o);
		return o.ToString();
	}

	public static string Text(string name) { return GameObject.Find(name).GetComponent<exSpriteFont>().text; }

	public static Vector3 Position(string name) { return GameObject.Find(name).transform.position; }

	static FieldInfo PrefsField { get { return typeof(PlayerPrefs).GetField("values", BindingFlags.Static | BindingFlags.NonPublic); } }

	static Dictionary<string, object> Prefs()
	{
		Dictionary<string, object> values = (Dictionary<string, object>)PrefsField.GetValue(null);
		return values == null ? null : new Dictionary<string, object>(values);
	}

	static void Restore(Dictionary<string, object> prefs) { PrefsField.SetValue(null, prefs); }
}
