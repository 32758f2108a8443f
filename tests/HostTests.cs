using System;
using System.Collections.Generic;
using InterSource;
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
		Host.Deliver("Activity ShowPanel zhizunhuiyuan");
		Assert.Equal(1, Count(mUI.mActivity, "zhizunhuiyuan"));
		Host.Deliver("Activity CloseButton_Click");
		Assert.Equal(0, Count(mUI.mActivity, "zhizunhuiyuan"));
	}

	[Fact]
	public void LoaderCodeOpensItsPanelOnceWithTheMessage()
	{
		Msgparam param = new Msgparam();
		param.msgType = UIMsgReceive.UI_OPEN_OFFLINE;
		param.param = new Dictionary<object, object> { { "msg", "离线 2 小时" } };
		Global.mUIReceive.SendMessage("uiToui", param);
		Global.mUIReceive.SendMessage("uiToui", param);
		Offline[] panels = mUI._BGController.gameObject.GetComponentsInChildren<Offline>();
		Assert.Single(panels);
		Assert.Equal("离线 2 小时", panels[0].GetComponent<UILabel>().text);
	}

	[Fact]
	public void IsBackToLoginFalseTearsDownToTheLoginScreen()
	{
		InGame();
		Host.Deliver("Activity ShowPanel richanghuodong");
		Host.Deliver("UIMsgReceive IsBackToLogin false");
		Assert.False(mUI._LoginController.GameCon.activeSelf);
		Assert.True(mUI._LoginController.mBg.activeSelf);
		Assert.True(mUI.loginPanel != null);
		Assert.Equal(0, Count(mUI.mActivity, "richanghuodong"));
		Assert.Null(DisplayMap.mTarget);
		Assert.Equal(UIMsgReceive.BackStateFromGame.BACK_STATE_LOGIN, mUI.mBackState);
	}

	[Fact]
	public void BackToSelectCharEndsAtTheCharacterSelect()
	{
		InGame();
		Host.Deliver("UIMsgReceive BackToSelectChar");
		Assert.True(mUI.selectCharacterPanel != null);
		Assert.True(mUI.loginPanel == null);
		Assert.False(mUI._LoginController.GameCon.activeSelf);
		Assert.True(mUI._LoginController.mBg.activeSelf);
		Assert.False(mUI.JiaZai.activeSelf);
		Assert.Null(DisplayMap.mTarget);
	}

	[Fact]
	public void ShowNoNetworkTipsOpensThePanelOnce()
	{
		Host.Deliver("UIMsgReceive ShowNoNetworkTips");
		Host.Deliver("UIMsgReceive ShowNoNetworkTips");
		Assert.True(mUI.noNetworkTipsPanel != null);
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

		mUI.mDisposeFlag[3] = true;
		mUI.mDisposeFlag[4] = true;
		Host.Deliver("UIMsgReceive ActivityNumHangder 3");
		Assert.Equal(1, mUI.littleMap.mActivityNum);

		mUI.Windows_BG.localPosition = new Vector3(300f, 200f, -7f);
		Host.Deliver("UIMsgReceive WindowsOpenAnim");
		Assert.Equal(new Vector3(0f, 0f, -7f), mUI.Windows_BG.localPosition);

		Host.Deliver("UIMsgReceive ResetOtherPlayPanelPos");
		Assert.Equal(mUI.OplayerS.transform, mUI.OplayerS.PortraitPanel.transform.parent);
		Assert.Equal(-374.67f, mUI.OplayerS.PortraitPanel.transform.localPosition.y);
	}
}
