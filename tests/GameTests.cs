/*
 * Plays the game through its console host: each test sends its output to a StringWriter, restarts
 * Program, types commands through Program.Do and checks both the printed log and the live state of
 * scene components. Do returns only the output of its own commands, Until steps game time in 0.1 s
 * waits until the manager reaches an FSM state, and Finish forces a round's end by marking both
 * carts as stopped. Scene helpers fetch components afresh on each call, since scene loads replace
 * them. The assembly attribute runs the tests one at a time because Console output and static
 * scene state such as GameManager.Instance are shared.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts the example afresh and plays it with its typed commands, as a player would.
/// </summary>
public class GameTests
{
	/// <summary>
	/// xunit builds a new instance for each test, so each test gets a fresh writer and a fresh
	/// start.
	/// </summary>
	readonly StringWriter screen = new StringWriter();

	public GameTests ()
	{
		// Output must be redirected before Program.Start so that the startup prints land in this
		// test's writer.
		Console.SetOut(screen);
		Program.Start();
	}

	/// <summary>
	/// What the commands printed.
	/// </summary>
	string Do (params string[] commands)
	{
		// The length before the commands run marks where their output begins; with 120 characters
		// already printed, the result is everything from index 120 on.
		int seen = screen.GetStringBuilder().Length;
		foreach (string command in commands)
			Program.Do(command);
		return screen.ToString().Substring(seen);
	}

	string Until (FSM.State state)
	{
		string printed = "";
		// Between scenes the manager is null or destroyed, and Unity's bool conversion counts both
		// as absent, so the loop keeps waiting instead of reading a stale state.
		for (int i = 0; !GM || GM.myFSM != state; i++)
		{
			// 600 waits of 0.1 s bound the loop at one minute of game time, so a state that never
			// comes fails the test instead of hanging it.
			Assert.True(i < 600, "no " + state + " within a minute");
			printed += Do("wait 0.1");
		}
		return printed;
	}

	void Play (int players, int rounds = 3)
	{
		// At 3.2 s the first test already sees the logo panel hidden.
		Do("wait 3.2", "players " + players, "rounds " + rounds, "play");
		Until(FSM.State.GamePlaying);
	}

	/// <summary>
	/// Ends the round as if the carts had stopped, or died, at those x.
	/// </summary>
	string Finish (float x1, bool alive1, float x2, bool alive2)
	{
		// The 0.1 s wait after both carts are marked done gives the manager a step to judge the
		// round.
		Stop(Cart(1), x1, alive1);
		Stop(Cart(2), x2, alive2);
		return Do("wait 0.1");
	}

	static void Stop (PlayerManager cart, float x, bool alive)
	{
		// Only x matters for the outcome, so y is left at 0.
		cart.lastPos = new Vector2(x, 0);
		cart.isAlive = alive;
		cart.isDone = true;
	}

	/// <summary>
	/// The platform, the terrain, then their copies.
	/// </summary>
	static TerrainEditor2D[] Pieces ()
	{
		// Indexing relies on components coming back in creation order: index 0 is read as the
		// platform, 1 as the terrain, 2 and 3 as their copies.
		return UnityEngine.Object.FindObjectsOfType(typeof(TerrainEditor2D)).Cast<TerrainEditor2D>().ToArray();
	}

	/// <summary>
	/// Read on every use because scene loads replace the manager; after leaving the game it is
	/// null, as tests assert.
	/// </summary>
	static GameManager GM { get { return GameManager.Instance; } }
	static StartMenu Menu { get { return Find<StartMenu>(); } }

	static T Find<T> () where T : Component
	{
		return (T)UnityEngine.Object.FindObjectOfType(typeof(T));
	}

	static PlayerManager Cart (int player)
	{
		return (player == 1 ? GM.player1 : GM.player2).GetComponent<PlayerManager>();
	}

	static string[] Lines (string printed, string start)
	{
		// Lines are trimmed before matching, so indented output such as popup lines matches by its
		// text; an empty start keeps every line.
		return printed.Split('\n').Select(line => line.Trim()).Where(line => line.StartsWith(start)).ToArray();
	}

	[Fact]
	public void MenuStartShowsTheLogoForTwoSecondsWithFadesTheTuneAndTheVersion ()
	{
		Do("wait 2.5");
		Assert.True(Menu.LogoPanel.activeSelf);
		Do("wait 0.7");
		Assert.False(Menu.LogoPanel.activeSelf);
		Assert.Equal(new[] { "[fade] black", "[fade] clear", "[fade] black", "[fade] clear" }, Lines(screen.ToString(), "[fade]"));
		Assert.Contains("sound: menu tune at volume 1 (looped)", Lines(screen.ToString(), "sound"));
		Assert.Contains("[text] Version: v1.0", Lines(screen.ToString(), "[text]"));
	}

	[Fact]
	public void SettingsShowTheSavedVolumesAndSaveStoresThemForTheNextMenuStart ()
	{
		Do("wait 0.1");
		Assert.Equal(1, Menu.musicSlider.value);
		Assert.Equal(0.85f, Menu.soundsSlider.value);
		string panel = Do("settings", "wait 0.1", "music 0.5", "sounds 0.4", "save", "wait 0.1");
		Assert.Equal(new[] { "[shown] SettingsPanel", "[hidden] SettingsPanel" }, Lines(panel, "[").Where(line => line.Contains("Settings")));
		Assert.Equal(0.5f, Menu.musicVol);
		Assert.Equal(0.4f, Menu.soundsVol);
		// Reloading the menu scene checks that the saved volumes come back on a new start rather
		// than staying only in the old menu's fields.
		Application.LoadLevel("menu");
		Assert.Contains("sound: menu tune at volume 0.5 (looped)", Lines(Do("wait 0.1"), "sound"));
		Assert.Equal(0.4f, Menu.soundsSlider.value);
	}

	[Theory]
	[InlineData(1, true)]
	[InlineData(2, false)]
	public void PlayFadesThenLoadsTheGameOnTopWithTheChosenRoundsAndOpponent (int players, bool cpu)
	{
		// After 1.5 s the fade to black has printed but the game scene is not loaded yet, so no
		// manager exists; 0.2 s more crosses the load.
		Assert.Contains("[fade] black", Do("wait 3.2", "rounds 5", "players " + players, "play", "wait 1.5"));
		Assert.True(GM == null);
		Assert.Contains("[scene] game", Do("wait 0.2"));
		// The game loads on top of the menu, and the menu's listed objects must now compare equal
		// to null, which is how Unity's == reports destroyed objects.
		Assert.All(Menu.ObjectsToDestroy, o => Assert.True(o == null));
		Do("wait 0.1");
		Assert.Equal(Menu.musicVol, Menu.myTune.volume);
		Assert.Equal(5, GM.roundsToPlay);
		Assert.Equal(cpu, GM.isCPU);
		Assert.Equal(cpu, GM.player2.GetComponent<PlayerAI>().enabled);
	}

	[Fact]
	public void QuitFromTheMenuFadesThenQuits ()
	{
		Assert.Contains("[fade] black", Do("wait 3.2", "quit", "wait 1.5"));
		// Quitting waits for the fade and has not happened after 1.5 s; it comes within the next
		// 0.2 s.
		Assert.False(Engine.quit);
		Assert.Contains("[application] quit", Do("wait 0.2"));
	}

	[Fact]
	public void EachLevelJoinsATerrainToThePlatformKeepsOneOffsetCopyAndHandsOnItsWidth ()
	{
		Do("play", "wait 1.8");
		Assert.Equal(FSM.State.TerrainMaking, GM.myFSM);
		AssertLevel();
		Assert.Contains("[text] RoundNumber: round 1", Do("wait 2"));
		Assert.Equal(FSM.State.Panoramic, GM.myFSM);

		// Zeroing the width first proves that CreateLevel sets it again from the new terrain
		// instead of keeping the old value.
		GM.PanoramaWidth = 0;
		GM.CreateLevel();
		AssertLevel();
	}

	static void AssertLevel ()
	{
		TerrainEditor2D[] pieces = Pieces();
		Assert.Equal(4, pieces.Length);
		TerrainEditor2D platform = pieces[0], terrain = pieces[1];
		Assert.InRange(terrain.Width, 200, 379);
		Assert.Equal(terrain.Width, GM.PanoramaWidth);
		Assert.Equal(terrain.Width, Camera.main.GetComponent<MainCamera>().terrainWidth);
		Vector2 first = terrain.GetComponent<EdgeCollider2D>().points[0] + (Vector2)terrain.transform.position;
		// The terrain's first edge point, moved to world space by its object's position, must meet
		// the platform's last vertex to 3 decimal places.
		Assert.Equal(platform.GetLastVertexPoint().x, first.x, 3);
		Assert.Equal(platform.GetLastVertexPoint().y, first.y, 3);
		for (int i = 0; i < 2; i++)
		{
			// Copy i + 2 pairs with original i: one unit lower, one unit farther in z, with
			// identical edge points.
			Assert.Equal(pieces[i].transform.position + new Vector3(0, -1, 1), pieces[i + 2].transform.position);
			Assert.Equal(pieces[i].GetComponent<EdgeCollider2D>().points, pieces[i + 2].GetComponent<EdgeCollider2D>().points);
		}
	}

	[Fact]
	public void ThePanGoesRightToTheTerrainWidthAndBackToSixtyThenTheRoundStartsWithTheInGameSong ()
	{
		Do("play");
		Until(FSM.State.Panoramic);
		Transform camera = Camera.main.transform;
		float farthest = 0;
		string printed = "";
		// Steps of 0.0167 s sample the camera about 60 times a second, so the farthest x is caught
		// closely; the check allows up to 0.8 beyond the width.
		while (GM.myFSM == FSM.State.Panoramic)
		{
			printed += Do("wait 0.0167");
			farthest = Math.Max(farthest, camera.position.x);
		}
		Assert.InRange(farthest, GM.PanoramaWidth, GM.PanoramaWidth + 0.8f);
		Assert.InRange(camera.position.x, 59.2f, 60);
		Assert.Equal(FSM.State.RoundStart, GM.myFSM);
		Assert.Contains("sound: in-game song at volume 1 (looped)", Lines(printed, "sound"));
	}

	[Theory]
	[InlineData(1, false)]
	[InlineData(2, true)]
	public void TheCountdownGoesASecondAStepToGoThenShowsTheGameButtons (int players, bool secondButton)
	{
		Do("players " + players, "play");
		string printed = Until(FSM.State.RoundStart) + Do("wait 1.5");
		Assert.Equal("2", Find<CountDown>().txtCountDown.text);
		printed += Until(FSM.State.GamePlaying);
		// Substring(22) strips the 22-character prefix "[text] CountDownText: " and leaves just
		// the shown value.
		Assert.Equal(new[] { "3", "2", "1", "GO" }, Lines(printed, "[text] CountDownText: ").Select(line => line.Substring(22)));
		Assert.Equal(3, Lines(printed, "sound: count").Length);
		Assert.Single(Lines(printed, "sound: start"));
		// The first child of GameButtons is player 1's button and the last is player 2's, which
		// the theory expects only with two players.
		Assert.True(GM.GameButtons.activeSelf && GM.GameButtons.transform.Cast<Transform>().First().gameObject.activeSelf);
		Assert.Equal(secondButton, GM.GameButtons.transform.Cast<Transform>().Last().gameObject.activeSelf);
	}

	[Fact]
	public void HoldingChargesUpToMaxChargeAndLettingGoSpendsItAsThrustUntilTheCartStops ()
	{
		Play(2);
		// Player 1 holds for 1 s and lands between 120 and 130; player 2 keeps holding and has
		// reached maxCharge 2.6 s after the press.
		Do("press 1", "press 2", "wait 1", "release 1");
		Assert.InRange(Cart(1).charge, 120, 130);
		Do("wait 1.6");
		Assert.Equal(Cart(2).maxCharge, Cart(2).charge);
		Assert.Equal(1, Cart(2).gaugeBar.fillAmount);
		Assert.False(Cart(1).rigidbody2D.isKinematic);
		Assert.InRange(Cart(1).charge, 1, 120);
		Assert.InRange(Cart(1).speed, 10, Cart(1).maxSpeed + 3);
		string run = Do("wait 20");
		Assert.True(Cart(1).isDone && Cart(1).isAlive);
		Assert.True(Cart(1).charge <= 0);
		Assert.Contains("[cart] Player1 stopped", run);
	}

	[Fact]
	public void TheWindowReleasesBothPlayersAndHidesTheButtonsThreeAndAHalfSecondsAfterTheFirstPress ()
	{
		Play(2);
		// Player 1 presses at 0 s and player 2 at 2 s; at 3.4 s the window is still open and at
		// 3.6 s it has closed, which puts the close at 3.5 s after the first press.
		Do("press 1", "wait 2", "press 2", "wait 1.4");
		Assert.True(GM.GameButtons.activeSelf && Cart(1).isCharging);
		Do("wait 0.2");
		Assert.False(GM.GameButtons.activeSelf);
		Assert.False(Cart(1).isCharging || Cart(2).isCharging);
		Assert.True(Cart(1).hasPlayed && Cart(2).hasPlayed);
	}

	[Fact]
	public void TheCpuWaitsForTheWindowLetsGoAtTheChargeItEvaluatedAndFollowsANewTerrain ()
	{
		Play(1);
		PlayerAI cpu = GM.player2.GetComponent<PlayerAI>();
		PlayerManager cart = Cart(2);
		// The CPU's target scales maxCharge by the terrain width over 380; if maxCharge were 200
		// and the width 285, scaled would be 150, and the test allows 60 below and 10 above it.
		float scaled = cart.maxCharge / 380 * GM.PanoramaWidth;
		Assert.InRange(cpu.evaluatedCharge, scaled - 60, scaled + 10);
		Do("wait 1");
		// A second in, the CPU has not begun charging; it waits for the human's press to open the
		// window.
		Assert.Equal(0, cart.charge);
		// On the widest terrain the target stays within maxCharge, which the cart reaches before
		// the window closes.
		GM.PanoramaWidth = 379;
		for (int i = 0; i < 100; i++)
		{
			cpu.Evaluate();
			Assert.True(cpu.evaluatedCharge <= cart.maxCharge);
		}
		Do("press 1");
		// Frame-sized steps let the CPU let go close to its target, which the check below holds to
		// within 2 below and 2.5 above.
		for (int i = 0; !cpu.isAIComplete; i++)
		{
			Assert.True(i < 200);
			Do("wait 0.0167");
		}
		Assert.InRange(cart.charge, cpu.evaluatedCharge - 2, cpu.evaluatedCharge + 2.5f);
		Assert.True(cart.hasPlayed && !cart.rigidbody2D.isKinematic && !cart.isCharging);

		// A new level resets the CPU's target to 0, and it evaluates again once the pan begins,
		// this time against the new terrain's width.
		GM.CreateLevel();
		Assert.Equal(0, cpu.evaluatedCharge);
		Until(FSM.State.Panoramic);
		Do("wait 0.1");
		scaled = cart.maxCharge / 380 * Pieces()[1].Width;
		Assert.InRange(cpu.evaluatedCharge, scaled - 60, scaled + 10);
	}

	[Fact]
	public void ACartOffTheEndFallsIntoTheTriggerAndDies ()
	{
		Play(2);
		Do("press 1", "wait 0.5", "release 1", "wait 1");
		// Placed 5 units before the terrain's last vertex and 0.2 above it, the cart runs off the
		// end and falls into the trigger that kills it.
		Cart(1).transform.position = Pieces()[1].GetLastVertexPoint() + new Vector3(-5, 0.2f, 0);
		string fall = Do("wait 5");
		Assert.True(Cart(1).isDone && !Cart(1).isAlive);
		Assert.Contains("[cart] Player1 died", fall);
	}

	[Theory]
	[InlineData(200, true, 100, true, "Player1 wins the round!")]
	[InlineData(200, true, 100, false, "Player1 wins the round!")]
	[InlineData(200, false, 100, true, "Player2 wins the round!")]
	[InlineData(200, false, 100, false, "there is no winner...")]
	public void TheRoundGoesToTheFartherLivingPlayerOrTheSoleSurvivor (float x1, bool alive1, float x2, bool alive2, string winner)
	{
		// A dead player never wins: a living one beats a farther dead one, and two dead players
		// leave no winner and no jingle.
		Play(2);
		string end = Finish(x1, alive1, x2, alive2);
		Assert.Equal(FSM.State.RoundEnd, GM.myFSM);
		Assert.True(GM.winnerPanel.activeSelf);
		Assert.Contains("[text] Winner: " + winner, Lines(end, "[text]"));
		Assert.Equal(winner.StartsWith("Player1") ? "1" : "0", GM.score1.text);
		Assert.Equal(winner.StartsWith("Player2") ? "1" : "0", GM.score2.text);
		Assert.Equal(alive1 || alive2, end.Contains("sound: round-win jingle"));
	}

	[Fact]
	public void ContinueHidesThePanelShowsAnAdAfterOddRoundsOnlyAndMakesTheNextLevel ()
	{
		Play(2, 5);
		Finish(200, true, 100, true);
		// After round 1 an interstitial shows; after round 2 none does, as checked below.
		string second = Do("next", "wait 1.1");
		Assert.Contains("ad: an interstitial is shown", second);
		Assert.Contains("[hidden] WinnerPanel", second);
		Assert.Contains("[fade] black", second);
		Assert.Equal(FSM.State.TerrainMaking, GM.myFSM);
		Assert.Equal(2, GM.round);
		Until(FSM.State.GamePlaying);
		Finish(100, true, 200, true);
		Assert.DoesNotContain("interstitial", Do("next", "wait 1.1"));
		Assert.Equal("round 3", GM.roundNumber.text);
	}

	[Fact]
	public void AGameEndsOnceAPlayerHoldsMoreThanHalfTheRoundsAndNewGameStartsAgain ()
	{
		// With 3 rounds, two wins is more than half, so the second won round ends the game.
		Play(2, 3);
		Finish(200, true, 100, true);
		Assert.Equal(FSM.State.RoundEnd, GM.myFSM);
		Do("next");
		Until(FSM.State.GamePlaying);
		string end = Finish(200, true, 100, true);
		Assert.Equal(FSM.State.GameEnd, GM.myFSM);
		Assert.Contains("[text] Winner: Player1 wins the game!", Lines(end, "[text]"));
		Assert.Contains("sound: game-win jingle", end);
		Assert.Contains("[shown] GameMenu", Do("next", "wait 0.1"));
		Do("again", "wait 1.6");
		Assert.Equal(FSM.State.TerrainMaking, GM.myFSM);
		Assert.Equal("0", GM.score1.text);
		Assert.Equal(1, GM.round);
	}

	[Fact]
	public void QuitFromTheGameMenuFadesTheMusicAndReturnsToTheMenu ()
	{
		Play(2, 1);
		Finish(200, true, 100, true);
		Do("next", "leave", "wait 0.2");
		// The music has faded to zero before the menu scene loads 1.6 s later.
		Assert.Equal(0, GM.GetComponent<AudioSource>().volume);
		Assert.Contains("[scene] menu", Do("wait 1.6"));
		Assert.True(GM == null);
	}

	[Fact]
	public void TheCameraFollowsTheLeaderPastMidScreenThenTheOneRunningThenEasesToTheWinner ()
	{
		Play(2);
		Transform camera = Camera.main.transform;
		float offsetX = Camera.main.GetComponent<MainCamera>().offsetX;
		Do("wait 1");
		Assert.Equal(offsetX, camera.position.x, 1);
		// At x 150 the leader is past mid-screen and the camera centres on it; before that it
		// stays at offsetX.
		Cart(1).transform.position = new Vector3(150, 11, 0);
		Do("wait 1");
		Assert.Equal(150, camera.position.x, 1);
		Cart(2).transform.position = new Vector3(180, 11, 0);
		Do("wait 1");
		Assert.Equal(180, camera.position.x, 1);
		// Once player 1 is done the camera follows player 2, the one still running, even though it
		// is not the leader.
		Cart(1).isDone = true;
		Cart(2).transform.position = new Vector3(200, 11, 0);
		Do("wait 1");
		Assert.Equal(200, camera.position.x, 1);
		Finish(150, true, 200, true);
		Do("wait 1");
		// After the round ends the camera eases to the winner's x plus offsetX minus 5.
		Assert.Equal(200 + offsetX - 5, camera.position.x, 1);
	}

	[Fact]
	public void TheBackgroundScrollsAndTheSunTurnsWithTheCamerasMotion ()
	{
		Do("play");
		Until(FSM.State.Panoramic);
		Background background = Find<Background>();
		Transform sun = Find<SunRotator>().transform;
		float scrolled = background.x, turned = sun.rotation.eulerAngles.z;
		Do("wait 1");
		Assert.True(background.direction > 0 && background.x != scrolled && sun.rotation.eulerAngles.z > turned);
		for (int i = 0; background.direction > 0; i++)
		{
			Assert.True(i < 300);
			Do("wait 0.1");
		}
		turned = sun.rotation.eulerAngles.z;
		Do("wait 0.5");
		// Once the pan turns back and the background's direction is no longer positive, the sun
		// turns the other way.
		Assert.True(sun.rotation.eulerAngles.z < turned);
	}

	[Fact]
	public void TheMenuCartDrivesOnFallsOffAndComesBackInANewColourFollowedByTheMenuCamera ()
	{
		PlayerMenu cart = Find<PlayerMenu>();
		Transform camera = Camera.main.transform;
		Do("wait 2");
		Assert.True(cart.transform.position.x > cart.spawnPosition.x + 10);
		float behind = camera.position.x - cart.transform.position.x;
		// The cart's sprite is fully transparent while it is away; the loop waits until it shows
		// again.
		for (int i = 0; cart.sprite.color.a == 0; i++)
		{
			Assert.True(i < 100);
			Do("wait 0.1");
		}
		Assert.InRange(cart.transform.position.x, cart.spawnPosition.x, cart.spawnPosition.x + 2);
		// The camera keeps the same distance behind the cart across the respawn, to 3 decimal
		// places.
		Assert.Equal(behind, camera.position.x - cart.transform.position.x, 3);
	}

	[Fact]
	public void RestartLoadsTheFirstScene ()
	{
		Do("play", "wait 2");
		Assert.Contains("[scene] menu", Do("restart", "wait 0.1"));
		Assert.Equal("menu", Application.loadedLevelName);
		Assert.True(GM == null);
	}

	[Fact]
	public void ListenersOfAnEventGetWhatIsDispatchedWithOrWithoutData ()
	{
		WPN_TextureLoader loader = WPN_TextureLoader.Create();
		string heard = "";
		loader.addEventListener("loaded", () => heard += "plain;");
		loader.addEventListener("loaded", e => heard += e.name + " " + e.data + ";");
		loader.addEventListener("other", () => heard += "other;");
		// Both forms of listener fire for "loaded" in the order they were added; the one for
		// "other" stays silent.
		loader.dispatch("loaded", "data");
		Assert.Equal("plain;loaded data;", heard);
	}

	[Fact]
	public void ThePluginExampleShowsEachResult ()
	{
		string file = Path.GetTempFileName();
		// Seven zero bytes let the loader report a texture of 7 bytes.
		File.WriteAllBytes(file, new byte[7]);
		Plugin.Run(file);
		string[] shown = Lines(screen.ToString(), "");
		// Each expected line must equal a whole trimmed output line, since Assert.Contains on an
		// array checks for an equal element.
		foreach (string line in new[] { "popup: [Hello] Closing this runs OnComplete.", "OnComplete ran", "\"complete\" dispatched", "popup destroyed: True", "popup: preloader shown (100)", "popup: preloader hidden", "\"loaded\": a texture of 7 bytes", "back button kept: True", "scene now: first", "purchase: IsSuccses True, receipt receipt-1, error", "purchase: IsSuccses False, receipt , error cancelled by the user", "store init: IsSucceeded True, 0 products" })
			Assert.Contains(line, shown);
	}
}
