// 服务器地址 host:port
public class IpAddr
{
	public string Ip;

	public IpAddr(string ip)
	{
		Ip = ip;
	}

	/// <summary>
	/// Returns the stored text as it is, for example "host:7000".
	/// </summary>
	public override string ToString()
	{
		return Ip;
	}
}
