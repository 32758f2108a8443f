/*
 * Connects the Unity game to the Android activity. Login, account switching, payment,
 * notifications and device queries are forwarded by method name through sendToAndroid, and login
 * data comes back as a JSON string to U3D_TryLogin. A successful login fills the token fields and
 * the mIps server list, builds uid and hands it to the UI. ChargeCoin and FreshVcoin reuse those
 * fields, so they depend on login having run first. Their requests go to each server URL in turn
 * through TryAllUrls, and the server that answers moves to the front of mIps and is remembered in
 * PlayerPrefs.
 */
using UnityEngine;
using System.Collections.Generic;
using InterMsg;

public class Recieve:MonoBehaviour
{
	private const string fromId = "1";//联运ID
	
	public bool mIsConnecting = false;
	private IpAddr[] mIps;
	private string mOpenId;
	private string mPf;
	private string mPfKey;
	private string mPay_token;
	private string mAccess_token;
	private string mWxAccessToken;
	private string mWxRefreshToken;
	/// <summary>
	/// Amount from the last ChargeCoin call. FreshVcoin also posts it, and it is reset to 0 when
	/// the refresh finishes, whether it succeeds or fails.
	/// </summary>
	private int mCoinNum;

	
	public string uid=string.Empty;
	
	// 0 qq平台 1 微信平台
	private int mPlatform = -1;

	private void Update()
	{
		// Escape also fires for the Android back button, which here asks the activity to show its
		// quit dialog.
		if(Input.GetKeyDown(KeyCode.Escape))
		{
			sendToAndroid("A_QuitDialog");
		}
	}
	
	
	public void Login()
	{
		// If mPlatform is still -1 (nothing chosen, or after Logout), neither branch runs and no
		// login is requested.
		if(mPlatform == 0)
		{
		//登录qq
		sendToAndroid("A_QQ_Login");
		}
		else if(mPlatform == 1)
		{
		//微信登录
		sendToAndroid("A_WeiXin_Login");
		}
	}
	
	public void QQ_Login()
	{
		
		mPlatform = 0;
		Login();
	}
	
	public void WeiXin_Login()
	{
		
		
		mPlatform = 1;
		Login();
	}
	
	/// <summary>
	/// A missing key or bad JSON throws, the empty catch drops the exception, and Enter_Game is not
	/// reached. SetupIps runs first so the server list exists before any later request.
	/// </summary>
	private void U3D_TryLogin(string loginData)
	{
		SetupIps();
		try {
			JsonData data = JsonMapper.ToObject(loginData);
			mOpenId = (string)data["openId"];
			mPf = (string)data["pf"];
			mPfKey = (string)data["pfKey"];
			mPay_token = (string)data["pay_token"];
			mAccess_token = (string)data["access_token"];
			mWxAccessToken = (string)data["wxAccessToken"];
			mWxRefreshToken = (string) data["wxRefreshToken"];
			Debug.Log(string.Format("openId={0}, pf={1}", 
									mOpenId, mPf));
			Enter_Game(mOpenId);			
		} catch {
		}
	}

	private void Enter_Game(string _openid)
	{
		// uid is the fixed prefix plus the openId, so openId abc gives yingyongbaojzsc_abc. Logout
		// clears it back to empty.
		uid = "yingyongbaojzsc_" + _openid;
		
		Dictionary<string, string> tDic = new Dictionary<string, string> ();
		tDic["uid"] = uid;		
		tDic["sessionId"] = string.Empty;
		tDic["pid"] = string.Empty;
		
		InterSource.Msgparam msgparam = new InterSource.Msgparam();
		msgparam.msgType = InterMsg.UI.UI_RECIEVE_LOGIN;
		msgparam.param = tDic;
		Global.mUIReceive.SendMessage("uiToui", msgparam);
		
		sendToAndroid("A_CheckUpdate", fromId);
	}

	public void SwitchAccount()
	{
		// Logout sets mPlatform to -1, so the value is saved here and restored to log in again on
		// the same platform.
		int platform = mPlatform;
		Logout();
		mPlatform = platform;
		Login();
	}
	
	public void OpenAccountsManager()
	{
		Global.Alert("暂不支持个人中心");
	}

	
	private void GetChargeCoinOK(WWW www)
	{
		// The URL that answered contains that server's address, so that server is moved to the
		// front for the next request.
		MoveIpToFirst(www.url);
						
		bool isRight = false;
		try {
			string serverId = DisplayMap.mServerId;
			string chrname = Global.mInterClient.mMainCharacter.mName;
			string cpid = (string)JsonMapper.ToObject(www.text.Trim())["cpid"];
			// isRight is set only after the cpid has been read. A failure in the lookups or the
			// parse leaves it false and shows the alert below. A throw from the Android call after
			// this line does not show it.
			isRight = true;
			sendToAndroid("A_ChargeCoin", cpid, serverId, uid, chrname, mCoinNum, mOpenId, mPay_token, mPf, mPfKey, mAccess_token, mWxAccessToken);
		} catch {
			
		}
		
		if (!isRight) {
			Global.Alert("充值暂不可用，请稍后再试");			
		}
			           
		Global.mUIReceive.GetComponent<UIMsgReceive>().JiaZai.SetActive(false);//点击充值后，进度轮关闭
	}
	
	private void GetChargeCoinError(List<WWW> www)
	{
		Global.Alert("充值服务器无响应，请稍后再试");
		
		Global.mUIReceive.GetComponent<UIMsgReceive>().JiaZai.SetActive(false);//点击充值后，进度轮关闭
	}
	
	/// <summary>
	/// Needs mIps from a prior login through SetupIps. One URL is built per server in their current
	/// order, with the last server that answered first.
	/// </summary>
	public void ChargeCoin(int coinNum)
	{
		mCoinNum = coinNum;
		//1.获取口令
		string[] urls = new string[mIps.Length];
		for (int i = 0; i < mIps.Length; i++) {
			urls[i] = GetClientUrl(mIps, i);
		}
		
		string serverId = DisplayMap.mServerId;
		string chrname = Global.mInterClient.mMainCharacter.mName;
		
		WWWForm form = new WWWForm();
		form.AddField("operation", "GET_CPID");
		form.AddField("zoneId", serverId);
		form.AddField("paytouser", uid);
		form.AddField("chrname", chrname);
		
		TryAllUrls tryAll = new TryAllUrls(this, urls, form, GetChargeCoinOK, GetChargeCoinError);
		tryAll.Connect();
		
	}

	private void GetRefreshOK(WWW www)
	{
		mCoinNum = 0;
		MoveIpToFirst(www.url);
				
		// Always true here, because TryAllUrls calls the success handler only when error is null.
		if (www.error == null) {
			log("doFreshVcoin getSDKData.text = " + www.text.Trim());
		}
	}
	
	private void GetRefreshError(List<WWW> www)
	{
		mCoinNum = 0;
		Global.Alert("提取元宝无响应，请检查网络再试");
	}
	
	private void U3D_FreshVcoin(string param)
	{
		FreshVcoin();
	}
	
	public void FreshVcoin()
	{
		string[] urls = new string[mIps.Length];
		for (int i = 0; i < mIps.Length; i++) {
			urls[i] = GetClientUrl(mIps, i);
		}
		
		string serverId = DisplayMap.mServerId;
		string chrname = Global.mInterClient.mMainCharacter.mName;
		
		WWWForm form = new WWWForm();
		form.AddField("operation", "CHECK_MONEY");
		form.AddField("openid", mOpenId);
		form.AddField("pay_token", mPay_token);
		form.AddField("pf", mPf);
		form.AddField("pfkey", mPfKey);
		form.AddField("access_token", mAccess_token);
		form.AddField("zoneId", serverId);
		form.AddField("paytouser", uid);
		form.AddField("chrname", chrname);
		// No platform field is added below when mPlatform is -1.
		form.AddField("coinNum", mCoinNum);
		// 区分平台
		if(mPlatform == 0)
		{
			form.AddField("platform", "qq");
		}
		else if(mPlatform == 1)
		{
			form.AddField("platform", "weixin");
		}
		
		// 刷新元宝时不需要wxAccessToken
		TryAllUrls tryAll = new TryAllUrls(this, urls, form, GetRefreshOK, GetRefreshError);
		tryAll.Connect();
	}





	private void Logout()
	{
		uid = string.Empty;
		mPlatform = -1;
		
		sendToAndroid("A_Logout");
	}
	
	public void isSessionValid()
	{
		Global.mUIReceive.SendMessage("IsBackToLogin", true);
		mIsConnecting = false;
	}
	
	private void U3D_BackToLogin(string param)
	{
		// With no DisplayMap.mTarget, login starts again directly. Otherwise the UI is sent
		// UI_GUANBI_DENGLU instead.
		if(DisplayMap.mTarget == null)
		{
			Login();
		}
		else
		{
			InterSource.Msgparam msgparam = new InterSource.Msgparam();
			msgparam.msgType=InterMsg.UI.UI_GUANBI_DENGLU;
			Global.mUIReceive.SendMessage("uiToui", msgparam);
		}
	}

	private void SetupIps()
	{
		// Runs only once, so later logins keep the current order, including any promotion already
		// made.
		if (mIps == null) {
			mIps = Initializer.GetInstance().GetAllIps();
			if (PlayerPrefs.HasKey("login_best_ip")) {
				string bestIp = PlayerPrefs.GetString("login_best_ip");
				// The saved value is a bare address, which MoveIpToFirst(string) finds by
				// substring match.
				MoveIpToFirst(bestIp);
			}
		}
	}
	
	private void MoveIpToFirst(int index)
	{
		if (mIps == null || index < 0 || index >= mIps.Length) {
			return;
		}
		
		// Swaps rather than shifts: for [A, B, C] and index 2, the order becomes [C, B, A].
		if (index != 0) {
			IpAddr temp = mIps[0];
			mIps[0] = mIps[index];
			mIps[index] = temp;
		}
		
		// Stored even when index is 0, so the first address is persisted for SetupIps on the next
		// launch.
		PlayerPrefs.SetString("login_best_ip", mIps[0].Ip);
	}
	
	private void MoveIpToFirst(string ip)
	{
		if (mIps == null) {
			return;
		}
		// The search starts at 1. If no later entry matches, index stays 0 and only the current
		// first address is saved again.
		int index = 0;
		for (int i = 1; i < mIps.Length; i++) {
			if (ip.Contains(mIps[i].Ip)) {
				index = i;
				break;
			}
		}
		
		// Catches an empty mIps, where index 0 is out of range.
		if (index < 0 || index >= mIps.Length) {
			return;
		}
		
		MoveIpToFirst(index);
	}
	
	private string GetClientUrl(IpAddr[] allIps, int index)
	{
		if (allIps == null || index < 0 || index >= allIps.Length) {
			return null;
		}
		
		// allIps[index] is formatted through its string conversion, not through its Ip field.
		return string.Format("http://{0}/yingyongbao_jzsc2/client.php", allIps[index]);
	}

	public void addNotify(int hour, int minute, string title, string content)
	{
		sendToAndroid("A_AddNotify", hour, minute, title, content);
	}

	const string SDK_JAVA_CLASS = "com.tencent.tmgp.jianzhishacheng.MainActivity";
	
	public void setNotifyEnabled(bool enabled)
    {
        // Calls a static method on a fixed Java class, unlike sendToAndroid, which calls instance
        // methods on the current activity.
        using(AndroidJavaClass ajc = new AndroidJavaClass(SDK_JAVA_CLASS))
            ajc.CallStatic("A_SetNotifyEnabled", enabled);
    }

	private void sendToAndroid(string method, params object[] args)
	{
		// Each call looks up UnityPlayer.currentActivity again and invokes the named Java method
		// with args.
		using(AndroidJavaClass ajc = new AndroidJavaClass("com.unity3d.player.UnityPlayer")) {
            AndroidJavaObject jo = ajc.GetStatic<AndroidJavaObject>("currentActivity");
            jo.Call(method, args);
        }
	}

	private T getFromAndroid<T>(string method, params object[] args)
	{
		using(AndroidJavaClass ajc = new AndroidJavaClass("com.unity3d.player.UnityPlayer")) {
            AndroidJavaObject jo = ajc.GetStatic<AndroidJavaObject>("currentActivity");
            // Same lookup as sendToAndroid, but returns the Java method's result converted to T.
            return jo.Call<T>(method, args);
        }
	}

	public float getBatteryPercent()
	{
		return getFromAndroid<float>("A_GetBatteryPercent");
	}

	private void log(string msg)
	{
		Debug.Log(msg);
	}

	public string getChannel()
	{
		// A fixed channel string, not asked from Android as getVersion is.
		return "Android_yingyongbaolhzt";
	}

	public string getVersion()
	{
		return getFromAndroid<string>("A_GetVersion");
	}


}
