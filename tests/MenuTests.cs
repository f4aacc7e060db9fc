/*
 * Drives the main menu that Play loads before each test, checking the sounds, animations,
 * textures, sound setting, URL and level loads that its buttons and keys cause.
 */
using UnityEngine;
using Xunit;

public class MenuTests : Play {

	[Fact]
	public void IntroPlaysTheSoundsFadesTheOverlayAndPushesTheWhiteBallAfterThreeSeconds () {
		// 140 frames are 2.8 s, so the intro has run but the white ball has not been pushed; 12
		// more frames, up to 3.04 s, give it speed along x.
		string printed = Run("frames 140");
		Assert.Contains("* Main Camera plays menu sound", printed);
		Assert.Contains("* Main Camera plays animationsound once", printed);
		Assert.Contains("* GUI draws black at alpha 0.5", printed);
		// The line end is part of the expected text so that this matches logoslide and not
		// logoslide1.
		Assert.Contains("* logo animates logoslide\n", printed);
		Assert.Contains("* logo animates logoslide1", printed);
		Assert.Equal(Vector3.zero, Find("white").GetComponent<Rigidbody>().velocity);
		Run("frames 12");
		Assert.True(Find("white").GetComponent<Rigidbody>().velocity.x > 0);
	}

	[Fact]
	public void SoundTogglesByClickOnDesktopAndByTouchOnDevices () {
		// On desktop a click toggles the sound: the hover texture changes, the listener volume
		// goes to 0, and 0 is saved under "sound".
		Assert.Contains("* sound shows sound_off_hover", Run("click sound"));
		Assert.Equal(0, AudioListener.volume);
		Assert.Equal(0, PlayerPrefs.GetInt("sound"));
		Assert.Contains("* sound shows sound_on_hover", Run("click sound"));
		Assert.Equal(1, AudioListener.volume);
		Assert.Contains("* sound shows sound_on", Run("send sound OnMouseExit"));
		// A touch at 736, 432 lies at 0.92, 0.9 of the screen, over the sound button. On Android a
		// click alone leaves the volume at 0, and the next touch turns the sound back on and saves
		// 1.
		Run("platform Android", "touch 736 432 Began", "frames 1");
		Assert.Equal(0, AudioListener.volume);
		Run("click sound");
		Assert.Equal(0, AudioListener.volume);
		Run("touch 736 432 Began", "frames 1");
		Assert.Equal(1, PlayerPrefs.GetInt("sound"));
		Assert.Contains("* MainMenuMusic plays menu music", Run("send MainMenuMusic MainMenuMusicOn"));
		Assert.Contains("* MainMenuMusic stops menu music", Run("send MainMenuMusic MainMenuMusicOff"));
	}

	[Fact]
	public void CreditsCrossFadeTheMenuCamera () {
		Assert.Contains("* Main Camera animates Menu_camera_creditsRun", Run("click credits"));
	}

	[Fact]
	public void NewGameButtonsFollowTouchAndLoadTheGame () {
		// A touch at 400, 264 lies at 0.5, 0.55, over the practice button: Began shows its hover
		// texture and Ended restores the normal one.
		string printed = Run("platform Android", "touch 400 264 Began", "frames 1");
		Assert.Contains("* practice plays button click once", printed);
		Assert.Contains("* practice shows practice_hover", printed);
		Assert.Contains("* practice shows practice", Run("touch 400 264 Ended", "frames 1"));
		Assert.Contains("* level game loaded", Run("click 2player"));
		// The 2player click leaves the static one-player flag false for the game scene to read.
		Assert.False(Button_Click_Listener.is_Oneplayer);
		Assert.NotNull(Find("StartGame"));
	}

	[Fact]
	public void MoreGamesOpensTheStore () {
		Assert.Contains("* open URL https://play.google.com/store/apps/details?id=com.example.billiards", Run("click more"));
	}

	[Fact]
	public void BackKeyOnAndroidQuitsTheMenuAndLeavesTheGame () {
		// Escape quits only when the platform is Android; inside the game scene it loads the menu
		// instead.
		Assert.DoesNotContain("* quit", Run("key Escape", "frames 1"));
		Assert.Contains("* quit", Run("platform Android", "key Escape", "frames 1"));
		Assert.Contains("* level MainMenu loaded", Run("click practice", "key Escape", "frames 1"));
	}
}
