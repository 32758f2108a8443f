/*
 * Holds which screen the exit button leaves; the enum has one value.
 */
using UnityEngine;

// 游戏界面的退出按钮：OutTarget 为点击时要退出的界面
public class GamePanelOut : MonoBehaviour
{
	public enum PanelName
	{
		QUITRECHARGEACTIVITY
	}

	public PanelName OutTarget;
}
