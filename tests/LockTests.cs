/*
 * Drives the organ's code lock: reaching it, moving the cursor over slots 0 to 6, and turning the
 * four drums with their couplings. It also checks right and wrong codes, the level 5 picture, the
 * run through all six levels to the end scene, and the elevator ride. Slot 0 opens the picture
 * viewer, slots 1 to 4 are the drums, space on slot 5 checks the code and space on slot 6 leaves.
 * Helpers read the cursor's private slot by reflection and give every key press 30 frames to
 * finish.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class LockTests : GameTest
{
	static LockSoundHandler LockSounds { get { return Get<LockSoundHandler>("ConstantSound"); } }
	static CursorController Cursor { get { return Get<CursorController>("Cursor"); } }
	/// <summary>
	/// Reads the private field by reflection; it must hold an int, or the cast throws.
	/// </summary>
	static int Slot { get { return (int)Field(Cursor, "currentPosition"); } }
	static int State(int drum) { return Get<SingleRotatingPartData>("Drum" + drum).DrumLogicalState; }

	/// <summary>Loads the level by the cheat, walks to the organ and opens the lock.</summary>
	void OpenLock(string level = "1")
	{
		EnterLevel1();
		// Other levels are reached by typing the level cheat, then giving it 40 frames.
		if (level != "1") Play("type level" + level + "\nwait 40");
		Play("right 1300\nwait 5\nspace 1\nwait 40");
		Assert.Equal(SimpleMove.MoveStates.checkPuzzle, LadyState);
	}

	/// <summary>
	/// Thirty frames cover a whole drum turn: five frames into a turn the drum is still in motion,
	/// and thirty frames in it has stopped.
	/// </summary>
	void Press(string key) { Play(key + " 1\nwait 30"); }

	/// <summary>
	/// The target must lie in 0 to 6, since the cursor stays put past either end and any other
	/// target would loop forever.
	/// </summary>
	void MoveTo(int slot)
	{
		while (Slot < slot) Press("right");
		while (Slot > slot) Press("left");
	}

	/// <summary>Turns the drums to the code from left to right; the example couples drums only to
	/// later ones, so each is set after those before it.</summary>
	void Enter(List<int> code)
	{
		for (int drum = 1; drum <= 4; drum++)
		{
			MoveTo(drum);
			// States run 1 to 9 and up steps forward with wrap, so this counts the up presses.
			// From 2 to 1 it is (1 - 2 + 9) % 9 = 8 presses; from 9 to 1 it is one press.
			for (int turns = (code[drum - 1] - State(drum) + 9) % 9; turns > 0; turns--) Press("up");
		}
		MoveTo(5);
	}

	static List<int> Code { get { return Get<DrumDataCheck>("CodeLockMain").Results[0]; } }

	[Fact]
	public void TheLockOpensInFrontOfTheCameraAndTheCursorTurnsTheDrumsAndTheirCouplings()
	{
		OpenLock();
		Assert.Equal(new Vector3(0, -15, -83).ToString(), GameObject.Find("MainOrganPosition").transform.position.ToString());
		// Gives the seven z places of slots 0 to 6, compared at one decimal as text; slot 1's
		// -76.3 is where the cursor lands below.
		Assert.Equal(new List<float> { -74, -76.3f, -78.7f, -81.1f, -83.5f, -86, -88.5f }.ConvertAll(z => z.ToString("F1")),
			Get<DrumPosition>("MusicMain").ObjectPosition.ConvertAll(z => z.ToString("F1")));
		Assert.Equal(0, Slot);
		Press("left");
		Assert.Equal(0, Slot);
		Assert.True(LockSounds.wrongDirSource.isPlaying);

		Press("right");
		Assert.Equal(1, Slot);
		Assert.Equal(-76.3f, GameObject.Find("Cursor").transform.position.z, 3);
		Assert.True(LockSounds.wheelShiftAudioSource.isPlaying);
		float pipe = GameObject.Find("Pipe1").transform.position.y;
		Play("up 1\nwait 5");
		Assert.True((bool)Field(Cursor, "RotatingPartInMotion"));
		Assert.True(LockSounds.wheelTurnAudioSource.isPlaying);
		Play("wait 25");
		Assert.False((bool)Field(Cursor, "RotatingPartInMotion"));
		// One up on drum 1 also stepped drum 2. Each step is 40 degrees, 360 over nine states, so
		// state 2 shows 40 and state 9 later shows (9 - 1) × 40 = 320.
		Assert.Equal(new[] { 2, 2, 1, 1 }, new[] { State(1), State(2), State(3), State(4) });
		Assert.Equal(40f, GameObject.Find("Drum1").transform.rotation.eulerAngles.z, 2);
		Assert.NotEqual(pipe, GameObject.Find("Pipe1").transform.position.y);

		// Down is coupled the same way and takes both drums from 2 through 1 to 9.
		Press("down");
		Press("down");
		Assert.Equal(new[] { 9, 9, 1, 1 }, new[] { State(1), State(2), State(3), State(4) });
		Assert.Equal(320f, GameObject.Find("Drum2").transform.rotation.eulerAngles.z, 2);
		Press("up");
		Assert.Equal(0f, GameObject.Find("Drum1").transform.rotation.eulerAngles.z, 2);
		Assert.False((bool)Field(Cursor, "RotatingPartInMotion"));

		// Space on slot 0 raises the viewer to y 6; the second space lowers it and leaves the
		// cursor on 0.
		MoveTo(0);
		Press("space");
		Assert.Equal(-15f, GameObject.Find("PictureShowPlane").transform.position.x);
		Assert.Equal(6f, GameObject.Find("PictureShowPlane").transform.position.y);
		Press("space");
		Assert.Equal(-994f, GameObject.Find("PictureShowPlane").transform.position.y);
		Assert.Equal(0, Slot);

		MoveTo(6);
		Press("right");
		Assert.Equal(6, Slot);
		Assert.True(LockSounds.wrongDirSource.isPlaying);
		Press("space");
		Assert.Equal(-1000f, GameObject.Find("MainOrganPosition").transform.position.y);
		Assert.True(LockSounds.exitAudioSource.isPlaying);
		Assert.Contains(LadyState, new[] { SimpleMove.MoveStates.standLeft, SimpleMove.MoveStates.standRight });
	}

	[Fact]
	public void TheRightCodeOpensTheLockAndStartsTheEndOfTheLevel()
	{
		OpenLock();
		Enter(Code);
		Press("space");
		Assert.True(LockSounds.organRightSource2.isPlaying || LockSounds.organRightSource.isPlaying);
		Assert.True(LockSounds.tandhjul1.isPlaying);
		Assert.Equal(-1000f, GameObject.Find("MainOrganPosition").transform.position.y);
		Assert.Equal(SimpleMove.EndLevelStates.MoingToElevtor, Get<SimpleMove>("Lady").myEndLevelState);
		Assert.True(Get<Animation>("GearWheel").IsPlaying("Rotate"));
		AudioSource music = Get<levelMusic>("LevelMusic").musicAudioSource;
		// The volume is read right after the check, so it has already dropped below 0.6, and 120
		// frames later it has not moved.
		float down = music.volume;
		Play("wait 120");
		Assert.True(down < 0.6f);
		Assert.Equal(down, music.volume);
	}

	[Fact]
	public void AWrongCodePlaysTheWrongSoundAndShowsTheWrongMaterialForTwoSeconds()
	{
		OpenLock();
		// The drums are untouched and all at 1, while Code holds distinct picture numbers, so this
		// can't be the first combination.
		MoveTo(5);
		Press("space");
		Assert.True(LockSounds.organWrongSource.isPlaying);
		Renderer plane = GameObject.Find("DrumCheckPlane").transform.renderer;
		Assert.Equal("WrongTexture", plane.material.name);
		// The wrong material still holds 110 frames after the press (30 in Press and 80 here) and
		// is back to correct by 125.
		Play("wait 80");
		Assert.Equal("WrongTexture", plane.material.name);
		Play("wait 15");
		Assert.Equal("CorrectTexture", plane.material.name);
		Assert.Equal(SimpleMove.MoveStates.checkPuzzle, LadyState);
	}

	[Fact]
	public void OnLevel5Combination2ShowsZEsPictureWhichSpaceCloses()
	{
		OpenLock("5");
		// On level 5, all drums at 9 is combination 2, which shows ZE's picture and plays no wrong
		// sound.
		Enter(new List<int> { 9, 9, 9, 9 });
		Press("space");
		Transform result = GameObject.Find("ResultPlane").transform;
		Assert.Equal("ZEPicture", result.renderer.material.name);
		Assert.True(result.renderer.enabled);
		Assert.Equal(6f, result.position.y);
		Assert.False(LockSounds.organWrongSource.isPlaying);
		Press("space");
		Assert.False(result.renderer.enabled);
		Assert.Equal(SimpleMove.MoveStates.checkPuzzle, LadyState);
	}

	[Fact]
	public void ARightCodeOnEachLevelLeadsToTheNextOneLevel6GoesOnAtOnceThenEndAndStart()
	{
		EnterLevel1();
		for (int level = 1; level <= 6; level++)
		{
			Assert.Equal("Level" + level, Application.loadedLevelName);
			// Each new level repeats the walk to the organ without the cheat. Level 6 reaches End
			// within two frames, while the other levels take longer, so WaitFor allows up to 3000
			// frames.
			Play("wait 40\nright 1300\nwait 5\nspace 1\nwait 40");
			Enter(Code);
			Play("space 1\nwait 2");
			if (level == 6) Assert.Equal("End", Application.loadedLevelName);
			else WaitFor(() => Application.loadedLevelName != "Level" + level);
		}
		Play("space 1\nwait 2");
		Assert.Equal("Start", Application.loadedLevelName);
	}

	[Fact]
	public void LockRandomDataNumbersThePicturesOneToNineAndMakesTheCodeFromTheirOrder()
	{
		EnterLevel1();
		List<int> numbers = Get<LockRandomData>("CodeLockMain").PictureRandomNumbers;
		Assert.Equal(4, new HashSet<int>(numbers).Count);
		Assert.All(numbers, n => Assert.InRange(n, 1, 9));
		for (int i = 1; i <= 4; i++) Assert.Equal(numbers[i - 1], Get<PicureFrameController>("Frame" + i).myLockNumber);
		// The code takes the frames' numbers in the order 3, 1, 4, 2.
		Assert.Equal(new List<int> { numbers[2], numbers[0], numbers[3], numbers[1] }, Code);
		Assert.Equal(new List<int> { 2, 2, 2, 2 }, Get<DrumDataCheck>("CodeLockMain").Results[1]);
	}

	[Fact]
	public void SheRidesTheElevatorAndTheManagerLoadsTheNextLevel()
	{
		OpenLock();
		Enter(Code);
		Press("space");
		SimpleMove lady = Get<SimpleMove>("Lady");
		Animation body = Get<Animation>("LadyBody");
		Transform left = GameObject.Find("LeftGate").transform, right = GameObject.Find("RightGate").transform;
		WaitFor(() => lady.myEndLevelState == SimpleMove.EndLevelStates.Rotaiting90);
		// She stops at -129.7638, midway between the open gates: (-141.6275 + -117.9001) / 2.
		Assert.Equal(-129.7638f, LadyAt.z);
		Assert.Equal(-141.6275f, left.position.z);
		Assert.Equal(-117.9001f, right.position.z);
		WaitFor(() => body.IsPlaying("TurnBack90"));
		WaitFor(() => lady.myEndLevelState == SimpleMove.EndLevelStates.MovingBack);
		Assert.True(body.IsPlaying("WalkBack"));
		WaitFor(() => lady.myEndLevelState == SimpleMove.EndLevelStates.Rotaiting180);
		Assert.Equal(3f, LadyAt.x);
		Play("wait 1");
		Assert.False(Get<Light>("LampLeft").enabled);
		WaitFor(() => lady.myEndLevelState == SimpleMove.EndLevelStates.MovingUp);
		WaitFor(() => LadyAt.y > 1);
		// While the elevator climbs, the left gate is moved in to -134.4623. It is back at
		// -141.6275 by MovingOut and at -134.4623 again once Level2 has loaded.
		Assert.Equal(-134.4623f, left.position.z);
		Assert.True(LockSounds.el1StartAudioSource.isPlaying);
		WaitFor(() => lady.myEndLevelState == SimpleMove.EndLevelStates.MovingOut);
		Assert.Equal(21f, LadyAt.y, 3);
		Assert.Equal(21f, GameObject.Find("ElevatorTop").transform.position.y, 3);
		Assert.Equal(-141.6275f, left.position.z);
		WaitFor(() => lady.myEndLevelState == SimpleMove.EndLevelStates.Done);
		Assert.Equal(-2f, LadyAt.x);
		Assert.True(Get<Light>("LampLeft").enabled);
		WaitFor(() => Application.loadedLevelName == "Level2");
		Assert.Equal(-134.4623f, left.position.z);
		Assert.Equal(1, Field(Get<Manager>("SwitchLevel"), "levelIndex"));
	}
}
