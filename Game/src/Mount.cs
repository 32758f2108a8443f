/*
 * Shows the given text on the mount panel's required UILabel.
 */
using UnityEngine;

// 坐骑界面
[RequireComponent(typeof(UILabel))]
public class Mount : MonoBehaviour
{
	public UIMsgReceive mUiMsgReceive;

	public void Init(string msg)
	{
		GetComponent<UILabel>().text = msg;
	}
}
