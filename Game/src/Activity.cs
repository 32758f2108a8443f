/*
 * Shows one activity panel at a time and routes its button clicks back here. ShowPanel destroys
 * any open panel, instantiates the prefab matching a key string, and parents it under this object.
 * It names the panel after that key and points every UIButtonMessage inside it at this GameObject.
 * CloseButton_Click reads that name back to pick the message kind it sends through uiMsgRec. So
 * ShowPanel must have run before a close click arrives.
 */
using UnityEngine;

public class Activity : MonoBehaviour {

    public GameObject shouchonglibaoPref;//首冲礼包界面
    public GameObject huangjinwuqiPref;//黄金武器界面
    public GameObject zhongjijinengPref;//终极技能界面
    public GameObject qianwanfuweng1Pref;//灵符赐福界面
    public GameObject qianwanfuweng2Pref;//灵符赐福界面
    public GameObject zhuguangbaoqiPref;//至尊宝器界面
    public GameObject zhizunhuiyuanPref;//至尊会员界面
    public GameObject richanghuodongPref;//每日活动界面

	/// <summary>
	/// Holds the single open panel. Its name is the key passed to ShowPanel, and null means no
	/// panel is open.
	/// </summary>
	private GameObject	activityPanel;//活动主界面容器

    public UIMsgReceive uiMsgRec;

	void Start () {
    
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    public GameObject ShowPanel(string name)
    {
        // Destroying the previous panel first keeps at most one panel alive under this object.
        if (activityPanel != null)
        {
            Destroy(activityPanel);
            activityPanel = null;
        }


        // The name must be one of the seven keys below, otherwise activityPanel stays null when
        // its transform is used next.
        switch (name)
        {
            case "shouchonglibao":
                {
                    activityPanel = Instantiate(shouchonglibaoPref) as GameObject;
                    // Setting the name to the key is what lets CloseButton_Click identify which
                    // panel is open.
                    activityPanel.name = name;
                    break;
                }
            case "huangjinwuqi":
                {
                    activityPanel = Instantiate(huangjinwuqiPref) as GameObject;
                    activityPanel.name = name;
                    break;
                }
            case "zhongjijineng":
                {
                    activityPanel = Instantiate(zhongjijinengPref) as GameObject;
                    activityPanel.name = name;
                    break;
                }
            case "qianwanfuweng":
                {
                    activityPanel = Instantiate(qianwanfuweng1Pref) as GameObject;
                    activityPanel.name = name;
                    break;
                }
            case "zhizunhuiyuan":
                {
                    activityPanel = Instantiate(zhizunhuiyuanPref) as GameObject;
                    activityPanel.name = name;
                    break;
                }
            case "zhuguangbaoqi":
                {
                    activityPanel = Instantiate(zhuguangbaoqiPref) as GameObject;
                    activityPanel.name = name;
                    break;
                }
            case "richanghuodong":
                {
                    activityPanel = Instantiate(richanghuodongPref) as GameObject;
                    activityPanel.name = name;
                    break;
                }
        }

        // The panel becomes a child of this object, so the fixed local position and unit scale are
        // relative to it.
        activityPanel.transform.parent = transform;
        activityPanel.transform.localPosition = new Vector3(0, 0, -10);
        activityPanel.transform.localScale = new Vector3(1, 1, 1);

        //设置正常按钮回调对象
        UIButtonMessage[] ubm = activityPanel.GetComponentsInChildren<UIButtonMessage>();
        for (int i = 0; i < ubm.Length; i++)
        {
            ubm[i].target = gameObject;
        }

        return activityPanel;
    }

    /// <summary>
    /// Destroys the open panel and clears the reference so a later ShowPanel starts fresh.
    /// </summary>
    public void QuitPanel()
    {
        Destroy(activityPanel);
        activityPanel = null;
    }

    //活动回调
    void OpenButton_Click()
    {

    }

    void CloseButton_Click()
    {
        InterSource.Msgparam param = new InterSource.Msgparam();
        // The key stored in ShowPanel picks the message kind, and an unmatched name leaves msgType
        // at its default.
        switch (activityPanel.name)
        {
            case "shouchonglibao":
                param.msgType = (int)InterSource.MsgKind.MakeUpGiftPackMenu;
                break;
            case "huangjinwuqi":
                param.msgType = (int)InterSource.MsgKind.GoldenWeaponMenu;
                break;
            case "zhongjijineng":
                param.msgType = (int)InterSource.MsgKind.UlitmateskillMenu;
                break;
            case "qianwanfuweng":
                param.msgType = (int)InterSource.MsgKind.PingoneTestMenu;
                break;
            case "zhizunhuiyuan":
                param.msgType = (int)InterSource.MsgKind.SupremeMembershipMenu;
                break;
            case "zhuguangbaoqi":
                param.msgType = (int)InterSource.MsgKind.SupremeTreasureMenu;
                break;
            case "richanghuodong":
                param.msgType = (int)InterSource.MsgKind.DailyActivityMenu;
                break;
        }
        // The chosen menu kind is passed on to the message receiver.
        uiMsgRec.uiToui(param);
    }

    //充值返回按钮
    void RechargeButton_Click()
    {

    }

    //领取按钮
    void GetButton_Click()
    {

    }
}
