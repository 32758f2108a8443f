/*
 * Shows or hides the whole panel object; CloseAllPanel hides the portrait by setting its alpha to
 * zero while it stays active.
 */
using UnityEngine;

// 其他玩家的界面
public class OtherPlayerPanel : MonoBehaviour
{
	public UIPanel PortraitPanel;	//头像

	public void OpenOtherPlayer(bool open)
	{
		gameObject.SetActive(open);
	}

	public void CloseAllPanel()
	{
		PortraitPanel.alpha = 0;
	}
}
