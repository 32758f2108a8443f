/*
 * Holds parsed configuration as string pairs that CleanData empties, plus a static flag for the
 * first time the task panel opens.
 */
using System.Collections.Generic;
using UnityEngine;

// 配置表数据
public class XmlDataParse : MonoBehaviour
{
	public static bool mIsFirstOpenTask = true;		//第一次打开任务

	public Dictionary<string, string> mData = new Dictionary<string, string>();

	public void CleanData()
	{
		mData.Clear();
	}
}
