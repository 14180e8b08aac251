/*
 * Drives the game from standard input: Start boots the engine on the menu scene, Do turns each
 * line into a wait or a click on a button that Scenes registered, and Watch runs after every frame
 * to print only what changed since then, such as cart stops, the game state, panels, texts and the
 * fader reaching black or clear. The static fields hold what Watch saw last, and Start resets
 * them.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The start: loads the menu, turns each typed command into the click of a shown button, and prints
/// what the screen and speakers show after each frame.
/// </summary>
public static class Program
{
	const string Commands = "rounds N, players N, settings, music V, sounds V, save, play, quit, press P, release P, next, again, leave, restart, wait S";

	static FSM.State? state;
	static bool dark;
	/// <summary>
	/// Keyed by reference, so an object is found as itself even after the engine destroys it.
	/// </summary>
	static Dictionary<GameObject, bool> shown = new Dictionary<GameObject, bool>(ReferenceEqualityComparer.Instance);
	static Dictionary<Text, string> texts = new Dictionary<Text, string>(ReferenceEqualityComparer.Instance);
	static HashSet<PlayerManager> stopped = new HashSet<PlayerManager>(ReferenceEqualityComparer.Instance);

	public static void Main (string[] args)
	{
		if (args.Length == 2 && args[0] == "wp8")
		{
			Plugin.Run(args[1]);
			return;
		}
		Start();
		string line;
		while (!Engine.quit && (line = Console.ReadLine()) != null)
			Do(line);
	}

	public static void Start ()
	{
		// Fixes the decimal point both for parsing commands such as "music 0.5" and for the "0.0"
		// coordinates printed.
		CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
		state = null;
		dark = false;
		shown.Clear();
		texts.Clear();
		stopped.Clear();
		Scenes.Start();
		Engine.Frame = Watch;
		// One frame loads the menu, the next starts it.
		Engine.Run(2 / 60f);
	}

	public static void Do (string line)
	{
		string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		float number = 0;
		// Only a two-word line can carry a number: "music 0.5" gives 0.5, while "music" or "music
		// a b" gives none.
		bool hasNumber = words.Length == 2 && float.TryParse(words[1], NumberStyles.Float, CultureInfo.InvariantCulture, out number);
		KeyValuePair<GameObject, Action<float>> button;
		if (hasNumber && words[0] == "wait")
		{
			Engine.Run(number);
			if (Engine.quit)
				Console.WriteLine("[application] quit");
		}
		else if (Scenes.Buttons.TryGetValue(string.Join(" ", words), out button) || hasNumber && Scenes.Buttons.TryGetValue(words[0] + " N", out button))
		{
			if (button.Key && button.Key.activeInHierarchy)
				button.Value(number);
			else
				Console.WriteLine(string.Join(" ", words) + ": that button is not on screen");
		}
		else
		{
			Console.WriteLine("commands: " + Commands);
		}
	}

	static void Watch ()
	{
		foreach (PlayerManager cart in UnityEngine.Object.FindObjectsOfType(typeof(PlayerManager)))
		{
			// A cart is reported once per stop; moving again removes it from stopped, so its next
			// stop prints too.
			if (!cart.isDone)
				stopped.Remove(cart);
			else if (stopped.Add(cart))
				Console.WriteLine("[cart] " + cart.gameObject.name + (cart.isAlive ? " stopped" : " died") + " at x " + cart.lastPos.x.ToString("0.0"));
		}

		GameManager gm = GameManager.Instance;
		if (gm && gm.myFSM != state)
			Console.WriteLine("[state] " + gm.myFSM);
		state = gm ? gm.myFSM : (FSM.State?)null;

		foreach (GameObject panel in Scenes.Panels.ToList())
		{
			bool on = panel && panel.activeInHierarchy, was;
			shown.TryGetValue(panel, out was);
			if (on != was)
				Console.WriteLine((on ? "[shown] " : "[hidden] ") + panel.name);
			shown[panel] = on;
		}

		Text[] visible = UnityEngine.Object.FindObjectsOfType(typeof(Text)).Cast<Text>().Where(t => t.text != null).ToArray();
		foreach (Text text in visible)
		{
			string was;
			if (!texts.TryGetValue(text, out was) || was != text.text)
				Console.WriteLine("[text] " + text.gameObject.name + ": " + text.text);
			texts[text] = text.text;
		}
		foreach (Text hidden in texts.Keys.Except(visible).ToList())
			texts.Remove(hidden);

		Fader fader = Fader.Instance;
		// Two thresholds: alpha above 0.9 counts as black and only a return to 0 as clear, so a
		// fade in progress prints one line each way.
		if (fader && (dark ? fader.image.color.a <= 0 : fader.image.color.a > 0.9f))
		{
			dark = !dark;
			Console.WriteLine(dark ? "[fade] black" : "[fade] clear");
		}
	}
}
