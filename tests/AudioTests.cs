using UnityEngine;
using Xunit;

public class AudioTests
{
	[Fact]
	public void MenuMusicFadesInThenGameplayMusicTakesOver()
	{
		Scene.New();
		Scene.Camera();
		// With gameplayMusicEnable at 0 the menu track is expected to play. Setting it to 1 later
		// must hand over to musicGPReal within 5 s.
		O_Audio.gameplayMusicEnable = 0;
		O_Menu.soundVolume = 0.5f;
		Scene.Run(1);
		Assert.True(O_Audio.musicMenu.isPlaying);
		Assert.Equal("menu", O_Audio.musicMenu.clip.name);
		float volume = O_Audio.musicMenu.volume;
		Scene.Run(0.5f);
		// Half a second on, the volume must have risen by at least 0.01, which shows a fade-in.
		// The sound volume of 0.5 must also have reached soundSource.
		Assert.InRange(O_Audio.musicMenu.volume, volume + 0.01f, 1f);
		Assert.Equal(0.5f, O_Audio.soundSource.volume);

		O_Audio.gameplayMusicEnable = 1;
		Scene.Run(5);
		Assert.True(O_Audio.musicGPReal.isPlaying);
		Assert.False(O_Audio.musicMenu.isPlaying);
		Assert.InRange(O_Audio.musicGPReal.volume, 0.95f, O_Menu.musicVolume);
		// soundVolume is static, so it is put back for the tests that follow.
		O_Menu.soundVolume = 1;
	}

	[Theory]
	[InlineData("Sound_Blast", "FX_Blast")]
	[InlineData("Sound_Bonus5EN", "Bonus5EN")]
	[InlineData("Sound_Bonus6EN", "Bonus6EN")]
	[InlineData("SoundDestroyIce", "Piets05D")]
	[InlineData("SoundFlyObjectScore", "FX_Coin")]
	[InlineData("SoundBonusSc", "BonusSc")]
	[InlineData("SoundEndOfMoving", "Piets01P")]
	[InlineData("SoundDestroyPiece", "Piets01D")]
	[InlineData("SoundDestroyBlock3", "Piets03D")]
	public void SoundPlaysOnceInItsPeriod(string sound, string clip)
	{
		Scene.New();
		Scene.Camera();
		Scene.Run(0.3f);
		// The sound method is found by name and called twice in the same frame, and only one clip
		// may be recorded. After another 0.3 s a third call plays again, giving two.
		var play = typeof(O_Audio).GetMethod(sound);
		play.Invoke(null, null);
		play.Invoke(null, null);
		Assert.Equal(new[] { clip }, O_Audio.soundSource.played.ConvertAll(c => c.name));
		Scene.Run(0.3f);
		play.Invoke(null, null);
		Assert.Equal(2, O_Audio.soundSource.played.Count);
	}

	[Fact]
	public void ChangeGPMusicPlaysTheNextTrack()
	{
		Scene.New();
		Scene.Camera();
		Host.Frame();
		// With changeGPMusicTip at 1, each call is expected to move one track on, wrapping from
		// gp4 to gp1. Exactly one of the four sources may be playing, which in this stub also
		// shows the others were stopped.
		O_Audio.changeGPMusicTip = 1;
		foreach (string track in new[] { "gp2", "gp3", "gp4", "gp1" })
		{
			O_Audio.ChangeGPMusic();
			Assert.Equal(track, O_Audio.musicGPReal.clip.name);
			Assert.True(O_Audio.musicGPReal.isPlaying);
			foreach (AudioSource other in new[] { O_Audio.musicGP1, O_Audio.musicGP2, O_Audio.musicGP3, O_Audio.musicGP4 })
				Assert.Equal(other == O_Audio.musicGPReal, other.isPlaying);
		}
	}

	[Fact]
	public void FocusLostOnAMenuPausesAndDuringGameplayOpensThePause()
	{
		Scene.New();
		Scene.Camera();
		Host.Frame();
		// Losing focus in a menu is expected to pause audio, drop the frame rate to 10 and stop
		// background running. Regaining focus restores 600 and background running.
		Host.Focus(false);
		Host.Frame();
		Assert.True(AudioListener.pause);
		Assert.Equal(10, Application.targetFrameRate);
		Assert.False(Application.runInBackground);
		Host.Focus(true);
		Host.Frame();
		Assert.False(AudioListener.pause);
		Assert.Equal(600, Application.targetFrameRate);
		Assert.True(Application.runInBackground);

		GameObject cursor = Scene.Cursor();
		Scene.WithChild("M_Console", "scorePivot").AddComponent<O_M_Console>();
		Host.Frame();
		GameObject device = Scene.Make("Prefabs/MD_Match3/MD2p");
		device.transform.parent = cursor.transform;
		// menuLevel 100 with a magic device hanging on the cursor stands for gameplay. OnIOSFocus
		// must then show the pause menu, set menuLevel2 to 91, stamp the pause time and destroy
		// the device.
		O_Menu.menuLevel = 100;
		O_Audio.OnIOSFocus();
		Host.Frame();
		Assert.True(O_Menu.M_GamePause.active);
		Assert.Equal(91, O_Menu.menuLevel2);
		// gamePause is one frame behind because OnIOSFocus ran before the last Host.Frame advanced
		// Time.time by 1/60 s.
		Assert.Equal(Time.time - 1f / 60f, O_M_Console.gamePause);
		// The device compares equal to null only after the frame's destroy pass has killed it.
		Assert.True(device == null);
	}
}
