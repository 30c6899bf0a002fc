// The start: does the host's part and no more. It lays out scene 0 (the splash) and scene 1 (the
// main menu) as blank objects named as the scripts look them up, loads scene 0, runs six seconds of
// game time and prints what came back.
using System;
using System.Linq;
using UnityEngine;

static class Program
{
	static GameObject Blank(string name, float x = 0f, float y = 0f)
	{
		GameObject go = new GameObject(name);
		go.transform.position = new Vector3(x, y, 0f);
		go.AddComponent<tk2dSprite>();
		return go;
	}

	static void Main()
	{
		Host.RegisterScene(0, () =>
		{
			Blank("truck", -6f, -2f);
			Blank("trucktire1");
			Blank("trucktire2");
			Blank("Splash").AddComponent<Splash>();
		});
		Host.RegisterScene(1, () =>
		{
			foreach (string name in new[] { "foam", "fg1", "fg2", "more", "play", "store", "removeAds" }) Blank(name);
			Blank("RatingDialog", 0f, 6f).AddComponent<Rating>();
			Blank("MainMenu").AddComponent<MainMenu>();
		});
		Application.LoadLevel(0);
		Host.Run(5f);
		Vector3 truck = GameObject.Find("truck").transform.position;
		Host.Run(1f);
		Console.WriteLine();
		Console.WriteLine("truck position after 5 s: " + truck);
		Console.WriteLine("launch count (rating_dialog): " + PlayerPrefs.GetInt("rating_dialog"));
		Console.WriteLine("loaded scene: " + Application.loadedLevel);
		Console.WriteLine("the main menu asked: " + string.Join(", ", Host.log.Where(l => l.StartsWith("Ads"))));
	}
}
