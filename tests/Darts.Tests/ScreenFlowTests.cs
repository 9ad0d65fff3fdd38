/*
 * Checks the screen manager's timing. A new screen enters while the old one exits, clicks are
 * ignored until it settles, and the old screen object goes a little later. Also checks that a
 * disabled button ignores clicks, and that ProjectileVelocity gives a launch speed whose arc
 * passes through the target.
 */
using UnityEngine;
using Xunit;

public class ScreenFlowTests : GameTest
{
	[Fact]
	public void ScreensSettleBeforeTakingClicksAndLeaveOverHalfASecond()
	{
		ScreenManager screens = Game._ScreenManager;
		GameObject main = Find("MainScreen(Clone)");
		Run("click StoreButton", "wait 0.2");
		// The store is still coming in and the main screen still leaving.
		GUIItemsManager store = Find("StoreScreen(Clone)").GetComponent<GUIItemsManager>();
		Assert.Equal(eGUI_ITEMS_MANAGER_STATE.Entering, store.meState);
		Assert.Equal(eGUI_ITEMS_MANAGER_STATE.Exiting, main.GetComponent<GUIItemsManager>().meState);
		Assert.Equal("MainScreen", screens._PrevScreen);
		// The store is still entering, so the click does nothing and the store stays.
		Run("click BackButton");
		Assert.True(Shown("StoreScreen"));
		Run("wait 0.15");
		Assert.Equal(eGUI_ITEMS_MANAGER_STATE.Settled, store.meState);
		// At 0.35 s the main screen still exists; by 0.55 s it is gone.
		Assert.True(main != null);
		Run("wait 0.2");
		Assert.True(main == null);

		Run("click BackButton", "wait 1");
		Assert.True(Shown("MainScreen"));
		Assert.False(Shown("StoreScreen"));
		// Leaving the store also removes its sub-screen.
		Assert.False(Shown("Boards_subScreen"));
		Assert.Equal("StoreScreen", screens._PrevScreen);
	}

	[Fact]
	public void AClickOnADisabledButtonIsIgnored()
	{
		Run("click StoreButton", "wait 1");
		Find("BoardsBuy2").GetComponent<GUIItemButton>().enabled = false;
		Run("click BoardsBuy2");
		// BoardsBuy2 costs 3000, so an unchanged 5000 shows the purchase did not happen.
		Assert.Equal(5000, PlayerPrefs.GetInt("dart_coins_value"));
	}

	[Fact]
	public void TheLaunchSpeedLandsTheDartOnItsTarget()
	{
		var dart = new GameObject("Dart");
		dart.transform.position = new Vector3(0.1f, 1.6f, -0.2f);
		var target = new Vector3(-0.3f, 1.2f, 2.4f);
		// 10f is the launch angle in degrees, as the check below uses it.
		float speed = ProjectileVelocity.InitialVelocity(target, dart.transform, 10f);
		Vector3 flat = target - dart.transform.position;
		float distance = Mathf.Sqrt(flat.x * flat.x + flat.z * flat.z);
		// Flight time is the flat distance over the horizontal speed. The height then follows v
		// sin θ t + g t² / 2 and must equal the target's rise.
		float time = distance / (speed * Mathf.Cos(10f * Mathf.Deg2Rad));
		float height = speed * Mathf.Sin(10f * Mathf.Deg2Rad) * time + Physics.gravity.y * time * time / 2f;
		Assert.Equal(target.y - dart.transform.position.y, height, 4);
	}
}
