using System;
using UnityEngine;
using Xunit;

// The scene that the host builds, driven by the host's own lines
public class HostTests : SceneTest
{
	// The game's screen as it is while playing
	private void InGame()
	{
		mUI._LoginController.GameCon.SetActive(true);
		mUI._LoginController.LittleMap.SetActive(true);
		mUI._LoginController.mBg.SetActive(false);
		// Set here so the teardown test can check that it is cleared again.
		DisplayMap.mTarget = new GameObject("Player").AddComponent<MainPlayer>();
	}

	private static int Count(Component parent, string name)
	{
		return Array.FindAll(parent.gameObject.GetComponentsInChildren<Transform>(), t => t.name == name).Length;
	}

	[Fact]
	public void ActivityKeepsOnePanelAndItsCloseButtonClosesItThroughUiToui()
	{
		Host.Deliver("Activity ShowPanel zhizunhuiyuan");
		// Sent twice to prove that a second ShowPanel adds no second copy.
		Host.Deliver("Activity ShowPanel zhizunhuiyuan");
		Assert.Equal(1, Count(mUI.mActivity, "zhizunhuiyuan"));
		Host.Deliver("Activity CloseButton_Click");
		Assert.Equal(0, Count(mUI.mActivity, "zhizunhuiyuan"));
	}

	// the teardown also closes the tips that opened (TipsNum)
	[Fact]
	public void IsBackToLoginFalseTearsDownToTheLoginScreen()
	{
		// The tips are opened before entering the game, so the teardown must also close them.
		Host.Deliver("UIMsgReceive ShowNoNetworkTips");
		InGame();
		Host.Deliver("Activity ShowPanel richanghuodong");
		Host.Deliver("UIMsgReceive IsBackToLogin false");
		Assert.False(mUI._LoginController.GameCon.activeSelf);
		Assert.True(mUI._LoginController.mBg.activeSelf);
		Assert.True(mUI.loginPanel != null);
		Assert.True(mUI.noNetworkTipsPanel == null);
		Assert.Equal(0, Count(mUI.mActivity, "richanghuodong"));
		Assert.Null(DisplayMap.mTarget);
		Assert.Equal(UIMsgReceive.BackStateFromGame.BACK_STATE_LOGIN, mUI.mBackState);
	}

	[Fact]
	public void ShowNoNetworkTipsOpensThePanelOnce()
	{
		Host.Deliver("UIMsgReceive ShowNoNetworkTips");
		Host.Deliver("UIMsgReceive ShowNoNetworkTips");
		Assert.True(mUI.noNetworkTipsPanel != null);
		// The second call must not instantiate another clone under _BGController.
		Assert.Equal(1, Count(mUI._BGController, "NoNetworkTips(Clone)"));
	}

	[Fact]
	public void ButtonMessagesRunToTheirEnd()
	{
		mUI.fuliPanel = new GameObject("Fuli");
		mUI.fuliFlag = true;
		Host.Deliver("UIMsgReceive CloseSpecialPanels");
		Assert.True(mUI.fuliPanel == null);
		Assert.False(mUI.fuliFlag);

		Host.Deliver("UIMsgReceive ShowNoNetworkTips");
		Host.Deliver("UIMsgReceive CloseAllLoginPanel");
		Assert.True(mUI.noNetworkTipsPanel == null);
		Assert.False(mUI._LoginController.BullentinPanel.activeSelf);

		mUI.Windows_BG.localPosition = new Vector3(300f, 200f, -7f);
		Host.Deliver("UIMsgReceive WindowsOpenAnim");
		// Only x and y are reset; z keeps -7.
		Assert.Equal(new Vector3(0f, 0f, -7f), mUI.Windows_BG.localPosition);

		Host.Deliver("UIMsgReceive ResetOtherPlayPanelPos");
		Assert.Equal(mUI.OplayerS.transform, mUI.OplayerS.PortraitPanel.transform.parent);
		Assert.Equal(-374.67f, mUI.OplayerS.PortraitPanel.transform.localPosition.y);
	}

	// each failure is printed on stderr and the next line still runs
	[Fact]
	public void AMistypedLineIsPrintedAndTheHostGoesOn()
	{
		// There are three malformed lines, each expected to print exactly one stderr line.
		Host.Deliver("Recieve ChargeCoin abc");
		Host.Deliver("wait x");
		Host.Deliver("Recieve addNotify 8");
		Assert.Equal(3, mErr.ToString().Split('\n', StringSplitOptions.RemoveEmptyEntries).Length);
		// Drops the three error lines so stderr holds only what the next line prints.
		mErr.GetStringBuilder().Clear();
		Host.Deliver("Recieve addNotify 8 30 title content");
		Assert.Contains("[Android] A_AddNotify(8, 30, title, content)", mOut.ToString());
	}
}
