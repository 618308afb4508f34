/*
 * Drives Level1 through scripted input to check the tutorial hints and the typed cheats, and
 * checks over fixed random seeds that hard mode's drum couplings never form a cycle. Shows looks
 * for a drawn texture by its name prefix. HintGone holds once GameObject.Find no longer finds the
 * hint object, since a missing object converts to false.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class TutorialAndCheatTests : GameTest
{
	static bool Shows(string image) { return Engine.drawn.Exists(d => d.StartsWith("texture " + image)); }
	static bool HintGone(string hint) { return !GameObject.Find(hint); }

	[Fact]
	public void TheHintsShowAndHideAsSheMeetsTheLadderAndTheOrgan()
	{
		EnterLevel1();
		// Each step of her route removes the current hint object and draws the next image:
		// reaching the ladder, climbing, grabbing, moving it, reaching the organ, activating it
		// and playing it.
		Play("wait 80");
		Assert.True(Shows("controls_en"));
		Play("right 780\nwait 20");
		Assert.True(HintGone("MainControls"));
		Assert.True(Shows("climb_en"));
		Play("up 440");
		Assert.True(HintGone("ClimbControl"));
		Assert.True(Shows("grab_en"));
		Play("space 100");
		Assert.True(HintGone("GrabStairsControl"));
		Assert.True(Shows("moveLadder_en"));
		Play("space+left 30\nwait 70");
		Assert.True(HintGone("MoveStairsControl"));
		Play("down 500\nright 500");
		Assert.True(Shows("organ_en"));
		Play("space 1\nwait 70");
		Assert.True(HintGone("ActivateOrganControl"));
		Assert.True(Shows("organControls_en"));
		Play("left 1\nwait 70");
		Assert.True(HintGone("OrganControl"));
	}

	[Fact]
	public void LevelEasyHardAndTutorialoffCheats()
	{
		EnterLevel1();
		// With tutorialoff typed, reaching the ladder draws no climb hint.
		Play("type tutorialoff\nright 780\nwait 60");
		Assert.False(Shows("climb_en"));
		Play("type easy");
		// easy clears every coupling on all four drums; hard sets at least one nonzero coupling.
		for (int i = 1; i <= 4; i++) Assert.Equal(new List<int> { 0, 0, 0, 0 }, Get<SingleRotatingPartData>("Drum" + i).ParalellLocks);
		Play("type hard");
		Assert.Contains(new[] { 1, 2, 3, 4 }, i => Get<SingleRotatingPartData>("Drum" + i).ParalellLocks.Exists(n => n != 0));
		// The misspelt leevel3 still loads Level3, stored as level index 2, while lexvel4 leaves
		// Level3 loaded.
		Play("type leevel3\nwait 2");
		Assert.Equal("Level3", Application.loadedLevelName);
		Assert.Equal(2, Field(Get<Manager>("SwitchLevel"), "levelIndex"));
		Play("type lexvel4\nwait 2");
		Assert.Equal("Level3", Application.loadedLevelName);
	}

	[Fact]
	public void LfkmitOpensTheLockOnlyFromInsideIt()
	{
		EnterLevel1();
		// Typed outside the lock, lfkmit changes nothing. After space puts her inside, it sends
		// her toward the elevator and moves the organ position to y = -1000.
		Play("right 1300\nwait 5\ntype lfkmit\nwait 2");
		Assert.Equal(SimpleMove.EndLevelStates.none, Get<SimpleMove>("Lady").myEndLevelState);
		Play("space 1\nwait 40\ntype lfkmit\nwait 2");
		Assert.Equal(SimpleMove.EndLevelStates.MoingToElevtor, Get<SimpleMove>("Lady").myEndLevelState);
		Assert.Equal(-1000f, GameObject.Find("MainOrganPosition").transform.position.y);
	}

	[Fact]
	public void HardCouplingsNeverFormACycleAndNoDrumTurnsItself()
	{
		EnterLevel1();
		DrumDataCheck check = Get<DrumDataCheck>("CodeLockMain");
		for (int seed = 0; seed < 30; seed++)
		{
			// Fixing the seed makes each of the 30 rounds repeatable.
			Random.seed = seed;
			check.HardLockControll();
			List<int>[] locks = new List<int>[4];
			for (int i = 0; i < 4; i++) locks[i] = Get<SingleRotatingPartData>("Drum" + (i + 1)).ParalellLocks;
			// Peel off drums that turn no drum still in the set; a cycle would leave some behind.
			List<int> left = new List<int> { 0, 1, 2, 3 };
			// A nonzero locks[d][o] means drum d turns drum o. A self-link also keeps its drum in
			// the set, so an empty set rules out a drum turning itself as well. For links 0 to 1
			// and 1 to 2, the passes remove 3 and 2, then 1, then 0.
			while (left.RemoveAll(d => !left.Exists(o => locks[d][o] != 0)) > 0) { }
			Assert.Empty(left);
			// Every coupling value must lie between -3 and 3.
			for (int i = 0; i < 4; i++) Assert.All(locks[i], n => Assert.InRange(n, -3, 3));
		}
	}
}
