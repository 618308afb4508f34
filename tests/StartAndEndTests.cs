/*
 * Runs the Start scene, its intro film and the End scene with its loop film and credits through
 * scripted input. The tests check flag textures, cursor and music sounds, the chosen language, the
 * credits scroll and each scene load. Sounds and the manager are looked up again after a scene
 * change, so they follow the objects of the new scene.
 */
using System.Collections;
using UnityEngine;
using Xunit;

public class StartAndEndTests : GameTest
{
	static AudioMouseEvents Sounds { get { return Get<AudioMouseEvents>("SwitchLevel"); } }

	[Fact]
	public void FlagsHoverPlayTheCursorSoundOnceAndSelectingLoadsTheLanguageAndTheFilm()
	{
		// Hovering the Danish flag draws its hover texture next to the plain English one and plays
		// the cursor sound. The sound has stopped after 90 waits, and moving within the same flag
		// doesn't start it again.
		Play("mouse 620 290");
		Assert.Contains("texture flag_da_hover", Engine.drawn);
		Assert.Contains("texture flag_en", Engine.drawn);
		Assert.True(Sounds.cursorSource.isPlaying);
		Play("wait 90");
		Assert.False(Sounds.cursorSource.isPlaying);
		Play("mouse 630 300");
		Assert.False(Sounds.cursorSource.isPlaying);

		// Moving to a corner and onto the English flag plays the cursor again. Return selects that
		// flag, starting the intro music, the en language and the intro film.
		Play("mouse 10 10\nmouse 400 290\nreturn 1\nwait 1");
		Assert.True(Sounds.cursorSource.isPlaying);
		Assert.True(Sounds.musicSource.isPlaying);
		Assert.Equal("IntroMusic", Sounds.musicSource.clip.name);
		Assert.Equal("en", Translator.Instance.getActiveLang());
		Assert.True(GameObject.Find("IntroMovie").active);
		Assert.True(((MovieTexture)GameObject.Find("IntroMovie").transform.renderer.material.mainTexture).isPlaying);
	}

	[Fact]
	public void TheFilmShowsTheTranslatedLabelAndSpaceLeavesItFadesTheMusicAndLoadsLevel1()
	{
		Play("click 620 290\nwait 2");
		// The skip label is drawn in Danish because the click at 620, 290 chose Danish.
		Assert.Contains("label \"Tryk på mellemrum for at springe filmen over\"", Engine.drawn);
		// Space skips the film: within 20 waits Level1 is loaded and the intro music has faded to
		// zero and stopped.
		Play("space 1\nwait 20");
		Assert.Equal("Level1", Application.loadedLevelName);
		Assert.NotNull(GameObject.Find("Lady"));
		Assert.False(Sounds.musicSource.isPlaying);
		Assert.True(Sounds.musicSource.volume <= 0);
	}

	[Fact]
	public void TheFilmsEndAlsoLoadsLevel1()
	{
		// Letting the film run, Start is still loaded at 590 waits and Level1 by 620. On this path
		// the music is still playing.
		Play("click 400 290\nwait 590");
		Assert.Equal("Start", Application.loadedLevelName);
		Play("wait 30");
		Assert.Equal("Level1", Application.loadedLevelName);
		Assert.True(Sounds.musicSource.isPlaying);
	}

	[Fact]
	public void TheEndFilmThenTheLoopFilmAndScrollingCreditsWithMusicAndSpaceGoesBackToStart()
	{
		EnterLevel1();
		Play("type level7\nwait 2");
		Assert.Equal("End", Application.loadedLevelName);
		Manager manager = Get<Manager>("SwitchLevel");
		Assert.True(Get<creditsMusic>("CreditsMusic").musicSource.isPlaying);
		// After 480 waits the manager is in its credits state and the movie material has switched
		// to the loop film.
		Play("wait 480");
		Assert.Equal(Manager.ActiveState.Credits, Field(manager, "state"));
		Assert.Equal("LoopFilm", GameObject.Find("EndMovie").transform.renderer.material.name);
		Play("wait 600");
		Assert.True(((MovieTexture)GameObject.Find("EndMovie").transform.renderer.material.mainTexture).isPlaying);
		Assert.Contains("texture credits_en", Engine.drawn);
		// The credits scroll down by 20 over 60 waits.
		float y = (float)Field(manager, "endScreenY");
		Play("wait 60");
		Assert.Equal(y - 20f, (float)Field(manager, "endScreenY"), 2);
		Assert.True(Get<creditsMusic>("CreditsMusic").musicSource.isPlaying);
		// After 11700 more waits the scroll is at or past -3300, the state is done and the credits
		// are no longer drawn.
		Play("wait 11700");
		Assert.Equal(Manager.ActiveState.done, Field(manager, "state"));
		Assert.True((float)Field(manager, "endScreenY") <= -3300);
		Assert.DoesNotContain("texture credits_en", Engine.drawn);

		Play("space 1\nwait 2");
		Assert.Equal("Start", Application.loadedLevelName);
		// The old manager now compares as false, as a destroyed Unity object does. The manager of
		// the new Start scene waits for a language choice.
		Assert.False(manager);
		Assert.Equal(Manager.ActiveState.ChooseLang, Field(Get<Manager>("SwitchLevel"), "state"));
		Assert.Contains("texture flag_da", Engine.drawn);
	}
}
