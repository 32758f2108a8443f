/*
 * Stores the talk id and shows the given text on the recharge-activity panel's required UILabel.
 */
using UnityEngine;

// 充值活动界面
[RequireComponent(typeof(UILabel))]
public class RechargeActivity : MonoBehaviour
{
	public UIMsgReceive _UiMsgReceive;
	public int mTalkId;

	public void Init(int talkid, string msg)
	{
		mTalkId = talkid;
		GetComponent<UILabel>().text = msg;
	}
}
