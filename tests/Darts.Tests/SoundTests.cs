/*
 * Checks the sound setting. SoundOff and SoundOn are saved under SoundCondition, set
 * AudioListener.volume to 0 or 1, and stop or start the music. The choice holds through starting a
 * game and returning to the menu.
 */
using UnityEngine;
using Xunit;

public class SoundTests : GameTest
{
	[Fact]
	public void SoundOffStopsTheMusicAndIsKeptSoundOnPlaysIt()
	{
		AudioSource menuMusic = Find("MainBG(Clone)").GetComponent<AudioSource>();
		Run("click SoundOff");
		Assert.Equal("SoundOff", PlayerPrefs.GetString("SoundCondition"));
		Assert.Equal(0f, AudioListener.volume);
		Assert.False(menuMusic.isPlaying);
		Run("click SoundOn");
		Assert.Equal(1f, AudioListener.volume);
		Assert.True(menuMusic.isPlaying);

		Run("click SoundOff", "click PlayButton", "wait 1");
		// The walls' ambience does not start in a game begun with sound off.
		Assert.False(Game.Environment.GetComponent<AudioSource>().isPlaying);
		Run("click PauseButton", "wait 1", "click Menu", "wait 2");
		Assert.Equal("SoundOff", SoundController.is_sound_enabled);
		Assert.Equal(0f, AudioListener.volume);
	}

	[Fact]
	public void InAGameTheWallsAmbienceFollowsTheSetting()
	{
		Run("click PlayButton", "wait 1");
		SetPlayerTotal(2);
		Throw("D_1");
		Run("wait 1");
		// The ambience source sits on the object named z_25, the segment that scores 0.
		AudioSource ambience = Find("z_25").GetComponent<AudioSource>();
		Run("click SoundOn");
		Assert.True(ambience.isPlaying);
		Run("click SoundOff");
		Assert.False(ambience.isPlaying);
	}
}
