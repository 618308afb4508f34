/*
 * Drives the game through scripted input with Play and checks sounds and visual effects on live
 * components, read through Get, GameObject.Find and Field after a number of waits. The tests cover
 * level music and its fade inside the lock, sounds tied to animation frames, random wind and
 * sounds, glow, spin, arrows and phantoms, public resize, colour, reverse and border calls, drum
 * turning with its combinations, and the elevator gates. Tests that start with a click choose a
 * language flag and skip the film first. The others enter Level1 through LoadLevel1 or
 * EnterLevel1.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class SoundAndEffectTests : GameTest
{
	/// <summary>
	/// Looked up again on each read, so it follows the music object of whichever scene is loaded at
	/// the time.
	/// </summary>
	static AudioSource Music { get { return Get<levelMusic>("LevelMusic").musicAudioSource; } }

	[Fact]
	public void TheLevelMusicStartsAfter40StepsAlternatesAndFadesInTheLock()
	{
		// Clicks the flag at 400, 290 and skips the film with space. After 45 waits the level is
		// loaded but its music hasn't begun.
		Play("click 400 290\nwait 1\nspace 1\nwait 45");
		Assert.Equal("Level1", Application.loadedLevelName);
		Assert.False(Music.isPlaying);
		// Ten more waits pass the start point, so the first song is playing.
		Play("wait 10");
		Assert.Equal("levelSong0", Music.clip.name);
		Assert.True(Music.isPlaying);
		// After 1200 more waits the second song has taken over.
		Play("wait 1200");
		Assert.Equal("levelSong1", Music.clip.name);

		// Walking right and pressing space puts her inside the lock. The music drops below 0.5,
		// the lock's ambience rises above 0.5, and the random sounds are muted and silent.
		Play("right 1300\nwait 5\nspace 1\nwait 100");
		Assert.True(Music.volume < 0.6f - 0.1f);
		LockSoundHandler lockSounds = Get<LockSoundHandler>("ConstantSound");
		Assert.True(lockSounds.ambAudioSource.isPlaying);
		Assert.True(lockSounds.ambAudioSource.volume > 0.5f);
		Assert.True(Get<RandomDelayController>("RandomSounds").muteSound);
		Assert.False(Get<RandomDelayController>("RandomSounds").audioSource.isPlaying);

		// Walking back and pressing space again returns the music to 0.6, compared to one decimal,
		// and stops the ambience.
		Play("right 200\nspace 1\nwait 300");
		Assert.Equal(0.6f, Music.volume, 1);
		Assert.False(lockSounds.ambAudioSource.isPlaying);
	}

	[Fact]
	public void WindGustsRandomSoundsAndSoundsAtAnimationFrames()
	{
		// A second wheel of the gear shares the first one's clip, and so its events.
		LoadLevel1();
		AnimationAudioControllerMul first = Get<AnimationAudioControllerMul>("GearWheel");
		// The second wheel is made under Gear and copies the first controller's sounds, frames and
		// frame rate, so both must switch clips at the same moments.
		GameObject wheel = Scenes.Make("GearWheel2", 0, 0, 0, GameObject.Find("Gear"));
		wheel.AddComponent<Animation>().clip = Get<Animation>("GearWheel").clip;
		AnimationAudioControllerMul second = wheel.AddComponent<AnimationAudioControllerMul>();
		second.audioSource = wheel.AddComponent<AudioSource>();
		second.sounds = first.sounds;
		second.frameToPlay = first.frameToPlay;
		second.frameRate = first.frameRate;
		// By 39 waits the first frame event has fired, logging its message and loading gearClick0
		// on both sources. Sixty more waits reach the next event.
		Play("wait 39");
		Assert.Contains("log: test lyd", Output);
		Assert.Equal("gearClick0", first.audioSource.clip.name);
		Assert.Equal("gearClick0", second.audioSource.clip.name);
		Play("wait 60");
		Assert.Equal("gearClick1", first.audioSource.clip.name);
		Assert.Equal("gearClick1", second.audioSource.clip.name);
		windRandom wind = Get<windRandom>("Wind");
		RandomDelayController random = Get<RandomDelayController>("RandomSounds");
		bool gust = false, sound = false;
		// Gusts and random sounds start at random times, so the loop samples 700 single waits and
		// ORs in whether any source was playing. A single check at a fixed time could miss them.
		for (int i = 0; i < 700; i++)
		{
			Play("wait 1");
			gust |= wind.audioSource0.isPlaying || wind.audioSource1.isPlaying;
			sound |= random.audioSource.isPlaying;
		}
		Assert.True(gust);
		Assert.True(sound);
	}

	[Fact]
	public void GlowSpinArrowsPhantomsAndTheCluesLanguage()
	{
		// The flag at 620, 290 gives the language whose clue material is Clues1.
		Play("click 620 290\nwait 1\nspace 1\nwait 40");
		Assert.Equal("Clues1", GameObject.Find("Clue").transform.renderer.material.name);
		HashSet<float> alphas = new HashSet<float>();
		// Thirty samples of the glow's alpha must hold more than five distinct values, so it is
		// changing, and every sample must lie between 0.1 and 0.25.
		for (int i = 0; i < 30; i++) { Play("wait 1"); alphas.Add(GameObject.Find("Glow2").transform.renderer.material.color.a); }
		Assert.True(alphas.Count > 5);
		Assert.All(alphas, a => Assert.InRange(a, 0.1f, 0.25f));
		float spin = GameObject.Find("Picture2").transform.rotation.eulerAngles.y;
		Play("wait 60");
		// Sixty waits turn the picture 20 degrees about y, checked to one decimal.
		Assert.Equal(spin + 20, GameObject.Find("Picture2").transform.rotation.eulerAngles.y, 1);

		Transform arrow = GameObject.Find("LeftArrow").transform;
		// Positions are compared as their printed text, so differences below the printed precision
		// don't fail the test.
		Assert.Equal(GameObject.Find("LeftPhantom").transform.position.ToString(), arrow.position.ToString());
		// Holding left dims the left arrow to 0.6 while the right one stays at 1, and one wait
		// later the left arrow is fully transparent.
		Play("left 5");
		Assert.Equal(0.6f, arrow.renderer.material.color.a);
		Assert.Equal(1f, GameObject.Find("RightArrow").transform.renderer.material.color.a);
		Play("wait 1");
		Assert.Equal(0f, arrow.renderer.material.color.a);
		Assert.Equal(GameObject.Find("CluePhantom").transform.position.ToString(), GameObject.Find("Clue").transform.position.ToString());
		Assert.Equal(GameObject.Find("NumberPhantom").transform.position.ToString(), GameObject.Find("Number").transform.position.ToString());
		Play("call Gear PlayAnimation 0");
		Assert.True(Get<Animation>("GearWheel").IsPlaying("Rotate"));
	}

	[Fact]
	public void PublicCallsResizeOverTimeColourTheResultReverseAClipAndAddBorders()
	{
		EnterLevel1();
		// Under a parent of scale (1, 2, 2) the plane still reaches its own size and stays there.
		GameObject.Find("Clue").transform.parent = GameObject.Find("MiniOrgan").transform;
		// ChangeSize 3 0.5 puts 0.5 on y at once while x grows. After 30 waits x is about 2, and
		// after 61 the scale is exactly (3, 0.5, 1).
		Play("call Clue ChangeSize 3 0.5\nwait 30");
		Vector3 clue = GameObject.Find("Clue").transform.localScale;
		Assert.Equal(2f, clue.x, 1);
		Assert.Equal(0.5f, clue.y);
		Play("wait 31");
		Assert.Equal(new Vector3(3, 0.5f, 1).ToString(), GameObject.Find("Clue").transform.localScale.ToString());
		// For Number the 0.5 lands on z instead; x is still below 4 after 15 waits and reaches it
		// by 35.
		Play("call Number ChangeSize 4 0.5\nwait 15");
		Assert.Equal(0.5f, GameObject.Find("Number").transform.localScale.z);
		Assert.True(GameObject.Find("Number").transform.localScale.x < 4);
		Play("wait 20");
		Assert.Equal(4f, GameObject.Find("Number").transform.localScale.x);

		Play("call ResultPlane CorrectResult");
		Assert.Equal("correct", GameObject.Find("ResultPlane").transform.renderer.material.name);
		Play("call ResultPlane WrongResult");
		Assert.Equal("wrong", GameObject.Find("ResultPlane").transform.renderer.material.name);

		// ReverseAnimation sets the body's IdleRight speed to -1, so that clip plays backwards.
		Play("call Lady ReverseAnimation 2");
		Assert.Equal(-1f, Get<Animation>("LadyBody")["IdleRight"].speed);

		Play("call Floors AddBorder MiniOrgan\ncall iWalls AddBorder MiniOrgan\ncall iHole AddBorder MiniOrgan\ncall GroundPictures AddBorder MiniOrgan");
		Play("call Stares RemoveBorder Ladder\ncall Stares AddBorder Ladder");
		GameObject organ = GameObject.Find("MiniOrgan");
		Assert.Equal(new List<int> { 3, 1 }, Get<FloorList>("Floors").Borders[organ]);
		Assert.Equal(new List<int> { -114, -116, 3, 1 }, Get<WallList>("iWalls").Borders[organ]);
		Assert.Equal(new List<int> { -114, -116, 3, 1 }, Get<HoleList>("iHole").Borders[organ]);
		Assert.Equal(new List<int> { 8, -4, -109, -121 }, Get<GrounPictureList>("GroundPictures").Borders[organ]);
		Assert.Equal(new List<int> { -84, -96, 1, -21, 14, 2, -85, -95 }, Get<StareList>("Stares").Borders[GameObject.Find("Ladder")]);

		// After ClearAnimationList and some walking, none of the 25 recorded names remains on the
		// Animation of Lady or LadyBody; the indexer gives null for a state that isn't there.
		Play("call Lady ClearAnimationList\nright 30");
		List<string> names = (List<string>)Field(Get<AnimationController>("Lady"), "animationNames");
		Assert.Equal(25, names.Count);
		foreach (string objectName in new[] { "Lady", "LadyBody" })
			Assert.All(names, n => Assert.Null(Get<Animation>(objectName)[n]));
	}

	[Fact]
	public void DrumsWrapInOneToNineTurnInQueueOrderAndTheCombinationsCompareAllDrums()
	{
		EnterLevel1();
		SingleRotatingPartData drum = Get<SingleRotatingPartData>("Drum3");
		DrumDataCheck check = Get<DrumDataCheck>("CodeLockMain");
		// Three turns are queued and run in order. From a start of 1: 1 + 8 = 9, then 9 + 3 = 12
		// wraps to 3, then 3 − 4 = −1 wraps to 8. The state already reads 9 after two waits.
		drum.Rotate(8);
		drum.Rotate(3);
		drum.Rotate(-4);
		Play("wait 2");
		Assert.Equal(9, drum.DrumLogicalState);
		Play("wait 140");
		Assert.Equal(3, drum.DrumLogicalState);
		Play("wait 200");
		Assert.Equal(8, drum.DrumLogicalState);
		// After the last turn the drum's z angle is 280 degrees, to two decimals.
		Assert.Equal(280f, drum.transform.rotation.eulerAngles.z, 2);

		Assert.Equal(3, check.MyResultCount);
		Assert.False(check.CheckCombination(3));
		Assert.False(check.CheckCombination(-1));
		for (int i = 1; i <= 4; i++)
		{
			SingleRotatingPartData d = Get<SingleRotatingPartData>("Drum" + i);
			// Turns each drum the steps needed to reach state 2. For state 8 that is (2 − 8 + 9) %
			// 9 = 3, and 8 + 3 = 11 wraps to 2; a drum already at 2 gets 0.
			d.Rotate((2 - d.DrumLogicalState + 9) % 9);
		}
		Play("wait 400");
		Assert.True(check.CheckCombination(1));
		// One more step on a single drum breaks the match, showing each drum takes part in the
		// comparison.
		Get<SingleRotatingPartData>("Drum4").Rotate(1);
		Play("wait 60");
		Assert.False(check.CheckCombination(1));
	}

	[Fact]
	public void TheGatesOpenOnlyWhenClosedAndCloseOnlyWhenOpen()
	{
		EnterLevel1();
		Transform gate = GameObject.Find("LeftGate").transform;
		ElevatorController elevator = Get<ElevatorController>("Elevator");
		// The first CloseGates leaves the gate at -134.4623, the position it also has when
		// isGateClosed is true. A CloseGates sent while the gates are opening doesn't stop them
		// reaching -141.6275 open.
		elevator.CloseGates();
		Play("wait 10");
		Assert.Equal(-134.4623f, gate.position.z);
		elevator.OpenGates();
		Play("wait 10");
		elevator.CloseGates();
		Play("wait 100");
		Assert.Equal(-141.6275f, gate.position.z);
		Assert.False(elevator.isGateClosed);
		elevator.CloseGates();
		Play("wait 100");
		Assert.Equal(-134.4623f, gate.position.z);
		Assert.True(elevator.isGateClosed);
	}
}
