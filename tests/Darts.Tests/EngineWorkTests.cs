/*
 * Runs the game through a throw and through the loading screen. It checks the camera's return, the
 * frame counter, and the progress bar as recorded in EngineHost.Drawn.
 */
using UnityEngine;
using Xunit;

/// <summary>The camera, the frame rate and the GUI that the game draws.</summary>
public class EngineWorkTests : GameTest
{
	[Fact]
	public void TheCameraComesBackToItsStartAfterAThrow()
	{
		Run("click PlayButton", "wait 1", "touch S_1");
		CameraMovementController camWork = Game.cam_movement;
		Assert.True(camWork.enabled);
		Transform cam = camWork.cam;
		float start = camWork.initialCamTransform.z;
		// Pushing the camera off its start shows that the controller, still enabled after the
		// touch, pulls it back within the second.
		cam.position = cam.position + new Vector3(0f, 0f, 0.3f);
		Run("wait 1");
		Assert.Equal(start, cam.position.z, 4);
		Assert.False(camWork.enabled);
		Assert.False(camWork.camMove);
		Throw("S_2");
		Assert.Equal(501 - 1 - 2, Game.TotalPlayerScore);
	}

	[Fact]
	public void TheFrameRateTheProgressBarAndTheResizedText()
	{
		Run("wait 1");
		// realtimeSinceStartup reads the host's game time, so the counter reports exactly 60.
		Assert.Equal(60f, Find("Main Camera").GetComponent<FPS>().fps, 0);
		Assert.Equal(15, Find("CoinsText").GetComponent<GUIText>().fontSize);

		GameManager._instance.IsLodingScreen(true);
		Find("LoadingBar").GetComponent<ProgressBar>().progressValue = 0.5f;
		Run("wait 0.1");
		// 200 x 20 at scale 1 and 1024 wide is 204.8 x 20.48, centred on (512, 691.2).
		Assert.Contains("Group (410, 681, 205x20)", EngineHost.Drawn);
		// The second group is the filled part: half of 204.8 is 102.4, recorded as 102.
		Assert.Contains("Group (410, 681, 102x20)", EngineHost.Drawn);
		Assert.Contains("Box (410, 681, 205x20) BarFull", EngineHost.Drawn);
	}
}
