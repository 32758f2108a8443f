using UnityEngine;

// 主角（DisplayMap.mTarget）
public class MainPlayer : MonoBehaviour
{
	public bool mIsMove;

	public void StopMove()
	{
		mIsMove = false;
	}

	// 主角的收尾：停下，destroyObj 为 true 时销毁对象
	public void DestroyTheEnd(bool destroyObj)
	{
		StopMove();
		if(destroyObj)
		{
			Destroy(gameObject);
		}
	}
}
