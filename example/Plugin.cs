/*
 * Runs the plugin's demo on a fresh engine with two scenes: a popup closed by hand, the preloader,
 * a local file loaded as a texture, a back button carried into the second scene and then pressed,
 * and at the end two purchase responses and a store init result, printed.
 */
using System;
using System.IO;
using UnityEngine;

/// <summary>
/// The plugin library's short example: a message popup, the preloader, a texture load, the back
/// button across two scenes, a purchase response each way and the store's init result.
/// </summary>
public static class Plugin
{
	public static void Run (string file)
	{
		Engine.Boot();
		Engine.AddScene("first", () => Console.WriteLine("[scene] first"));
		Engine.AddScene("second", () => Console.WriteLine("[scene] second"));
		// LoadLevel only records the scene; the next Run(0.1f), which is six frames at 60 per
		// second, builds it at the end of its first frame.
		Application.LoadLevel("first");
		Engine.Run(0.1f);

		WP8Message popup = WP8Message.Create("Hello", "Closing this runs OnComplete.");
		popup.OnComplete = () => Console.WriteLine("OnComplete ran");
		popup.addEventListener("complete", () => Console.WriteLine("\"complete\" dispatched"));
		Console.WriteLine("(the user closes the popup)");
		popup.onPopUpCallBack();
		Console.WriteLine("popup destroyed: " + (popup == null));

		WP8NativeUtils.ShowPreloader();
		WP8NativeUtils.HidePreloader();

		bool loaded = false;
		WPN_TextureLoader loader = WPN_TextureLoader.Create();
		loader.addEventListener("loaded", e =>
		{
			loaded = true;
			Console.WriteLine("\"loaded\": a texture of " + ((Texture2D)e.data).data.Length + " bytes");
		});
		// The path becomes a file URL, which the engine's WWW reads from disk; the loop runs
		// frames until the "loaded" listener sets loaded, with no frame limit.
		loader.LoadTexture(new Uri(Path.GetFullPath(file)).AbsoluteUri);
		while (!loaded)
			Engine.Run(1 / 60f);

		WP8NativePreviewBackButton back = WP8NativePreviewBackButton.Create();
		Engine.Run(0.1f);
		Application.LoadLevel("second");
		Engine.Run(0.1f);
		Console.WriteLine("back button kept: " + (back != null));
		Console.WriteLine("(the user presses Back)");
		// The press waits in a set until an OnGUI call asks for a GUI.Button labelled "Back",
		// which then returns true once.
		Engine.Press("Back");
		Engine.Run(0.1f);
		Console.WriteLine("scene now: " + Application.loadedLevelName);

		foreach (WP8PurchseResponce response in new[] { new WP8PurchseResponce(WP8PurchaseCodes.SUCCSES, "receipt-1"), new WP8PurchseResponce(WP8PurchaseCodes.CANCELED, "cancelled by the user") })
			Console.WriteLine("purchase: IsSuccses " + response.IsSuccses + ", receipt " + response.receipt + ", error " + response.error);
		WP8_InAppsInitResult init = new WP8_InAppsInitResult();
		Console.WriteLine("store init: IsSucceeded " + init.IsSucceeded + ", " + init.products.Count + " products");
	}
}
