using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test starts the program as the example does (first scene MainMenu) and drives it with the host's commands.
public abstract class Game
{
	protected string Out;

	protected Game()
	{
		mainUI.fixValue = 0;
		Out = Host.Start();
	}

	protected string Do(params string[] lines)
	{
		string text = string.Concat(lines.Select(Host.Do));
		Out += text;
		return text;
	}

	protected static GameObject O(string name) => Host.Find(name);
	protected static T S<T>(string name) where T : Component => Host.Find(name).GetComponent<T>();
	protected static bool Drawn(string what) => GUI.Drawn.Any(d => d.what == what);
	protected static Rect At(string what) => GUI.Drawn.First(d => d.what == what).rect;

	protected void Race(string scene, int car)
	{
		PlayerPrefs.SetInt("CarSelection", car);
		Do("load " + scene);
	}
}
