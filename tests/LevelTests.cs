/*
 * Plays Level1 through host script lines (clicks, keys with a frame count, waits) and checks the
 * heroine's position, move state, clips and sounds. The walks cover the floor, the wall, the
 * ladder and dragging it along its rail, the hole, the pictures and their viewer. A final group
 * checks the borders that each list takes from its children. Every test starts on a world booted
 * anew by GameTest, and objects are found by name on each read.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class LevelTests : GameTest
{
	/// <summary>
	/// Both look the object up again on every read, so they always follow the Lady that is
	/// currently loaded.
	/// </summary>
	static MainCharacterSounds Sounds { get { return Get<MainCharacterSounds>("Lady"); } }
	static Animation Body { get { return Get<Animation>("LadyBody"); } }

	/// <summary>
	/// The key is the object found by name, so it must be active; a missing name or a non-key
	/// throws from the lookup instead of failing an assert.
	/// </summary>
	static List<int> Bounds(Dictionary<GameObject, List<int>> borders, string key)
	{
		return borders[GameObject.Find(key)];
	}

	[Fact]
	public void SheFallsOntoTheFloorWalksStandsAndStopsAtTheWall()
	{
		// Two frames after the film is skipped she is still in the air, above 1.4. Forty more
		// frames bring her down to 1, one above the ground's top border of 0.
		Play("click 400 290\nwait 1\nspace 1\nwait 2");
		Assert.True(LadyAt.y > 1.4f);
		Play("wait 40");
		Assert.Equal(1f, LadyAt.y);

		// Moving right lowers z, so 60 frames take her to -53. The clip for moving right is named
		// RunLeft, and the clip for standing right is IdleLeft.
		Play("right 60");
		Assert.Equal(-53f, LadyAt.z, 3);
		Assert.Equal(SimpleMove.MoveStates.right, LadyState);
		Assert.True(Body.IsPlaying("RunLeft"));
		Assert.True(Sounds.walkSource.isPlaying);
		Play("wait 2");
		Assert.Equal(SimpleMove.MoveStates.standRight, LadyState);
		Assert.True(Body.IsPlaying("IdleLeft"));

		// Going left raises z until she stops at -41.5, half a unit short of the wall's -41
		// border. The stop clip's name only has to begin with stopClips, nine letters long.
		Play("left 400");
		Assert.Equal(-41.5f, LadyAt.z);
		Assert.Equal(SimpleMove.MoveStates.wallLeft, LadyState);
		Assert.True(Body.IsPlaying("HitWallLeft"));
		Assert.Equal("stopClips", Sounds.stopSource.clip.name.Substring(0, 9));
		Play("wait 2");
		Assert.Equal(SimpleMove.MoveStates.standLeft, LadyState);
	}

	[Fact]
	public void AtTheLadderSheIsPulledToItsCentreClimbsUpStopsAtTheHoleAndClimbsDown()
	{
		EnterLevel1();
		// The -90 she is pulled to lies midway between the ladder's -84 and -96 borders.
		Play("right 780\nwait 2\nup 20");
		Assert.Equal(-90f, LadyAt.z);
		Play("up 10");
		Assert.True(LadyAt.y > 1);
		Assert.Equal(SimpleMove.MoveStates.up, LadyState);
		Assert.True(Body.IsPlaying("MoveUp"));
		Assert.True(Sounds.stairWalkSource.isPlaying);
		Play("up 400");
		Assert.Equal(SimpleMove.MoveStates.foundTopLevelRight, LadyState);
		Assert.True(Body.IsPlaying("GetOffStaresRight"));
		// At the top she stands at 11, one above the upper floor's border of 10, just as 1 is one
		// above the ground's 0.
		Play("wait 60");
		Assert.Equal(11f, LadyAt.y);
		Assert.Equal(SimpleMove.MoveStates.standRight, LadyState);

		// -107.5 is again half a unit short of the nearer hole border, -108.
		Play("right 500");
		Assert.Equal(-107.5f, LadyAt.z);
		Assert.Equal(SimpleMove.MoveStates.holeRight, LadyState);

		Play("left 350\nwait 2\ndown 600\nwait 60");
		Assert.Equal(-90f, LadyAt.z);
		Assert.Equal(1f, LadyAt.y);
		Assert.Equal(SimpleMove.MoveStates.standLeft, LadyState);
	}

	[Fact]
	public void HoldingSpaceDragsTheLadderAlongItsRailAndLettingGoMeasuresItAgain()
	{
		// A second ladder just past the first one's rail, added before the level starts: dragging
		// the first into its bounds must not take it up instead.
		LoadLevel1();
		GameObject second = Scenes.Box("Ladder2", 0, 8, -100, 2, 12, 2, GameObject.Find("Stares"));
		Scenes.Box("Rail2", 0, 0, -100, 1, 1, 1, second);
		// While she holds the ladder, it is taken out of the list's borders.
		Play("wait 39\nright 780\nwait 2\nspace 40");
		Assert.Equal(SimpleMove.MoveStates.grabStares, LadyState);
		Assert.Equal(-90f, LadyAt.z);
		Assert.DoesNotContain(GameObject.Find("Ladder"), Get<StareList>("Stares").Borders.Keys);

		Play("space+right 60");
		Assert.Equal(SimpleMove.MoveStates.staresLeft, LadyState);
		float ladderZ = GameObject.Find("Ladder").transform.position.z;
		Assert.True(ladderZ < -91);
		Assert.Equal(ladderZ, LadyAt.z, 3);
		Assert.Equal(-90f, GameObject.Find("Rail").transform.position.z);
		// The drag stops at -95 and, going back, at -85, which are the last two border entries, so
		// the second ladder at -100 stays where it is.
		Play("space+right 200");
		Assert.Equal(-95f, GameObject.Find("Ladder").transform.position.z);
		Assert.Equal(-100f, second.transform.position.z);
		Play("space+left 400");
		Assert.Equal(-85f, GameObject.Find("Ladder").transform.position.z);
		Assert.Equal(-85f, LadyAt.z, 3);

		Play("wait 1");
		Assert.Equal(SimpleMove.MoveStates.releaseStares, LadyState);
		// Measured again at centre -85, the first pair becomes -79 and -91, five up from -84 and
		// -96 at centre -90; the other six entries stay as they were.
		Assert.Equal(new List<int> { -79, -91, 1, -21, 14, -8, -85, -95 }, Bounds(Get<StareList>("Stares").Borders, "Ladder"));
	}

	[Fact]
	public void WalkingIntoAPictureHidesItFillsItsFrameAndPlaysThePickUpSound()
	{
		EnterLevel1();
		PicureFrameController frame = Get<PicureFrameController>("Frame2");
		Assert.Equal("Portrait", GameObject.Find("Frame2").transform.renderer.material.name);
		Play("right 282");
		Assert.False(GameObject.Find("Picture2").transform.renderer.enabled);
		Assert.True(frame.pictureCheck);
		Assert.Equal("picture2", GameObject.Find("Frame2").transform.renderer.material.name);
		Assert.True(Sounds.pickUpSource.isPlaying);
		Assert.DoesNotContain(GameObject.Find("GroundPicture2"), Get<GrounPictureList>("GroundPictures").Borders.Keys);
		// The indicator shows within 5 frames and hides again by 35; the call line shows it once
		// more.
		Transform indicator = GameObject.Find("Indicator2").transform;
		Play("wait 5");
		Assert.True(indicator.renderer.enabled);
		Assert.True(indicator.localScale.x > 0.5f);
		Play("wait 30");
		Assert.False(indicator.renderer.enabled);
		Play("call Indicator2 Show\nwait 5");
		Assert.True(indicator.renderer.enabled);
		Assert.True(indicator.localScale.x > 0.5f);
		// The number material for frame 2 is named after the lock number that frame drew.
		Assert.Equal("NumberTextures" + frame.myLockNumber, Get<MainPictureController>("PictureFrameList").GetPictureNumberMaterial(2).name);
	}

	[Fact]
	public void AtThePictureWallSpaceOpensTheViewerAndTheArrowsBrowseWithWrapAround()
	{
		EnterLevel1();
		Play("right 150\nwait 5\nspace 1\nwait 40");
		Assert.Equal(SimpleMove.MoveStates.checkPictures, LadyState);
		Transform viewer = GameObject.Find("PictureShowPlane").transform;
		Transform plane = GameObject.Find("PictureFrame").transform;
		Assert.Equal(-15f, viewer.position.x);
		Assert.Equal("picture1", plane.renderer.material.name);
		// Scales are compared as text, which rounds each value to two decimals.
		Assert.Equal(new Vector3(3, 1, 2).ToString(), plane.localScale.ToString());

		Play("right 1\nwait 40");
		Assert.Equal("Portrait", plane.renderer.material.name);
		Assert.Equal(new Vector3(2, 1, 3).ToString(), plane.localScale.ToString());
		Assert.True(Get<LockSoundHandler>("ConstantSound").picSource.isPlaying);
		// From Portrait, two lefts pass picture1 and wrap to Landscape, the last picture; one
		// right from there wraps back to picture1.
		Play("left 1\nwait 40\nleft 1\nwait 40");
		Assert.Equal("Landscape", plane.renderer.material.name);
		Assert.Equal(new Vector3(3, 1, 1.5f).ToString(), plane.localScale.ToString());
		Play("right 1\nwait 40");
		Assert.Equal("picture1", plane.renderer.material.name);

		Play("space 1\nwait 2");
		Assert.Equal(SimpleMove.MoveStates.standRight, LadyState);
		Assert.Equal(-994f, viewer.position.y);
	}

	[Fact]
	public void TheListsMeasureTheirChildrenWithTruncationAndPadding()
	{
		EnterLevel1();
		// Each list keeps its own count of ints per child: floors keep two; walls, holes and
		// ground pictures keep four; the ladder keeps eight.
		Assert.Equal(new List<int> { 0, -1 }, Bounds(Get<FloorList>("Floors").Borders, "Ground"));
		Assert.Equal(new List<int> { 10, 9 }, Bounds(Get<FloorList>("Floors").Borders, "UpperFloor"));
		Assert.Equal(new List<int> { -39, -41, 10, 0 }, Bounds(Get<WallList>("iWalls").Borders, "WallLeft"));
		Assert.Equal(new List<int> { -108, -112, 12, 9 }, Bounds(Get<HoleList>("iHole").Borders, "Hole"));
		Assert.Equal(new List<int> { -84, -96, 1, -21, 14, -8, -85, -95 }, Bounds(Get<StareList>("Stares").Borders, "Ladder"));
		Assert.Equal(new List<int> { 6, -4, -64, -75 }, Bounds(Get<GrounPictureList>("GroundPictures").Borders, "GroundPicture2"));
		Assert.Equal(new List<int> { 16, 5, -94, -105 }, Bounds(Get<GrounPictureList>("GroundPictures").Borders, "GroundPicture3"));
		Assert.False(GameObject.Find("Ground").transform.renderer.enabled);
	}

	[Fact]
	public void PlaneResizeReachesItsSizeInHalfASecondFromEitherSide()
	{
		EnterLevel1();
		PlaneResize resize = Get<PlaneResize>("PictureFrame");
		// The first size is checked on z and the second on x. The values 2 and 0.75 are halfway
		// from 1 to 3 and to 0.5, and 31 frames reach both exactly.
		resize.NewSize = new List<float> { 3, 0.5f };
		resize.ChangeSize();
		Play("wait 15");
		Vector3 half = resize.transform.localScale;
		Assert.Equal(2f, half.z, 1);
		Assert.Equal(0.75f, half.x, 1);
		Play("wait 16");
		Assert.Equal(3f, resize.transform.localScale.z);
		Assert.Equal(0.5f, resize.transform.localScale.x);
	}
}
