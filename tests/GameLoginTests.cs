using System;
using System.Diagnostics;
using System.IO;
using GameServer;
using InterMsg;
using UnityEngine;
using Xunit;

// The platform login carried into the game through the host's scene, against the game-server
// stand-in on the port of the settings' "gameServer"
public class GameLoginTests : SceneTest
{
	private int mPort = int.Parse(Initializer.GetInstance().GetGameServer().Ip.Split(':')[1]);
	private Server mServer;

	public GameLoginTests()
	{
		mServer = Server.Start(mPort);
	}

	public override void Dispose()
	{
		Global.mInterClient.DestroyTheEnd();
		mServer.Stop();
		base.Dispose();
	}

	private static string Login(string openId, string lastKey)
	{
		return "Recieve U3D_TryLogin {\"openId\":\"" + openId + "\",\"pf\":\"qq\",\"pfKey\":\"k\",\"pay_token\":\"t\",\"access_token\":\"a\",\"wxAccessToken\":\"w\"" + lastKey + "}";
	}

	// in the game, the server's talk window opens the offline panel
	[Fact]
	public void PlatformLoginEntersTheGameWithACharacterNamedFromTheUid()
	{
		Host.Deliver(Login("p1", ",\"wxRefreshToken\":\"r\""));
		// uiToui's UI_RECIEVE_LOGIN hands the uid to the login controller
		Assert.Equal("yingyongbaojzsc_p1", mUI._LoginController.mUid);
		Assert.Contains("[Android] A_CheckUpdate(1)", mOut.ToString());
		Until(() => mUI.offLinePanel != null);
		Assert.Equal("p1", Global.mInterClient.mMainCharacter.mName);
		Assert.True(mUI._LoginController.GameCon.activeSelf);
		Assert.Equal("离线 0 分钟", mUI.offLinePanel.GetComponent<UILabel>().text);
	}

	[Fact]
	public void BackToSelectCharStaysAtTheSelectScreenUntilTheEnterButton()
	{
		Host.Deliver(Login("p4", ",\"wxRefreshToken\":\"r\""));
		Until(() => DisplayMap.mTarget != null);
		Host.Deliver("UIMsgReceive BackToSelectChar");
		Until(() => mUI._LoginController.mIsListed);
		EngineLoop.Run(0.3f);
		Assert.True(mUI.selectCharacterPanel != null);
		Assert.False(mUI._LoginController.GameCon.activeSelf);
		Assert.Null(DisplayMap.mTarget);

		Host.Deliver("LoginController EnterGame");
		Until(() => DisplayMap.mTarget != null);
		Assert.True(mUI.selectCharacterPanel == null);
		Assert.True(mUI._LoginController.GameCon.activeSelf);
	}

	// the server's flags count on the little map; ActivityNumHangder drops one
	[Fact]
	public void PendingActivitiesAreCountedAndDroppedOneByOne()
	{
		Host.Deliver(Login("p5", ",\"wxRefreshToken\":\"r\""));
		Until(() => mUI.littleMap.mActivityNum == 2);
		Host.Deliver("UIMsgReceive ActivityNumHangder " + UIMsgReceive.RECHARGEACTIVITY);
		Assert.Equal(1, mUI.littleMap.mActivityNum);
	}

	// the network library's example logs in with the game's uid: the game's session is closed
	[Fact]
	public void ASecondLoginWithTheSameUidShowsTheFirstGameItsTips()
	{
		Host.Deliver(Login("p6", ",\"wxRefreshToken\":\"r\""));
		Until(() => DisplayMap.mTarget != null);
		using(Process example = Process.Start("dotnet", new string[] { Path.Combine(AppContext.BaseDirectory, "Example.dll"), "127.0.0.1", mPort.ToString(), mUI._LoginController.mUid }))
		{
			Until(() => mUI._LoginController.mAuthenTips.activeSelf);
			example.WaitForExit();
		}
		Assert.Equal("账号已在别处登录", mUI._LoginController.tipsText.text);
	}

	[Fact]
	public void LoginDataWithAKeyMissingConnectsNothing()
	{
		int connects = 0;
		Action<object> count = p => connects += (int)p == 0 ? 1 : 0;	//0: a connection made
		InterClientEvent.INTER_NOTIFY_CONNECT += count;
		Host.Deliver(Login("p2", ""));
		EngineLoop.Run(0.5f);
		InterClientEvent.INTER_NOTIFY_CONNECT -= count;
		Assert.Equal(0, connects);
	}

	// the ping finds the server gone; GoConnectAgain logs in again to the server that is back
	[Fact]
	public void ADroppedConnectionInTheGameEntersAgainThroughGoConnectAgain()
	{
		Host.Deliver(Login("p3", ",\"wxRefreshToken\":\"r\""));
		Until(() => DisplayMap.mTarget != null);
		MainPlayer first = DisplayMap.mTarget;
		mServer.Stop();
		mServer = Server.Start(mPort);
		Until(() => DisplayMap.mTarget != null && DisplayMap.mTarget != first);
		Assert.Equal(UIMsgReceive.BackStateFromGame.BACK_STATE_CONNECTAGAIN, mUI.mBackState);
		Assert.Equal("p3", Global.mInterClient.mMainCharacter.mName);
	}
}
