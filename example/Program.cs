// The start: plays the engine's part, with the build's scenes and the scripts' Inspector values.
using System.Linq;
using UnityEngine;

public static class Program
{
	/// <summary>
	/// Builds the MainMenu scene: the Loading object starts inactive and is handed to the menu
	/// component as its Loading field, together with each platform's ad ids.
	/// </summary>
	static void MainMenu()
	{
		var loading = new GameObject("Loading");
		loading.SetActive(false);
		new GameObject("AD_SDK").AddComponent<AD_SDK_Requirments_Handler>(
			("Android_admob_bannerID", "ca-app-pub-1000/1"), ("Android_admob_InterID", "ca-app-pub-1000/2"), ("Android_unityAd_ID", "1000"),
			("iOS_admob_bannerID", "ca-app-pub-2000/1"), ("iOS_admob_InterID", "ca-app-pub-2000/2"), ("iOS_unityAd_ID", "2000"));
		new GameObject("Menu").AddComponent<Loadgameplay>(("Loading", loading));
	}

	static void Level() => new GameObject("Level").AddComponent<ShowAd>();

	/// <summary>
	/// The order sets the build index: DataCollection is 0 and loads on the first frame, Level1 to
	/// Level3 are 2 to 4, and the two example scenes create nothing.
	/// </summary>
	public static void Fresh() => Engine.Reset(
		("DataCollection", () => new GameObject("Consent").AddComponent<DataCollectionControl>()),
		("MainMenu", MainMenu), ("Level1", Level), ("Level2", Level), ("Level3", Level),
		("ChartboostExample", () => { }), ("AD_SDK_Example", () => { }));

	// A Button's OnClick on each object of the loaded scenes.
	public static void Press(string button)
	{
		// The snapshot lets an invoked method add objects or components without breaking the
		// enumeration.
		foreach (var component in Engine.Objects.SelectMany(o => o.components).ToList())
			component.GetType().GetMethod(button)?.Invoke(component, null);
	}

	public static void Main(string[] args)
	{
		Fresh();
		// Only arguments with exactly one '=' become saved values, so Coins=120 saves the int 120
		// and a=b=c is dropped.
		foreach (var arg in args)
			if (arg.Split('=') is [var key, var value])
				if (int.TryParse(value, out var number)) PlayerPrefs.SetInt(key, number);
				else PlayerPrefs.SetString(key, value);
		Engine.Frame();
		foreach (var button in args.Where(a => !a.Contains('=')))
		{
			Press(button);
			// Each press gets one second, which is ten frames.
			Engine.Run(1);
		}
		Engine.Run(4);
	}
}
