/*
 * Reads settings.json from the application's base directory and returns the server addresses
 * listed in it. GetInstance lazily creates one shared instance. The file is read and parsed again
 * on every call, so a changed file takes effect on the next call.
 */
using System;
using System.IO;

// 读取随游戏发布的 settings.json（服务器地址）
public class Initializer
{
	private static Initializer mInstance;

	public static Initializer GetInstance()
	{
		if(mInstance == null)
		{
			mInstance = new Initializer();
		}
		return mInstance;
	}

	// 充值服务器地址，按优先顺序
	public IpAddr[] GetAllIps()
	{
		JsonData list = ReadSettings()["rechargeServers"];
		IpAddr[] ips = new IpAddr[list.Count];
		for(int i = 0; i < list.Count; i++)
		{
			// Each rechargeServers entry is read as a string, and the array keeps the file's
			// order.
			ips[i] = new IpAddr((string)list[i]);
		}
		return ips;
	}

	// 游戏服务器地址
	public IpAddr GetGameServer()
	{
		return new IpAddr((string)ReadSettings()["gameServer"]);
	}

	private JsonData ReadSettings()
	{
		return JsonMapper.ToObject(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "settings.json")));
	}
}
