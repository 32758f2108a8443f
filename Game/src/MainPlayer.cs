/*
 * Tracks the main player's moving flag, and DestroyTheEnd stops movement before the caller
 * destroys the object.
 */
using UnityEngine;

// 主角（DisplayMap.mTarget）
public class MainPlayer : MonoBehaviour
{
	public bool mIsMove;

	public void StopMove()
	{
		mIsMove = false;
	}

	// 主角的收尾（之后调用者销毁对象）：停下
	public void DestroyTheEnd(bool isClean)
	{
		StopMove();
	}
}
