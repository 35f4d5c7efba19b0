using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Starts the example host from a saved game in a new temporary file and drives it with its commands.
/// </summary>
static class Play
{
	/// <param name="prefs">Saved lines, split by ';', e.g. "int Money 500;string SelectedWeapon Pistol".</param>
	public static void Start(string prefs = "", bool mobile = false, string scene = null)
	{
		string path = Path.GetTempFileName();
		File.WriteAllText(path, prefs.Replace(';', '\n'));
		Host.Start(path, mobile);
		File.Delete(path);
		if (scene != null)
		{
			Do("click Menu LoadLevel " + scene, "wait 1.3");
		}
	}

	/// <summary>
	/// Loads the scene from the menu, presses Return and waits for the countdown.
	/// </summary>
	public static void StartGame(string scene, string prefs = "")
	{
		Start(prefs, false, scene);
		Do("key Return", "wait 4.1");
	}

	public static void Do(params string[] commands)
	{
		foreach (string command in commands)
		{
			Host.Run(command);
		}
	}

	public static GameObject Obj(string name) => Host.Find(name);

	/// <summary>
	/// The object of that name, active or not.
	/// </summary>
	public static GameObject Any(string name) => Engine.objects.Last(o => o.name == name);

	public static T Get<T>(string name) => Any(name).GetComponent<T>();

	public static Rigidbody2D Body(string name) => Obj(name).transform.Find("Spine_Lower").GetComponent<Rigidbody2D>();

	public static int Count(string name) => Engine.objects.Count(o => o.name == name && o.activeInHierarchy);

	public static StringWriter Output()
	{
		var output = new StringWriter();
		Console.SetOut(output);
		return output;
	}

	/// <summary>
	/// The saved day (days since 1 January of the year 1) that many days before today.
	/// </summary>
	public static int Day(int gap) => (DateTime.Today.AddDays(-gap) - DateTime.MinValue).Days;
}
