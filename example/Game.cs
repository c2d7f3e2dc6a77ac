// The engine's part, which Unity does for a real build: it builds each level's objects in code (the
// scenes are not written as files), runs the frames and turns typed lines into touches.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;

public static class Game {

	static readonly string[] Fruits = { "Pineapple", "Strawberry", "Apple", "Orange" };
	/// <summary>
	/// Art adds 2 before placing, so pieces sit at x = 2, 4, 6 and on; 1x1 boxes centred 2 apart
	/// never touch. It is never reset.
	/// </summary>
	static float free;	// x of the next piece of art: none overlaps another

	public static void Main ()
	{
		Start ();
		string line;
		// Stops when Application.Quit sets the quit flag, when input ends, or on a line reading
		// quit.
		while (!Engine.quit && (line = Console.ReadLine ()) != null && line.Trim () != "quit")
			Command (line);
	}

	public static void Start ()
	{
		// The array index is the level number, which Next(3) and the Play button's 2 refer to.
		Engine.levels = new Action[] { Loading, Menu, Flavours, Cutting, Blender, Toppings };
		Application.LoadLevel (0);
		Screen ();
	}

	// one frame = 0.1 s
	public static void Command (string line)
	{
		// An unknown or blank line only prints the screen; a command missing its argument throws
		// IndexOutOfRangeException.
		string[] words = line.Split (' ', StringSplitOptions.RemoveEmptyEntries);
		switch (words.FirstOrDefault ()) {
		case "tap":
			Touch (At (words[1]), TouchPhase.Began, TouchPhase.Ended);
			break;
		case "drag":
			Touch (At (words[1]), TouchPhase.Began);
			// This position is looked up after the Began frame has run; Moved and Ended then take
			// two more frames.
			Touch (At (words[2]), TouchPhase.Moved, TouchPhase.Ended);
			break;
		case "hold":
			Vector2 at = At (words[1]);
			Touch (at, TouchPhase.Began);
			// For hold X 1, Frames gives 10, so Began, ten Stationary and Ended make 12 frames.
			for (int i = Frames (words[2]); i > 0; i--)
				Touch (at, TouchPhase.Stationary);
			Touch (at, TouchPhase.Ended);
			break;
		case "wait":
			for (int i = Frames (words[1]); i > 0; i--)
				Engine.Frame ();
			break;
		case "escape":
			// Frame clears the key as it ends, so the press lasts one frame.
			Engine.key = KeyCode.Escape;
			Engine.Frame ();
			break;
		}
		Screen ();
	}

	// the visible objects, with the sprite's name where it has one
	static void Screen ()
	{
		// Objects come in creation order; Art sprites have no name, so they print as the object
		// name alone.
		Console.WriteLine ("screen: " + string.Join (" ", Engine.objects.Where (o => o.activeInHierarchy && o.renderer).Select (o => {
			Sprite sprite = ((SpriteRenderer)o.renderer).sprite;
			return sprite.name == null ? o.name : o.name + "[" + sprite.name + "]";
		})));
	}

	static int Frames (string seconds)
	{
		// Invariant parsing ignores the locale, and rounding makes 6.9 / 0.1 exactly 69 frames
		// despite float error.
		return (int)Math.Round (float.Parse (seconds, CultureInfo.InvariantCulture) / Time.deltaTime);
	}

	// a name that is not on the screen is touched where nothing is
	static Vector2 At (string name)
	{
		// Find skips inactive objects; (-1, -1) is 3 from the nearest art at (2, 0), outside every
		// 1x1 box.
		GameObject o = GameObject.Find (name);
		return o ? new Vector2 (o.transform.position.x, o.transform.position.y) : new Vector2 (-1, -1);
	}

	static void Touch (Vector2 position, params TouchPhase[] phases)
	{
		foreach (TouchPhase phase in phases) {
			Engine.touch = new Touch { position = position, phase = phase };
			Engine.Frame ();
		}
	}

	static T Add<T> (GameObject o) where T : Component
	{
		return o.AddComponent (typeof(T)) as T;
	}

	static GameObject Obj (string name, GameObject parent = null)
	{
		GameObject o = new GameObject (name);
		if (parent)
			o.transform.parent = parent.transform;
		return o;
	}

	// a piece of art: blank placeholder sprite, 1x1 collider and renderer at its own position
	static GameObject Art (string name, GameObject parent = null)
	{
		GameObject o = Obj (name, parent);
		o.transform.position = new Vector3 (free += 2, 0, 0);
		Add<SpriteRenderer> (o).sprite = new Sprite ();
		// The collider is what Physics2D.OverlapPoint finds at a touch position.
		Add<Collider2D> (o);
		return o;
	}

	static GameObject Hidden (GameObject o)
	{
		// Inactive objects and their children drop out of Find, the screen and the frame loop, so
		// their scripts wait to Awake until shown.
		o.SetActive (false);
		return o;
	}

	static AudioClip Clip (string name)
	{
		return new AudioClip { name = name };
	}

	static void Sound (GameObject o, string clip)
	{
		Add<AudioSource> (o).clip = Clip (clip);
	}

	static void Animate (GameObject o, string clip, params (float, string)[] events)
	{
		Sound (o, clip);
		// Each event pairs a clip time in seconds with a method the Animator calls on this
		// object's scripts.
		Add<Animator> (o).clip.AddRange (events);
	}

	static GameObject Camera ()
	{
		GameObject camera = Obj ("Camera");
		Add<Camera> (camera);
		return camera;
	}

	static BtnNext Next (int lvlNum, GameObject parent = null)
	{
		// Starts hidden; lvlNum is an index into the levels array.
		BtnNext next = Add<BtnNext> (Hidden (Art ("Next", parent)));
		next.lvlNum = lvlNum;
		return next;
	}

	static void Loading ()
	{
		// Set before the first frame, whose Awake copies it into the shared click source and keeps
		// this object across loads.
		Add<AppController> (Obj ("AppController")).SoundClip = Clip ("Click");
		Add<MobileExit> (Obj ("MobileExit"));
		Add<global::Loading> (Art ("Loading"));
		Camera ();
	}

	static void Menu ()
	{
		Add<bgMultiRes> (Camera ());
		Add<MainMenuSound> (Obj ("MainMenuSound")).SoundClip = Clip ("MenuMusic");
		Add<StopGamePlay> (Obj ("StopGamePlay"));
		string[] buttons = { "Play", "Sound", "Music", "Rate", "MoreGames" };
		for (int i = 0; i < buttons.Length; i++) {
			MainMenu button = Add<MainMenu> (Art (buttons[i]));
			button.btnType = i;
			// Only Play, btnType 0, names a level: 2, the Flavours builder.
			button.lvlNumber = i == 0 ? 2 : 0;
			if (i == 1 || i == 2)
				button.changeSprite = new Sprite { name = buttons[i] + "Off" };
		}
		Add<Exit> (Art ("Exit")).btnType = 1;
	}

	static void Flavours ()
	{
		Camera ();
		Add<GamePlaySound> (Obj ("GamePlaySound")).SoundClip = Clip ("GameMusic");
		// One hidden Next button is shared by all four fruit buttons.
		GameObject next = Next (3).gameObject;
		for (int i = 0; i < Fruits.Length; i++) {
			FlavorBtn fruit = Add<FlavorBtn> (Art (Fruits[i]));
			fruit.btnType = i;
			fruit.btnNext = next;
		}
	}

	static void Cutting ()
	{
		Camera ();
		ShowChosenFruit fruits = Add<ShowChosenFruit> (Obj ("Fruits"));
		fruits.flavors = new GameObject[Fruits.Length];
		GameObject[][] pieces = new GameObject[Fruits.Length][];
		for (int i = 0; i < Fruits.Length; i++) {
			fruits.flavors[i] = Obj (Fruits[i] + "Fruit", fruits.gameObject);
			// Strawberry gets three pieces, the others four, with only piece 0 visible at first.
			pieces[i] = new GameObject[i == 1 ? 3 : 4];
			for (int j = 0; j < pieces[i].Length; j++) {
				pieces[i][j] = Art (Fruits[i] + j, fruits.flavors[i]);
				pieces[i][j].SetActive (j == 0);
			}
		}
		KnifeCutting knife = Add<KnifeCutting> (Art ("Knife"));
		Sound (knife.gameObject, "Cut");
		// The arrays follow the index order of Fruits.
		knife.PineApplePieces = pieces[0];
		knife.StawberryPieces = pieces[1];
		knife.ApplePieces = pieces[2];
		knife.OrangePieces = pieces[3];
		knife.ObjectToCollide = Art ("Board");
		knife.btnNext = Next (4).gameObject;
	}

	static void Blender ()
	{
		Camera ();
		BlenderBtn blender = Add<BlenderBtn> (Art ("Blender"));
		Add<Animator> (blender.gameObject);
		blender.fruits = Ingredient ("Fruit", blender.gameObject);
		blender.Sugar = Ingredient ("Sugar", blender.gameObject);
		blender.Water = Ingredient ("Water", blender.gameObject);
		Anim blending = Add<Anim> (Hidden (Art ("Blending")));
		// Events fall at 0, 2 and 3 seconds; the tests wait 3 seconds to see Shake and Next.
		Animate (blending.gameObject, "Blend", (0, "Play"), (2, "FlavorPouringStart"), (3, "Stop"), (3, "NextButton"));
		blender.BlenderAnim = blending.gameObject;
		blending.flavor = Hidden (Art ("Shake"));
		blending.btnNext = Next (5).gameObject;
	}

	// the ingredient to drag onto the blender, and its pour, which is returned
	static GameObject Ingredient (string name, GameObject blender)
	{
		DragToPlayAnim ingredient = Add<DragToPlayAnim> (Art (name));
		ingredient.ObjectToCollide = blender;
		ingredient.AnimObj = Hidden (Art (name + "Pour"));
		Add<Anim> (ingredient.AnimObj);
		// The pour ends at 1 s; the wait 1 between ingredients in the test scripts covers it.
		Animate (ingredient.AnimObj, "Pour", (0, "Play"), (1, "Stop"), (1, "BlenderAnimsEnd"));
		return ingredient.AnimObj;
	}

	static void Toppings ()
	{
		Camera ();
		Add<BackToMain> (Art ("Home")).btnType = 1;
		GameObject toppings = Obj ("Toppings");
		Btns creams = Add<Btns> (Art ("Creams", toppings));
		// Hiding the scroller keeps CreamDrop and Cream, its descendants, off the screen too.
		creams.respectiveScroller = Hidden (Obj ("CreamScroller", toppings));
		GameObject drop = Art ("CreamDrop", creams.respectiveScroller);
		Add<Animator> (drop);
		Add<TouchItems> (Art ("Cream", drop));
		playCounter fridge = Add<playCounter> (Art ("Fridge", toppings));
		fridge.fridgeOff = Hidden (Art ("FridgeOff", toppings));
		GameObject eating = Hidden (Obj ("Eating"));
		Eating drink = Add<Eating> (Art ("Drink", eating));
		drink.btnType = 0;
		Animate (drink.gameObject, "Slurp", (3, "OnAnimEnd"));
		Add<EndButtons> (Art ("Eat", eating)).btnType = 1;
		BtnNext next = Next (0, toppings);
		// Given both containers; in the tests a tap on it swaps the toppings for Drink and Eat.
		next.btnType = 1;
		next.topping = toppings;
		next.eating = eating;
		creams.btnNext = next.gameObject;
	}
}
