// The minigame scenes: Whack, Monte and Dunk, with the prefabs their scripts instantiate.
using System.Collections.Generic;
using UnityEngine;

public static class MinigameScenes
{
	public static void Register()
	{
		Player.RegisterScene("Whack", Whack);
		Player.RegisterScene("Monte", Monte);
		Player.RegisterScene("Dunk", Dunk);
	}

	/// <summary>
	/// Each effect clip is a one-second placeholder under the given name.
	/// </summary>
	static AudioClip Clip(string name) { return AudioClip.Placeholder(name, 1); }

	// The game's sound manager, playing its music in a loop.
	static T Sound<T>() where T : SoundManager
	{
		// The AudioSource is added before T, so it is already on the object when T is attached.
		// The music is a looping 60-second placeholder.
		GameObject go = Make.Obj("SoundManager", null);
		AudioSource a = go.AddComponent<AudioSource>();
		a.clip = AudioClip.Placeholder("music", 60);
		a.loop = true;
		return go.AddComponent<T>();
	}

	static tk2dAnimatedSprite Anim(string name, Transform parent, string sprite, bool auto = false, float x = 0, float y = 0, float z = 0)
	{
		// playAutomatically defaults to false, so callers that don't pass auto get a sprite that
		// waits to be played.
		tk2dAnimatedSprite s = Make.Add<tk2dAnimatedSprite>(name, parent, x, y, z);
		s.SetSprite(sprite);
		s.playAutomatically = auto;
		return s;
	}

	// A prefab of an animated sprite that plays once.
	static GameObject AnimPrefab(string name, string sprite)
	{
		// AnimPrefab differs from Anim in that it makes a standalone prefab that always plays
		// automatically.
		GameObject go = Player.Prefab(name);
		tk2dAnimatedSprite s = go.AddComponent<tk2dAnimatedSprite>();
		s.SetSprite(sprite);
		s.playAutomatically = true;
		return go;
	}

	static GameObject SpritePrefab(string name, string sprite)
	{
		GameObject go = Player.Prefab(name);
		go.AddComponent<tk2dSprite>().SetSprite(sprite);
		return go;
	}

	// A clock with its face, its damage looks (normal, almost, gone), gears and grave.
	static T Clock<T>(GameObject go) where T : Whack_Clock
	{
		// The animated clock_face sprite is added before T. The three damage looks, plus the gears
		// and grave prefabs, follow. Both the Whack clock and the Dunk target are built this way.
		go.AddComponent<tk2dAnimatedSprite>().SetSprite("clock_face");
		T clock = go.AddComponent<T>();
		Looks(go);
		clock.gearsPrefab = AnimPrefab("Gears", "gears");
		clock.gravePrefab = SpritePrefab("Grave", "grave");
		return clock;
	}

	static SimoneDamageState Looks(GameObject go)
	{
		// There are three look sprites, all at z -0.1. Only looks[0] (damage_none) starts active.
		SimoneDamageState d = go.AddComponent<SimoneDamageState>();
		d.looks = new GameObject[3];
		string[] names = { "damage_none", "damage_almost", "damage_gone" };
		for (int i = 0; i < 3; i++)
		{
			d.looks[i] = Make.Sprite(names[i], go.transform, names[i], 0, 0, -0.1f).gameObject;
			d.looks[i].SetActive(i == 0);
		}
		return d;
	}

	static GameObject SmokePrefab()
	{
		GameObject go = AnimPrefab("Smoke", "smoke_puff");
		go.AddComponent<Whack_SmokePuff>();
		return go;
	}

	// A hammer (or fist): its hand sprite plays the strike, then the way back.
	static WhackHammer HammerPrefab(string name, string sprite)
	{
		GameObject go = Player.Prefab(name);
		WhackHammer h = go.AddComponent<WhackHammer>();
		h.sprite = Anim("Hand", go.transform, sprite, true);
		// The way-back clip id comes from the sprite name plus "_back", so "hammer" looks up
		// "hammer_back" and "fist" looks up "fist_back".
		h.reverseAnimationID = tk2dAnimatedSprite.GetClipIdByName(sprite + "_back");
		return h;
	}

	static void Whack()
	{
		Scenes.Camera();
		Make.Add<InputManager>("InputManager", null);
		Make.Add<ACMEAccelerometer>("Accelerometer", null);
		// The controller's desiredVolume is set to 1, as in Monte.
		Make.Add<Whack_Controller>("WhackController", null).desiredVolume = 1;
		SoundManager_Whack snd = Sound<SoundManager_Whack>();
		snd.sndCoffee = Clip("coffee");
		snd.sndHit = Clip("hit");
		snd.sndDestroyClock = Clip("destroy_clock");
		// The stranger whose damage shows until the first clock pops.
		Looks(Make.Obj("Stranger", null, 0, 5.5f, 1));

		// The digit sprites sit at x -1.5, -0.7, 0.7 and 1.5, with the meridian at 2.5. All start
		// with empty sprite names.
		Whack_TimeDisplay time = Make.Add<Whack_TimeDisplay>("TimeDisplay", null, 0, 6.5f);
		time.h1 = Make.Sprite("h1", time.transform, "", -1.5f);
		time.h2 = Make.Sprite("h2", time.transform, "", -0.7f);
		time.m1 = Make.Sprite("m1", time.transform, "", 0.7f);
		time.m2 = Make.Sprite("m2", time.transform, "", 1.5f);
		time.mer = Make.Sprite("mer", time.transform, "", 2.5f);

		// One clock prefab, with a kinematic Rigidbody, is shared by all six buttons.
		Whack_Clock clock = Clock<Whack_Clock>(Player.Prefab("Clock"));
		clock.gameObject.AddComponent<Rigidbody>().isKinematic = true;
		GameObject coffee = Player.Prefab("Coffee");
		coffee.AddComponent<tk2dAnimatedSprite>().SetSprite("coffee_glass");
		GameObject splash = SpritePrefab("CoffeeSplash", "coffee_splash");
		Animation ani = splash.AddComponent<Animation>();
		// The splash gets an Animation component whose clip is named "splash", built with 0.5.
		ani.clip = new AnimationClip("splash", 0.5f);
		splash.AddComponent<Whack_CoffeeSplash>();
		GameObject drops = Player.Prefab("Droplets");
		drops.AddComponent<ParticleSystem>();
		WhackHammer hammer = HammerPrefab("Hammer", "hammer");
		tk2dAnimatedSprite smoke = SmokePrefab().GetComponent<tk2dAnimatedSprite>();

		// Three rows of two cups; each button is a mole hole with its collider.
		for (int row = 0; row < 3; row++)
			for (int col = 0; col < 2; col++)
			{
				// Numbering row * 2 + col + 1 gives Button1 to Button6. Rows sit at y 3, -0.5 and
				// -4, and columns at x -3 and 3. For example, row 2, col 1 is Button6 at (3, -4).
				WhackButton b = Make.Button<WhackButton>("Button" + (row * 2 + col + 1), null, null, col == 0 ? -3 : 3, 3 - row * 3.5f, 3, 2.5f);
				// Every hole carries the WhackButton tag.
				b.gameObject.tag = "WhackButton";
				b.gameObject.AddComponent<tk2dAnimatedSprite>().SetSprite("mole_hole");
				b.rowNum = row;
				b.clockPrefab = clock;
				b.coffeePrefab = coffee;
				b.coffeeSplashPrefab = splash;
				b.coffeeDropletsPrefab = drops;
				b.hammerPrefab = hammer;
				// Here smokePrefab is the tk2dAnimatedSprite component, while Monte and Dunk are
				// given the smoke GameObject itself.
				b.smokePrefab = smoke;
			}
	}

	static Transform Point(string name, Transform parent, float x, float y) { return Make.Obj(name, parent, x, y).transform; }

	// The curve from slot a to slot b, arching up (or down, for the way back).
	static BezierHelper Path(Transform parent, int a, int b)
	{
		// Slot n maps to x = (n - 2) * 3, so slots 1, 2 and 3 fall at -3, 0 and 3. Both ends sit
		// at y -2, and the two control points share an offset of +2 when a < b, -2 otherwise. For
		// example, path31 runs from x 3 to x -3 with its control points at y -4.
		BezierHelper h = Make.Add<BezierHelper>("path" + a + b, parent);
		float xa = (a - 2) * 3, xb = (b - 2) * 3, arc = a < b ? 2 : -2;
		h.p1 = Point("p1", h.transform, xa, -2);
		h.t1 = Point("t1", h.transform, xa, -2 + arc);
		h.t2 = Point("t2", h.transform, xb, -2 + arc);
		h.p2 = Point("p2", h.transform, xb, -2);
		return h;
	}

	static void Monte()
	{
		Scenes.Camera();
		Make.Add<InputManager>("InputManager", null);
		Make.Add<Monte_Controller>("MonteController", null).desiredVolume = 1;
		SoundManager_Monte snd = Sound<SoundManager_Monte>();
		snd.sndBuzzer = Clip("buzzer");
		snd.sndSwish = Clip("swish");
		snd.sndDestroyClock = Clip("destroy_clock");
		Make.Sprite("Stranger", null, "stranger", 0, 4, 1).gameObject.AddComponent<Monte_Stranger>();

		Monte_CupShuffler s = Make.Add<Monte_CupShuffler>("Shuffler", null);
		// The clock starts under the middle cup.
		s.clockState = Monte_CupShuffler.CUP2;
		// The prize is built with Clock<Whack_Clock>, like the Whack clock. It sits at x 0 under
		// the middle cup, at z 0.5 against the cups' z of 0.
		s.prize = Clock<Whack_Clock>(Make.Obj("Prize", s.transform, 0, -2, 0.5f));
		s.cup1 = Make.Sprite("Cup1", s.transform, "cup", -3, -2).gameObject;
		s.cup2 = Make.Sprite("Cup2", s.transform, "cup", 0, -2).gameObject;
		s.cup3 = Make.Sprite("Cup3", s.transform, "cup", 3, -2).gameObject;
		// A path is built for each of the six ordered pairs of the three slots.
		s.path12 = Path(s.transform, 1, 2);
		s.path13 = Path(s.transform, 1, 3);
		s.path21 = Path(s.transform, 2, 1);
		s.path23 = Path(s.transform, 2, 3);
		s.path31 = Path(s.transform, 3, 1);
		s.path32 = Path(s.transform, 3, 2);
		// The three hit areas match the cup positions and are each 2.5 by 3.
		s.btn1 = Make.Button("Btn1", s.transform, null, -3, -2, 2.5f, 3);
		s.btn2 = Make.Button("Btn2", s.transform, null, 0, -2, 2.5f, 3);
		s.btn3 = Make.Button("Btn3", s.transform, null, 3, -2, 2.5f, 3);
		s.startButton = Make.Button<StartButton>("StartButton", s.transform, "START", 0, 2, 4, 1.5f);
		// The fist is a hammer prefab built from "fist", with Monte_Fist added on top.
		s.fistPrefab = HammerPrefab("Fist", "fist");
		s.fistPrefab.gameObject.AddComponent<Monte_Fist>();
		s.smokePrefab = SmokePrefab();
	}

	static void Dunk()
	{
		Scenes.Camera();
		Make.Add<InputManager>("InputManager", null);
		Make.Add<ACMEAccelerometer>("Accelerometer", null);
		SoundManager_Dunk snd = Sound<SoundManager_Dunk>();
		snd.sndSplash = Clip("splash");
		// Indices 0 to 2 hold null, so throw, wall and taunt sit at indices 3, 4 and 5.
		snd.effectSounds = new List<AudioClip> { null, null, null, Clip("throw"), Clip("wall"), Clip("taunt") };

		// The steam cover over the screen, with its bubbles, and the drips that thicken it.
		Dunk_Steam cover = Make.Add<Dunk_Steam>("Steam", null, 0, 0, -5);
		cover.sprite = Make.Sprite("Cover", cover.transform, "steam_cover");
		cover.bubbles = new List<tk2dSprite>();
		for (int i = 0; i < 2; i++)
			cover.bubbles.Add(Make.Sprite("Bubble" + i, cover.transform, "steam_bubble", i * 2 - 4, 3));
		Dunk_SteamParticles drips = Make.Add<Dunk_SteamParticles>("SteamParticles", null, 0, 0, -4);
		drips.screenCover = cover;
		drips.sprites = new List<tk2dSprite>();
		for (int i = 0; i < 3; i++)
			drips.sprites.Add(Make.Sprite("Drip" + i, drips.transform, "steam_drip", i * 2 - 2, 2));
		Make.Sprite("Stranger", null, "stranger", 0, 5, 2).gameObject.AddComponent<Dunk_Stranger>().steam = cover;

		Dunk_TimeDisplay time = Make.Add<Dunk_TimeDisplay>("TimeDisplay", null, 0, 6.5f);
		string[] parts = { "h1", "h2", "colon", "m1", "m2", "mer" };
		tk2dSprite[] d = new tk2dSprite[6];
		for (int i = 0; i < 6; i++)
			d[i] = Make.Sprite(parts[i], time.transform, "", i - 2.5f);
		time.h1 = d[0]; time.h2 = d[1]; time.colon = d[2]; time.m1 = d[3]; time.m2 = d[4]; time.mer = d[5];
		time.steamPrefab = AnimPrefab("HitSteam", "hit_steam");

		// Going through Clock<Dunk_Target> gives the target the same face, damage looks, gears and
		// grave as the Whack clock.
		Dunk_Target target = Clock<Dunk_Target>(Make.Obj("Target", null, 0, 3, 1));
		target.radius = 1;
		target.timeDisplay = time;
		for (int i = 0; i < 2; i++)
		{
			// The two sparks are children of the target, at x -0.5 and 0.5. They start inactive.
			Dunk_Spark spark = Make.Add<Dunk_Spark>("Spark" + i, target.transform, i - 0.5f, 0.5f, -0.2f);
			spark.sprite = Make.Sprite("Sprite", spark.transform, "spark");
			spark.gameObject.SetActive(false);
		}

		Dunk_DeathAnimation death = Make.Add<Dunk_DeathAnimation>("DeathAnimation", null, 0, -5, 0.5f);
		death.ripple = Anim("Ripple", death.transform, "ripple");
		death.ripple.gameObject.SetActive(false);
		death.bomax = Make.Sprite("Bomax", death.transform, "bomax").gameObject;
		// The bomax sprite's TweenToggleHelper has an offset of 0.3 upward.
		death.bomax.AddComponent<TweenToggleHelper>().offset = new Vector3(0, 0.3f, 0);
		death.bubbles = new List<tk2dSprite>();
		for (int i = 0; i < 3; i++)
		{
			// Three bubbles sit at x -1, 0 and 1 and don't play automatically. Each carries a
			// MoveOverTime component.
			tk2dAnimatedSprite bubble = Anim("Bubble" + i, death.transform, "bubble", false, i - 1, 0.5f);
			bubble.gameObject.AddComponent<MoveOverTime>();
			death.bubbles.Add(bubble);
		}

		Dunk_Controller c = Make.Add<Dunk_Controller>("DunkController", null);
		c.target = target;
		c.deathAnimation = death;
		c.smokePrefab = SmokePrefab();
		// There are three target positions, plus a separate finale death position lower down, at y
		// -4.
		c.targetPositions = new List<Transform> { Point("Position1", c.transform, -2, 4), Point("Position2", c.transform, 2, 4.5f), Point("Position3", c.transform, 0, 3) };
		c.finaleDeathPosition = Point("FinalePosition", c.transform, 0, -4);

		// The ball is a 2 by 2 button at y -1.1, with no label.
		Dunk_Ball ball = Make.Button<Dunk_Ball>("Ball", null, null, 0, -1.1f, 2, 2);
		ball.sprite = Make.Sprite("Sprite", ball.transform, "ball");
		ball.gameObject.AddComponent<Dunk_AnimationManager>();
	}
}
