/*
 * setMessage keeps the configuration data object for this panel's later use.
 */
using UnityEngine;

// 转生使者界面
public class Zhuanshengshizhe : MonoBehaviour
{
	public XmlDataParse mXmlDataParse;		//转生的配置数据

	public void setMessage(XmlDataParse xml)
	{
		mXmlDataParse = xml;
	}
}
