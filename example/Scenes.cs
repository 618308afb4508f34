// The host's part: it builds, in code, the small scenes that the scripts load and look up by name,
// with the values that the inspector would give them. There is no art: every sound, film, material
// and texture is a blank placeholder.
using System;
using System.IO;
using System.Reflection;
using System.Collections.Generic;
using UnityEngine;

public static class Scenes
{
	/// <summary>
	/// Both Images and the translation controller use this list, so texture i of each language
	/// matches key i; for example, Images("da")[2] is climb_da. The first key gets a 512 by 2048
	/// texture, and every other key gets 256 by 64.
	/// </summary>
	static readonly string[] imageKeys = { "credits", "controls", "climb", "grab", "moveLadder", "organ", "organControls" };

	public static void Register()
	{
		// Builders are stored by scene name, and Boot or a level load runs them later.
		Engine.scenes["Start"] = BuildStart;
		Engine.scenes["End"] = BuildEnd;
		for (int i = 1; i <= 6; i++)
		{
			// Declared inside the loop so each lambda captures its own name. Capturing i instead
			// would leave every lambda with the final value 7, and they would all build Level7.
			string level = "Level" + i;
			Engine.scenes[level] = () => BuildLevel(level);
		}
	}

	public static GameObject Make(string name, float x, float y, float z, GameObject parent = null)
	{
		GameObject g = new GameObject(name);
		if (parent != null) g.transform.parent = parent.transform;
		g.transform.position = new Vector3(x, y, z);
		return g;
	}

	/// <summary>
	/// The scale given is the local scale. Every box gets a renderer whose material carries the
	/// box's name, which Print and Format then show.
	/// </summary>
	public static GameObject Box(string name, float x, float y, float z, float sx, float sy, float sz, GameObject parent = null)
	{
		GameObject g = Make(name, x, y, z, parent);
		g.transform.localScale = new Vector3(sx, sy, sz);
		g.AddComponent<Renderer>().material = new Material { name = name };
		return g;
	}

	/// <summary>
	/// The length decides how long an AudioSource playing this clip reports isPlaying, unless the
	/// source loops.
	/// </summary>
	static AudioClip Clip(string name, float length) { return new AudioClip { name = name, length = length }; }

	/// <summary>
	/// Returns a material whose main texture is a film of the given length in seconds; after Play,
	/// the film counts as playing for that long.
	/// </summary>
	static Material Film(string name, float length)
	{
		return new Material { name = name, mainTexture = new MovieTexture { name = name, duration = length } };
	}

	/// <summary>
	/// Reads Languages/&lt;lang&gt;.txt next to the program. A missing file throws, and the scene
	/// is not built.
	/// </summary>
	static TextAsset Text(string lang)
	{
		return new TextAsset(lang, File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "Languages", lang + ".txt")));
	}

	static Texture[] Images(string lang)
	{
		Texture[] images = new Texture[imageKeys.Length];
		for (int i = 0; i < images.Length; i++)
			images[i] = new Texture { name = imageKeys[i] + "_" + lang, width = i == 0 ? 512 : 256, height = i == 0 ? 2048 : 64 };
		return images;
	}

	/// <summary>Every inspector field that the scene leaves empty gets a blank placeholder named
	/// after it: sources on a child object, clips of one second, materials, textures.</summary>
	static void Placeholders()
	{
		// Walks a copy of the object list, so objects made while it runs are not visited. Only
		// null public instance fields of behaviours are filled, so anything a builder sets first
		// is kept, and a builder must call this last.
		foreach (GameObject g in Engine.objects.ToArray())
			foreach (Component c in g.GetComponents(typeof(MonoBehaviour)))
				foreach (FieldInfo f in c.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public))
				{
					// A null slot in an array field gets a blank named after the field and its
					// index; for example, slot 1 of sounds becomes sounds1. A null array falls to
					// the else branch, where Blank has no case for array types and returns null,
					// so the array stays null.
					if (f.FieldType.IsArray && f.GetValue(c) is Array items)
					{
						for (int i = 0; i < items.Length; i++)
							if (items.GetValue(i) == null) items.SetValue(Blank(f.FieldType.GetElementType(), f.Name + i, g), i);
					}
					else if (f.GetValue(c) == null) f.SetValue(c, Blank(f.FieldType, f.Name, g));
				}
	}

	static object Blank(Type type, string name, GameObject owner)
	{
		// A blank source gets its own child of the owner, named after the field and placed at the
		// origin. Any type not listed here gets null, so such fields stay empty.
		if (type == typeof(AudioSource)) return Make(name, 0, 0, 0, owner).AddComponent<AudioSource>();
		if (type == typeof(AudioClip)) return Clip(name, 1f);
		if (type == typeof(Material)) return new Material { name = name };
		if (type == typeof(MovieTexture)) return new MovieTexture { name = name };
		if (type == typeof(Texture)) return new Texture { name = name };
		return null;
	}

	static void BuildStart()
	{
		Make("Main Camera", -30, 6, 0).AddComponent<Camera>();

		// The film is made before SwitchLevel so that it starts before the Manager hides it.
		GameObject film = Box("IntroMovie", 0, 0, 0, 1, 1, 1);
		film.transform.renderer.material = Film("IntroFilm", 10f);
		film.AddComponent<AudioSource>().clip = Clip("IntroFilmSound", 10f);
		MovieControl movie = film.AddComponent<MovieControl>();

		GameObject switchLevel = Make("SwitchLevel", 0, 0, 0);
		// The Manager's inGameMovie field refers to the film's MovieControl.
		switchLevel.AddComponent<Manager>().inGameMovie = movie;
		TranslationController translation = switchLevel.AddComponent<TranslationController>();
		translation.warnOnlyOnce = true;
		// Index 0 is en and index 1 is da in every array here: texts, imagesLanguage0 and
		// imagesLanguage1, flags and flagsHover.
		translation.languages = new string[] { "en", "da" };
		translation.textTranslations = new TextAsset[] { Text("en"), Text("da") };
		translation.imageKeys = imageKeys;
		translation.imagesLanguage0 = Images("en");
		translation.imagesLanguage1 = Images("da");
		translation.flags = new Texture[] { new Texture { name = "flag_en" }, new Texture { name = "flag_da" } };
		translation.flagsHover = new Texture[] { new Texture { name = "flag_en_hover" }, new Texture { name = "flag_da_hover" } };
		AudioMouseEvents audioEvents = switchLevel.AddComponent<AudioMouseEvents>();
		audioEvents.cursorVol = 0.5f;
		audioEvents.videoVol = 1f;
		audioEvents.videoClip = Clip("IntroMusic", 60f);
		switchLevel.AddComponent<AudioSource>();
		Placeholders();
	}

	static void BuildEnd()
	{
		GameObject film = Box("EndMovie", 0, 0, 0, 1, 1, 1);
		film.transform.renderer.material = Film("EndFilm", 8f);
		film.AddComponent<AudioSource>().clip = Clip("EndFilmSound", 8f);
		// The end film and its sound both last eight seconds; the controller is handed a separate
		// four-second film.
		film.AddComponent<EndGameMovieController>().loopMovie = Film("LoopFilm", 4f);
		creditsMusic music = Make("CreditsMusic", 0, 0, 0).AddComponent<creditsMusic>();
		music.musicClip = Clip("CreditsSong", 30f);
		Placeholders();
	}

	/// <summary>
	/// One layout for every level, along z (right is -z): a wall at -40, the heroine at -50, the
	/// picture wall at -55, pictures on the ground at -70 and -80, a ladder at -90 up to the floor
	/// at 10 with a picture at -100 and a hole at -110, the organ at -115 and the elevator at -129.76,
	/// where ElevatorController's fixed gate positions put it.
	/// </summary>
	static void BuildLevel(string level)
	{
		// The camera starts at z -90, level with the ladder.
		Make("Main Camera", -30, 6, -90).AddComponent<Camera>();

		GameObject floors = Make("Floors", 0, 0, 0);
		floors.AddComponent<FloorList>();
		// The ground's top is at y 0 and the upper floor's top at y 10. Both are 200 long around z
		// -90, so they span z 10 to -190.
		Box("Ground", 0, -0.5f, -90, 1, 1, 200, floors);
		Box("UpperFloor", 0, 9.5f, -90, 1, 1, 200, floors);

		GameObject walls = Make("iWalls", 0, 0, 0);
		walls.AddComponent<WallList>();
		// Spans z -39 to -41 and y 0 to 10.
		Box("WallLeft", 0, 5, -40, 1, 10, 2, walls);

		GameObject holes = Make("iHole", 0, 0, 0);
		holes.AddComponent<HoleList>();
		// Spans y 9 to 12, crossing the upper floor, and z -108 to -112.
		Box("Hole", 0, 10.5f, -110, 1, 3, 4, holes);

		GameObject stares = Make("Stares", 0, 0, 0);
		stares.AddComponent<StareList>();
		// The ladder spans y 2 to 14, reaching past the upper floor's top at 10. Its rail is
		// placed at y 0, level with the ground's top.
		GameObject ladder = Box("Ladder", 0, 8, -90, 2, 12, 2, stares);
		Box("Rail", 0, 0, -90, 1, 1f / 12, 5, ladder);

		GameObject ground = Make("GroundPictures", 0, 0, 0);
		ground.AddComponent<GrounPictureList>();
		// Pictures 2 and 4 lie one unit above the ground, and picture 3 one unit above the upper
		// floor. Picture 1 starts in its frame, so all four pictures are accounted for.
		GroundPicture(ground, 2, 1, -70);
		GroundPicture(ground, 4, 1, -80);
		GroundPicture(ground, 3, 11, -100);

		GameObject frames = Box("PictureFrameList", 3, 2, -55, 1, 4, 6);
		MainPictureController pictures = frames.AddComponent<MainPictureController>();
		pictures.PictureCorrectOrder = new List<int> { 3, 1, 4, 2 };
		// Each row holds height then width. For example, Frame2 gets height 3 and width 2 and is
		// the only portrait frame.
		float[,] sizes = { { 2, 3 }, { 3, 2 }, { 2, 2 }, { 1.5f, 3 } };
		for (int i = 1; i <= 4; i++)
		{
			// Frame i sits at z -53 - i, so the four frames run from -54 to -57, one unit apart.
			GameObject frame = Box("Frame" + i, 3, 2, -53 - i, 1, 0.25f, 0.15f, frames);
			PicureFrameController controller = frame.AddComponent<PicureFrameController>();
			controller.number = i;
			controller.havePicture = i == 1;
			controller.portrait = i == 2;
			controller.pictureTexture = new Material { name = "picture" + i };
			controller.height = sizes[i - 1, 0];
			controller.width = sizes[i - 1, 1];
			Box("Indicator" + i, 3, 3, -53 - i, 1, 1, 1, frame).AddComponent<CollectIndicator>();
		}

		// The viewer waits below the level at y -1000. Its clue and number phantoms sit two units
		// lower, and the left and right phantoms sit three units to either side along z.
		GameObject viewer = Make("PictureShowPlane", 3, -1000, -55);
		viewer.AddComponent<PictureFramePosition>();
		GameObject plane = Box("PictureFrame", 3, -1000, -55, 1, 1, 1, viewer);
		plane.AddComponent<PictureFrameActions>();
		plane.AddComponent<PlaneResize>();
		Make("CluePhantom", 3, -1002, -55, viewer);
		Make("NumberPhantom", 3, -1002, -57, viewer);
		Make("LeftPhantom", 3, -1000, -52, viewer);
		Make("RightPhantom", 3, -1000, -58, viewer);
		GameObject clue = Box("Clue", 0, 0, 0, 1, 1, 1);
		clue.AddComponent<CluePosition>();
		clue.AddComponent<LanguageCorrectTexture>();
		clue.AddComponent<PlaneShape>();
		GameObject number = Box("Number", 0, 0, 0, 1, 1, 1);
		number.AddComponent<NumberPosition>();
		number.AddComponent<ShapeEffect>();
		Box("LeftArrow", 0, 0, 0, 1, 1, 1).AddComponent<LeftPosition>();
		Box("RightArrow", 0, 0, 0, 1, 1, 1).AddComponent<RightPosition>();

		// The trigger stands at the organ's z of -115, with the small organ one unit behind it in
		// x.
		Box("OrganTrigger", 0, 2, -115, 1, 4, 4).AddComponent<OrganInGamePosition>();
		Box("MiniOrgan", 1, 2, -115, 1, 2, 2);

		// The lock waits below the level until ActivateOrgan brings it in front of the camera.
		GameObject organ = Make("MainOrganPosition", 0, -1000, 0);
		organ.AddComponent<MainOrganPosition>();
		Make("MusicMain", 0, -1000, 0, organ).AddComponent<DrumPosition>();
		GameObject drums = Make("CodeLockMain", 0, -1000, 0, organ);
		DrumDataCheck check = drums.AddComponent<DrumDataCheck>();
		// Combination 0 is the code that LockRandomData writes; 1 and 2 are other combinations.
		check.InputResults = new List<int> { 1, 1, 1, 1, 2, 2, 2, 2, 9, 9, 9, 9 };
		drums.AddComponent<LockRandomData>();
		drums.AddComponent<LockControl>();
		// Row i goes to Drum i+1, so Drum1 has a 1 at index 1 and Drum3 a -1 at index 3. Each row
		// is copied into a new list, so no two drums share one.
		int[][] couplings = { new[] { 0, 1, 0, 0 }, new[] { 0, 0, 0, 0 }, new[] { 0, 0, 0, -1 }, new[] { 0, 0, 0, 0 } };
		for (int i = 0; i < 4; i++)
			Box("Drum" + (i + 1), 0, -1000, 0, 1, 1, 1, drums).AddComponent<SingleRotatingPartData>().ParalellLocks = new List<int>(couplings[i]);
		Box("PictreButtonShowPlane", 0, -1000, 9, 1, 1, 1, organ);
		Box("DrumCheckPlane", 0, -1000, -3, 1, 1, 1, organ);
		Box("DrumExitPlane", 0, -1000, -5.5f, 1, 1, 1, organ);
		Box("Cursor", -1, -1000, 9, 1, 1, 1, organ).AddComponent<CursorController>();
		GameObject pipes = Make("PipeController", 0, -1000, 0, organ);
		pipes.AddComponent<PipeController>();
		Box("Pipe1", 1, -998, 2, 0.5f, 3, 0.5f, pipes).AddComponent<SinglePipeController>();
		Box("Pipe2", 1, -998, -1, 0.5f, 3, 0.5f, pipes).AddComponent<SinglePipeController>();

		GameObject result = Box("ResultPlane", 0, -1000, 0, 1, 1, 1);
		// The result plane starts with its renderer off, so it is not seen.
		result.transform.renderer.enabled = false;
		result.AddComponent<PictureController>();
		result.AddComponent<ResultTexture>();
		// Only Level5 gets the ZE object, together with its picture material.
		if (level == "Level5") Make("ZE", 0, -1000, 0).AddComponent<ZE>().m1 = new Material { name = "ZEPicture" };

		// Centred between ElevatorController's fixed open positions, so both gates travel alike.
		GameObject elevator = Make("Elevator", 3, 1, -129.7638f);
		elevator.AddComponent<ElevatorController>();
		// Each gate is 4.6985 from the elevator's centre: -129.7638 - 4.6985 = -134.4623, and
		// -129.7638 + 4.6985 = -125.0653.
		Box("LeftGate", 3, 1, -134.4623f, 0.2f, 4, 4, elevator);
		Box("RightGate", 3, 1, -125.0653f, 0.2f, 4, 4, elevator);
		// The top marker is 20 units above the elevator, and the exit is 5 units closer to the
		// camera in x.
		Make("ElevatorTop", 3, 21, -129.7638f, elevator);
		Make("ElevatorExit", -2, 1, -129.7638f, elevator);

		GameObject gear = Make("Gear", 6, 12, -129.7638f);
		GearAnimationHandler gearHandler = gear.AddComponent<GearAnimationHandler>();
		gearHandler.RunRE = 60;
		GameObject wheel = Box("GearWheel", 6, 12, -129.7638f, 2, 2, 0.5f, gear);
		// The engine auto-plays an Animation's own clip when it first reaches it, so this
		// four-second clip starts on the first frame.
		wheel.AddComponent<Animation>().clip = new AnimationClip { name = "GearClip", length = 4f };
		AnimationAudioControllerMul gearSounds = wheel.AddComponent<AnimationAudioControllerMul>();
		gearSounds.audioSource = wheel.AddComponent<AudioSource>();
		gearSounds.sounds = new AudioClip[] { Clip("gearClick0", 0.3f), Clip("gearClick1", 0.3f) };
		gearSounds.frameToPlay = new float[] { 10, 40 };
		gearSounds.frameRate = 30;
		gearSounds.minPitch = 0.9f;
		gearSounds.maxPitch = 1.1f;

		LockSoundHandler lockSounds = Make("ConstantSound", 0, 0, -115).AddComponent<LockSoundHandler>();
		lockSounds.organVol = 0.8f;
		lockSounds.appegioMinVol = 0.1f;
		lockSounds.appegioMaxVol = 0.5f;
		lockSounds.bitCrushMinVol = 0.1f;
		lockSounds.bitCrushMaxVol = 0.4f;
		lockSounds.bitCrushPitch = 1f;
		lockSounds.organAmb = Clip("organAmb", 20f);
		levelMusic music = Make("LevelMusic", 0, 0, 0).AddComponent<levelMusic>();
		music.vol = 0.6f;
		music.clips = new AudioClip[] { Clip("levelSong0", 20f), Clip("levelSong1", 20f) };
		windRandom wind = Make("Wind", 0, 0, 0).AddComponent<windRandom>();
		wind.vol = 0.3f;
		wind.randomness = 200;
		RandomDelayController randomSounds = Make("RandomSounds", 0, 0, 0).AddComponent<RandomDelayController>();
		randomSounds.clipNumber = 4;
		randomSounds.maxPanning = 180;
		// Every level gets the Cheat object.
		Make("Cheat", 0, 0, 0).AddComponent<Cheat>();

		// Only Level1 gets the tutorial. It has six hints, each keyed to one of the image keys,
		// stacked at x 384 with y values 40, 120, 200 and so on up to 440.
		if (level == "Level1")
		{
			Make("TutorialController", 0, 0, 0).AddComponent<FadeController>();
			string[,] hints = { { "MainControls", "controls" }, { "ClimbControl", "climb" }, { "GrabStairsControl", "grab" },
				{ "MoveStairsControl", "moveLadder" }, { "ActivateOrganControl", "organ" }, { "OrganControl", "organControls" } };
			for (int i = 0; i < hints.GetLength(0); i++)
			{
				FadeInOut hint = Make(hints[i, 0], 0, 0, 0).AddComponent<FadeInOut>();
				hint.keyName = hints[i, 1];
				hint.position = new int[] { 384, 40 + 80 * i };
			}
		}

		// The heroine is built before Placeholders runs, so the empty fields of her behaviours are
		// filled too.
		BuildLady();
		Placeholders();
	}

	static void GroundPicture(GameObject list, int number, float y, float z)
	{
		// The spot carries the number, and the picture and its glow are its children at the same
		// place.
		GameObject spot = Box("GroundPicture" + number, 0, y, z, 1, 1, 1, list);
		spot.AddComponent<GroundPictureNumber>().number = number;
		Box("Picture" + number, 0, y, z, 1, 1, 1, spot).AddComponent<PickupSpin>();
		Box("Glow" + number, 0, y, z, 1, 1, 1, spot).AddComponent<Glow>();
	}

	/// <summary>The heroine, two units tall; her clips are frame ranges of one clip at 30 frames a
	/// second, in AnimationController's order, on her own Animation and her body's, which play in step.</summary>
	static void BuildLady()
	{
		GameObject lady = Make("Lady", 0, 1.5f, -50);
		lady.transform.localScale = new Vector3(1, 2, 1);
		lady.AddComponent<SimpleMove>();
		AnimationController clips = lady.AddComponent<AnimationController>();
		// Clip i runs from ends[i-1] (0 for the first clip) to ends[i]. For example, IdleR, the
		// third clip, runs frames 40 to 70, which is one second at 30 frames a second. The last
		// end, 510, is 17 seconds, matching the length of LadyClip.
		int[] ends = { 20, 40, 70, 100, 110, 120, 135, 150, 170, 190, 210, 230, 245, 260, 270, 280, 295, 310, 340, 370, 390, 430, 460, 490, 510 };
		string[] fields = { "RunR", "RunL", "IdleR", "IdleL", "WallLeft", "WallRight", "TurnLeft", "TurnRight", "MoveUp", "MoveDown",
			"MoveSLeft", "MoveSRight", "ReleaseSL", "ReleaseSR", "HitWallRight", "HitWallLeft", "GetOffStaresRight", "GetOffStaresLeft",
			"StaresIdle", "TurnBack90", "WalkBack", "TurnBack180", "IdleElevator", "GrabIdle", "GoBack" };
		for (int i = 0; i < fields.Length; i++)
		{
			// Fields are found by name, fields[i] plus S or E, so each must be a public int field
			// of AnimationController. If one is missing, GetField returns null and the SetValue
			// call throws.
			typeof(AnimationController).GetField(fields[i] + "S").SetValue(clips, i == 0 ? 0 : ends[i - 1]);
			typeof(AnimationController).GetField(fields[i] + "E").SetValue(clips, ends[i]);
		}
		lady.AddComponent<MainCharacterSounds>();
		lady.AddComponent<MainCharacterAnimations>();
		lady.AddComponent<CollectPictures>();
		AnimationClip ladyClip = new AnimationClip { name = "LadyClip", length = 17f };
		lady.AddComponent<Animation>().clip = ladyClip;
		// The body gets the same clip object, so both Animations auto-play it on the same first
		// frame and advance in step.
		Make("LadyBody", 0, 1.5f, -50, lady).AddComponent<Animation>().clip = ladyClip;
		GameObject lamps = Make("Lamps", 0, 2, -50, lady);
		Make("LampHolder", 0, 2, -50, lamps);
		// The two lamps sit 0.3 units to either side of her along z, half a unit above the lamp
		// holder.
		Make("LampLeft", 0, 2.5f, -49.7f, lamps).AddComponent<Light>();
		Make("LampRight", 0, 2.5f, -50.3f, lamps).AddComponent<Light>();
	}
}
