/*
 * OutTip sets a flag marking the new-function tip as put away.
 */
using UnityEngine;

// 快捷栏上的新功能提示
public class NewFunctionTip : MonoBehaviour
{
	public bool mIsOut;		//已收起

	public void OutTip()
	{
		mIsOut = true;
	}
}
