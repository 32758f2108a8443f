using System;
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

	// frames until it holds, within 10 s
	private static void Until(Func<bool> done)
	{
		DateTime end = DateTime.Now.AddSeconds(10);
		while(!done())
		{
			Assert.True(DateTime.Now < end, "timed out");
			EngineLoop.Run(0.1f);
		}
	}

	[Fact]
	public void PlatformLoginEntersTheGameWithACharacterNamedFromTheUid()
	{
		Host.Deliver(Login("p1", ",\"wxRefreshToken\":\"r\""));
		Until(() => DisplayMap.mTarget != null);
		Assert.Equal("p1", Global.mInterClient.mMainCharacter.mName);
		Assert.True(mUI._LoginController.GameCon.activeSelf);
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
