/*
 * Plays the example through Game.Command one typed line at a time and checks what it prints:
 * sounds, level loads and the screen list at the end. The constructor clears the object list,
 * resets static game flags, sends console output into a buffer and builds level 0; Type empties
 * that buffer first, so each assertion sees only its own lines. The string arrays chain scripts
 * that reach later levels, and since every run shares static state, tests do not run in parallel.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

// Each test is a new run of the example, typed as a player types it.
public class GameTests {

	/// <summary>
	/// 80 frames: past the 7-second loading screen into the menu.
	/// </summary>
	const string Menu = "wait 8";
	static readonly string[] Flavours = { Menu, "tap Play" };
	/// <summary>
	/// Three drags cut the pineapple, whose four pieces need three cuts.
	/// </summary>
	static readonly string[] Blender = [.. Flavours, "tap Pineapple", "tap Next", "drag Knife Board", "drag Knife Board", "drag Knife Board", "tap Next"];
	/// <summary>
	/// Each wait 1 lets a 1-second pour end before the next drag, which is ignored during a pour.
	/// </summary>
	static readonly string[] Ingredients = ["drag Fruit Blender", "wait 1", "drag Sugar Blender", "wait 1", "drag Water Blender", "wait 1"];
	/// <summary>
	/// wait 3 lets the blend reach the Next button at 3 seconds.
	/// </summary>
	static readonly string[] Toppings = [.. Blender, .. Ingredients, "tap Blender", "wait 3", "tap Next"];

	/// <summary>
	/// A fixed newline keeps the expected text the same on every platform.
	/// </summary>
	readonly StringWriter output = new StringWriter { NewLine = "\n" };

	public GameTests ()
	{
		// a new run: nothing left of the last one in the engine or the game's static state
		Engine.objects.Clear ();
		AppController.isEating = AppController.isCuttingDone = AppController.EnableNextItem = false;
		AppController.flavorNumber = -1;
		GamePlaySound.AudioBegin = false;
		Console.SetOut (output);
		// Start prints the first screen, which Type clears away before the first batch.
		Game.Start ();
	}

	// what the lines print, the screen last
	string Type (params string[] lines)
	{
		// Clearing here means earlier output cannot satisfy or break this batch's assertions.
		output.GetStringBuilder ().Clear ();
		foreach (string line in lines)
			Game.Command (line);
		return output.ToString ();
	}

	[Fact]
	public void LoadingShowsTheMenuAfterSevenSeconds ()
	{
		// 6.9 s is 69 frames, one short of the 70 that load level 1.
		Assert.DoesNotContain ("level 1", Type ("wait 6.9"));
		Assert.Contains ("level 1", Type ("wait 0.1"));
	}

	[Fact]
	public void PlayClicksStopsTheMenuMusicAndLoadsTheFlavours ()
	{
		// Entering the menu starts its music.
		Assert.Contains ("play MenuMusic", Type (Menu));
		// Click plays, LoadLevel's Destroy stops the menu music, then the new level is built and
		// announced.
		Assert.StartsWith ("play Click\nstop MenuMusic\nlevel 2\n", Type ("tap Play"));
	}

	[Fact]
	public void SoundButtonTurnsTheMusicOffAndOn ()
	{
		Type (Menu);
		string off = Type ("tap Sound");
		Assert.Contains ("stop MenuMusic", off);
		Assert.Contains (" Sound[SoundOff] ", off);
		Assert.False (AppController.isSound);
		string on = Type ("tap Sound");
		Assert.Contains ("play MenuMusic", on);
		// Spaces on both sides stop Sound from matching Sound[SoundOff].
		Assert.Contains (" Sound ", on);
		Assert.True (AppController.isSound);
	}

	[Fact]
	public void MusicButtonTurnsTheClicksOffAndOn ()
	{
		Type (Menu);
		Assert.Contains (" Music[MusicOff] ", Type ("tap Music"));
		Assert.False (AppController.isMusic);
		// With isMusic off, the click sound is silent.
		Assert.DoesNotContain ("play Click", Type ("tap Rate"));
		Assert.Contains (" Music ", Type ("tap Music"));
		Assert.Contains ("play Click", Type ("tap Rate"));
	}

	[Fact]
	public void RateAndMoreGamesOpenTheMarket ()
	{
		Type (Menu);
		Assert.Contains ("open market://details?id=com.PrileTro.MilkShakeMaker\n", Type ("tap Rate"));
		Assert.Contains ("open market://details?id=com.PrileTro\n", Type ("tap MoreGames"));
	}

	[Fact]
	public void ExitAndEscapeTwiceQuit ()
	{
		Assert.Contains ("\nquit\n", Type (Menu, "tap Exit"));
		Assert.Contains ("Exit\nquit\n", Type ("escape", "escape"));
	}

	[Fact]
	public void GameMusicStartsOnceAndPlaysAcrossLevels ()
	{
		Assert.Contains ("play GameMusic", Type (Flavours));
		Assert.DoesNotContain ("GameMusic", Type ("tap Apple", "tap Next", "drag Knife Board"));
		// The object survives the level loads, its source still playing.
		Assert.True (GameObject.Find ("GamePlaySound").audio.isPlaying);
	}

	[Fact]
	public void TappingAFruitChoosesItAndShowsNext ()
	{
		Type (Flavours);
		// Next, built first, leads the list once shown.
		Assert.EndsWith ("screen: Next Pineapple Strawberry Apple Orange\n", Type ("tap Orange"));
		Assert.Equal (3, AppController.flavorNumber);
		Assert.Contains ("level 3", Type ("tap Next"));
	}

	[Fact]
	public void OnlyTheChosenFruitIsOnTheBoard ()
	{
		Type (Flavours);
		Assert.EndsWith ("screen: Apple0 Knife Board\n", Type ("tap Apple", "tap Next"));
	}

	[Fact]
	public void ThreeCutsFinishTheFruit ()
	{
		Type (Flavours);
		Type ("tap Pineapple", "tap Next");
		string cut = Type ("drag Knife Board");
		Assert.Contains ("play Cut", cut);
		Assert.EndsWith ("screen: Pineapple1 Knife Board\n", cut);
		Assert.EndsWith ("screen: Pineapple3 Knife Board Next\n", Type ("drag Knife Board", "drag Knife Board"));
		// A fourth drag plays no cut sound.
		Assert.DoesNotContain ("play Cut", Type ("drag Knife Board"));
	}

	[Fact]
	public void AnIngredientDraggedOntoTheBlenderPours ()
	{
		Type (Blender);
		string pour = Type ("drag Fruit Blender");
		Assert.Contains ("play Pour", pour);
		Assert.EndsWith ("screen: Blender FruitPour Sugar Water\n", pour);
	}

	[Fact]
	public void TheBlenderBlendsOnceAllThreeAreIn ()
	{
		Type (Blender);
		Assert.DoesNotContain ("play Blend", Type ("tap Blender"));
		Type (Ingredients);
		Assert.Equal (1, (GameObject.Find ("Blender").GetComponent (typeof(Animator)) as Animator).speed);
		string blend = Type ("tap Blender");
		Assert.Contains ("play Blend", blend);
		Assert.EndsWith ("screen: Blender Blending\n", blend);
		Assert.EndsWith ("screen: Blender Blending Shake Next\n", Type ("wait 3"));
	}

	[Fact]
	public void ToppingsShowTheirScrollerAndSwitchTheFridge ()
	{
		Type (Toppings);
		Assert.EndsWith ("screen: Home Creams CreamDrop Cream Fridge Next\n", Type ("tap Creams"));
		Animator drop = GameObject.Find ("CreamDrop").GetComponent (typeof(Animator)) as Animator;
		// The drop's animator stands at speed 0 until Cream is tapped.
		Assert.Equal (0, drop.speed);
		Type ("tap Cream");
		Assert.Equal (1, drop.speed);
		Assert.EndsWith ("screen: Home Creams CreamDrop Cream FridgeOff Next\n", Type ("tap Fridge"));
	}

	[Fact]
	public void HoldingTheDrinkAfterEatDrinksIt ()
	{
		Type (Toppings);
		Assert.EndsWith ("screen: Home Drink Eat\n", Type ("tap Creams", "tap Next"));
		// Before Eat, a 12-frame hold does nothing.
		Assert.DoesNotContain ("Slurp", Type ("hold Drink 1"));
		Type ("tap Eat");
		Assert.True (AppController.isEating);
		string sip = Type ("hold Drink 1");
		Assert.StartsWith ("play Slurp\nstop Slurp\n", sip);
		Assert.EndsWith ("screen: Home Drink Eat\n", sip);
		// A longer hold removes the Drink from the screen.
		Assert.EndsWith ("screen: Home Eat\n", Type ("hold Drink 2"));
	}

	[Fact]
	public void HomeEndsTheGameMusicAndResetsTheGame ()
	{
		Type (Toppings);
		string home = Type ("tap Home");
		Assert.StartsWith ("play Click\nstop GameMusic\nlevel 1\nplay MenuMusic\n", home);
		Assert.False (GameObject.Find ("GamePlaySound"));
		Assert.Equal (-1, AppController.flavorNumber);
		Assert.False (AppController.isCuttingDone || AppController.EnableNextItem);
		Assert.Contains ("play GameMusic", Type ("tap Play"));
	}

	[Fact]
	public void TheMenuEndsGameMusicLeftOnArrival ()
	{
		Type (Flavours);
		Type ("tap Apple", "tap Next");
		// Loads the menu straight from the cutting level, skipping Home, so only the menu's own
		// first frame can stop the music.
		Application.LoadLevel (1);
		Assert.Contains ("stop GameMusic", Type ("wait 0.1"));
		Assert.False (GameObject.Find ("GamePlaySound"));
	}

	[Fact]
	public void TheMenuCameraIsNineBySixteen ()
	{
		Type (Menu);
		// 9 / 16 = 0.5625.
		Assert.Equal (0.5625f, Camera.main.aspect);
	}

	// the rules that play rests on

	[Fact]
	public void EscapeOnceOrTwiceTwoSecondsApartDoesNotQuit ()
	{
		// Contrast ExitAndEscapeTwiceQuit, where back-to-back presses quit.
		Assert.DoesNotContain ("quit", Type ("escape", "wait 2", "escape", "wait 2"));
	}

	[Fact]
	public void GameMusicNeedsTheSoundOn ()
	{
		// With Sound off from the menu, the game music never starts.
		Assert.DoesNotContain ("GameMusic", Type (Menu, "tap Sound", "tap Play"));
	}

	[Fact]
	public void StrawberryIsDoneAfterTwoCuts ()
	{
		Type (Flavours);
		Type ("tap Strawberry", "tap Next");
		Assert.EndsWith ("screen: Strawberry2 Knife Board Next\n", Type ("drag Knife Board", "drag Knife Board"));
		Assert.DoesNotContain ("play Cut", Type ("drag Knife Board"));
	}

	[Fact]
	public void AnIngredientWaitsForThePourAndReturnsWhenItMisses ()
	{
		Type (Blender);
		Vector3 place = GameObject.Find ("Sugar").transform.position;
		Type ("drag Fruit Blender");
		// Sugar dragged while the fruit still pours is ignored.
		Assert.EndsWith ("screen: Blender FruitPour Sugar Water\n", Type ("drag Sugar Blender"));
		Type ("wait 1");
		Assert.EndsWith ("screen: Blender FruitPour Sugar Water\n", Type ("drag Sugar Water"));
		// Sugar dropped on Water misses the blender and is back at its start.
		Assert.Equal (place, GameObject.Find ("Sugar").transform.position);
	}
}
