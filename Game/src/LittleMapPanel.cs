/*
 * Counts the pending activities for the little map from UIMsgReceive.mDisposeFlag and keeps a flag
 * for showing the tip.
 */
using System.Linq;
using UnityEngine;

// 小地图（LoginController.LittleMap 上的组件）
public class LittleMapPanel : MonoBehaviour
{
	public bool mShowTips;		//小地图上的活动提示
	public int mActivityNum;	//待处理的活动数

	public void CancelTips()
	{
		mShowTips = false;
	}

	// 重新统计待处理的活动
	public void SetActivityParam()
	{
		UIMsgReceive ui = Global.mUIReceive.GetComponent<UIMsgReceive>();
		// Counts the true entries: {25: true, 1: false} gives 1, and a dictionary not yet created
		// gives 0.
		mActivityNum = ui.mDisposeFlag == null ? 0 : ui.mDisposeFlag.Values.Count(pending => pending);
	}
}
