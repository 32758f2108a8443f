// The engine's part: builds in code the scene that Unity would load (the
// objects named as the scripts and the Android side address them, their components and the
// references the inspector sets), runs Awake/Start and the frames, and delivers each line of
// standard input "<GameObject> <method> [argument]" with SendMessage, as Android's
// UnitySendMessage and NGUI's button messages do; "wait <seconds>" runs frames for that long;
// "key Escape" presses the key (Android's back button) for the next frame. A line that fails is
// printed on stderr, as Unity logs a failed SendMessage, and the next line goes on.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Reflection;
using LitJson;
using UnityEngine;

public static class Host
{
	private static GameObject mUIRoot;
	private static List<string> mShown = new List<string>();	//what the UI showed after the last line

	static void Main()
	{
		BuildScene();
		string line;
		while((line = Console.ReadLine()) != null)
		{
			Deliver(line);
		}
		Global.mInterClient.DestroyTheEnd();
	}

	// The scene, then its first frame (Awake, Start)
	public static void BuildScene()
	{
		// What the Android side answers (settings.json)
		JsonData settings = JsonMapper.ToObject(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "settings.json")));
		AndroidJavaObject.mAnswers["A_GetVersion"] = (string)settings["version"];
		AndroidJavaObject.mAnswers["A_GetBatteryPercent"] = double.Parse(settings["batteryPercent"].ToJson(), CultureInfo.InvariantCulture);

		GameObject cam = new GameObject("Main Camera");
		cam.AddComponent<Camera>();
		mUIRoot = new GameObject("UI Root");
		GameObject uiCam = Child("Camera", mUIRoot);
		UICamera.mainCamera = uiCam.AddComponent<Camera>();
		uiCam.AddComponent<UICamera>();
		Global.mUISound = Child("UISound", mUIRoot).AddComponent<AudioSource>();

		// The login screen; the game's screen and little map stay hidden until the game is entered
		LoginController login = Child("LoginController", mUIRoot).AddComponent<LoginController>();
		login.mBg = Child("LoginBg", login.gameObject);
		login.BullentinPanel = Child("BullentinPanel", login.gameObject);
		login.mAuthenTips = Child("AuthenTips", login.gameObject);
		login.tipsText = Child("TipsText", login.mAuthenTips).AddComponent<UILabel>();
		login.GameCon = Child("GameCon", mUIRoot);
		login.LittleMap = Child("LittleMap", mUIRoot);

		UIMsgReceive ui = Child("UIMsgReceive", mUIRoot).AddComponent<UIMsgReceive>();
		ui._LoginController = login;
		ui.littleMap = login.LittleMap.AddComponent<LittleMapPanel>();
		ui.GameCameraEffect = cam.AddComponent<GameCameraEffect>();
		ui._BGController = Child("BGController", mUIRoot).AddComponent<BGController>();
		ui.Windows = Child("Windows", mUIRoot);
		ui.Windows_BG = Child("Windows_BG", ui.Windows).transform;
		ui.JiaZai = Child("JiaZai", mUIRoot);
		ui._GamePanelController = Child("GamePanel", login.GameCon).AddComponent<GamePanelController>();
		ui._GamePanelOut = ui._GamePanelController.gameObject.AddComponent<GamePanelOut>();
		ui.mShortcutBar = Child("ShortcutBar", login.GameCon).AddComponent<ShortcutBar>();
		ui.mShortcutBar.NewFunctionTip = Child("NewFunctionTip", ui.mShortcutBar.gameObject).AddComponent<NewFunctionTip>();
		ui.LeftTaskPanel = Child("LeftTaskPanel", login.GameCon);
		ui.mTaskTips = Child("TaskTips", login.GameCon);
		ui._HDTS = Child("HDTS", login.GameCon).AddComponent<HDTS>();
		ui.OplayerS = Child("OtherPlayerPanel", login.GameCon).AddComponent<OtherPlayerPanel>();
		ui.OplayerS.PortraitPanel = Child("PortraitPanel", ui.OplayerS.gameObject).AddComponent<UIPanel>();
		ui._tenLoopSound = Child("TenLoopSound", mUIRoot).AddComponent<TenLoopSound>();
		ui._smelterTipsSound = Child("SmelterTipsSound", mUIRoot).AddComponent<SmelterTipsSound>();
		ui._sceneSound = Child("SceneSound", mUIRoot).AddComponent<SceneSound>();
		ui._gameMsgReceive = Child("GameMsgReceive", mUIRoot).AddComponent<GameMsgReceive>();
		ui._xmlDataParse = Child("XmlDataParse", mUIRoot).AddComponent<XmlDataParse>();
		ui._ChatMessage = Child("ChatMessage", mUIRoot).AddComponent<ChatMessage>();
		ui.m_Recieve = new GameObject("Recieve").AddComponent<Recieve>();

		Activity activity = Child("Activity", mUIRoot).AddComponent<Activity>();
		activity.uiMsgRec = ui;
		ui.mActivity = activity;
		activity.shouchonglibaoPref = Prefab("Activity/shouchonglibao");
		activity.huangjinwuqiPref = Prefab("Activity/huangjinwuqi");
		activity.zhongjijinengPref = Prefab("Activity/zhongjijineng");
		activity.qianwanfuweng1Pref = Prefab("Activity/qianwanfuweng1");
		activity.zhuguangbaoqiPref = Prefab("Activity/zhuguangbaoqi");
		activity.zhizunhuiyuanPref = Prefab("Activity/zhizunhuiyuan");
		activity.richanghuodongPref = Prefab("Activity/richanghuodong");

		foreach(GameObject hidden in new GameObject[] { login.mAuthenTips, login.GameCon, login.LittleMap, ui.JiaZai, ui.mTaskTips, ui._HDTS.gameObject })
		{
			hidden.SetActive(false);
		}
		EngineLoop.RunFrame();
		mShown = Shown();
	}

	// One line: "wait <seconds>", "key <KeyCode>", or "<GameObject> <method> [argument]" then a frame
	public static void Deliver(string line)
	{
		string[] parts = line.Trim().Split(new char[] { ' ' }, 3, StringSplitOptions.RemoveEmptyEntries);
		if(parts.Length < 2)
		{
			return;
		}
		try
		{
			if(parts[0] == "wait")
			{
				EngineLoop.Run(float.Parse(parts[1], CultureInfo.InvariantCulture));
			}
			else if(parts[0] == "key")
			{
				Input.PressKey((KeyCode)Enum.Parse(typeof(KeyCode), parts[1]));
				EngineLoop.RunFrame();
			}
			else
			{
				GameObject target = GameObject.Find(parts[0]);
				if(target == null)
				{
					Console.Error.WriteLine("No GameObject " + parts[0]);
				}
				else if(parts.Length == 2)
				{
					target.SendMessage(parts[1]);
				}
				else if(!CallWithArguments(target, parts[1], parts[2].Trim()))
				{
					target.SendMessage(parts[1], Argument(target, parts[1], parts[2].Trim()));
				}
				EngineLoop.RunFrame();
			}
		}
		catch(Exception e)
		{
			Console.Error.WriteLine(line + ": " + (e is TargetInvocationException ? e.InnerException : e).Message);
		}
		PrintShown();
	}

	// The argument as the method's parameter type (int, float, bool); anything else stays a string
	private static object Argument(GameObject target, string method, string arg)
	{
		foreach(MonoBehaviour mb in target.GetComponentsInChildren<MonoBehaviour>())
		{
			foreach(MethodInfo m in mb.GetType().GetMethods(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance))
			{
				if(mb.gameObject == target && m.Name == method && m.GetParameters().Length > 0 && m.GetParameters()[0].ParameterType.IsPrimitive)
				{
					return Convert.ChangeType(arg, m.GetParameters()[0].ParameterType, CultureInfo.InvariantCulture);
				}
			}
		}
		return arg;
	}

	// A public method of several parameters (called by other scripts, as addNotify is): the
	// argument splits into them, each as its parameter's type
	private static bool CallWithArguments(GameObject target, string method, string arg)
	{
		foreach(MonoBehaviour mb in target.GetComponentsInChildren<MonoBehaviour>())
		{
			MethodInfo m = mb.GetType().GetMethod(method);
			if(mb.gameObject == target && m != null && m.GetParameters().Length > 1)
			{
				ParameterInfo[] ps = m.GetParameters();
				string[] values = arg.Split(new char[] { ' ' }, ps.Length);
				object[] args = new object[ps.Length];
				for(int i = 0; i < ps.Length; i++)
				{
					args[i] = Convert.ChangeType(values[i], ps[i].ParameterType, CultureInfo.InvariantCulture);
				}
				m.Invoke(mb, args);
				return true;
			}
		}
		return false;
	}

	// What the screen shows: the UI's objects that came or went since the last line
	private static void PrintShown()
	{
		List<string> shown = Shown();
		foreach(string name in shown)
		{
			if(!mShown.Contains(name))
			{
				Console.WriteLine("[UI] + " + name);
			}
		}
		foreach(string name in mShown)
		{
			if(!shown.Contains(name))
			{
				Console.WriteLine("[UI] - " + name);
			}
		}
		mShown = shown;
	}

	private static List<string> Shown()
	{
		List<string> shown = new List<string>();
		foreach(Transform t in mUIRoot.GetComponentsInChildren<Transform>())
		{
			Transform p = t;
			while(p != null && p.gameObject.activeSelf)
			{
				p = p.parent;
			}
			if(p == null && t.parent != null)
			{
				shown.Add(t.parent == mUIRoot.transform ? t.name : t.parent.name + "/" + t.name);
			}
		}
		return shown;
	}

	private static GameObject Child(string name, GameObject parent)
	{
		GameObject go = new GameObject(name);
		go.transform.parent = parent.transform;
		return go;
	}

	// A panel prefab as the inspector holds it (a blank placeholder)
	private static GameObject Prefab(string path)
	{
		return (GameObject)Resources.Load(path, typeof(GameObject));
	}
}
