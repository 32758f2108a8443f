/*
 * Holds the shortcut bar's new-function tip component.
 */
using UnityEngine;

// 快捷栏
public class ShortcutBar : MonoBehaviour
{
	public NewFunctionTip NewFunctionTip;	//新功能提示
}
