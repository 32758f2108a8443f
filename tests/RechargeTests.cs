using System;
using System.Collections.Generic;
using InterMsg;
using UnityEngine;
using Xunit;

// Platform login and recharge through Recieve, as the host delivers the Android side's lines; the
// recharge-server stand-in runs at the addresses of the settings.
public class RechargeTests : SceneTest
{
	private const string LOGIN = "Recieve U3D_TryLogin {\"openId\":\"o1\",\"pf\":\"qq_m\",\"pfKey\":\"pk\",\"pay_token\":\"pt\",\"access_token\":\"at\",\"wxAccessToken\":\"\",\"wxRefreshToken\":\"\"}";

	private List<RechargeServer.Server> mServers = new List<RechargeServer.Server>();

	// The platform login; the game's connect to its server (none runs here) has failed and shown the
	// no-network tips, so no event of it is left for the next test
	private void Login()
	{
		Host.Deliver(LOGIN);
		Until(() => mUI.noNetworkTipsPanel != null);
	}

	// In the game as the game server left it: its zone and the character
	private void InGame()
	{
		DisplayMap.mServerId = "3";
		Global.mInterClient.mMainCharacter = new InterCharacter();
		Global.mInterClient.mMainCharacter.mName = "hero";
	}

	public override void Dispose()
	{
		foreach (RechargeServer.Server s in mServers)
		{
			s.Stop();
		}
		base.Dispose();
	}

	// The recharge addresses of the settings: a stand-in listens on those marked live; the first is
	// tried first (as the last best address)
	private void Listen(params bool[] live)
	{
		IpAddr[] ips = Initializer.GetInstance().GetAllIps();
		for (int i = 0; i < ips.Length; i++)
		{
			if (live[i])
			{
				mServers.Add(RechargeServer.Server.Start(int.Parse(ips[i].Ip.Split(':')[1])));
			}
		}
		PlayerPrefs.SetString("login_best_ip", ips[0].Ip);
	}

	private void RunUntil(string text)
	{
		for (int i = 0; i < 100 && !mOut.ToString().Contains(text); i++)
		{
			EngineLoop.Run(0.1f);
		}
	}

	[Fact]
	public void ChargeCoinFallsOverToTheLiveAddressAndKeepsIt()
	{
		Listen(false, true);
		Host.Deliver("Recieve QQ_Login");
		Login();
		InGame();
		mUI.JiaZai.SetActive(true);
		Host.Deliver("Recieve ChargeCoin 60");
		RunUntil("A_ChargeCoin");

		// the cpid the stand-in made from zoneId, paytouser and chrname goes to Android's billing
		Assert.Contains("[Android] A_ChargeCoin(3_yingyongbaojzsc_o1_hero, 3, yingyongbaojzsc_o1, hero, 60, o1, pt, qq_m, pk, at, )", mOut.ToString());
		Assert.Equal(Initializer.GetInstance().GetAllIps()[1].Ip, PlayerPrefs.GetString("login_best_ip"));
		Assert.False(mUI.JiaZai.activeSelf);
	}

	[Fact]
	public void ChargeCoinWithEveryAddressDeadAlertsAndHidesTheSpinner()
	{
		Listen(false, false);
		Login();
		InGame();
		mUI.JiaZai.SetActive(true);
		Host.Deliver("Recieve ChargeCoin 60");
		RunUntil("[Alert]");

		Assert.Contains("[Alert] 充值服务器无响应，请稍后再试", mOut.ToString());
		Assert.DoesNotContain("A_ChargeCoin", mOut.ToString());
		Assert.False(mUI.JiaZai.activeSelf);
	}
}
