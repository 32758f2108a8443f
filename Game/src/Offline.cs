/*
 * Shows the given text on the offline panel's required UILabel.
 */
using UnityEngine;

// 离线界面
[RequireComponent(typeof(UILabel))]
public class Offline : MonoBehaviour
{
	public LittleMapPanel mlittleMap;

	public void Init(string msg)
	{
		GetComponent<UILabel>().text = msg;
	}
}
