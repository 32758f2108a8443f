/*
 * Owns one playing effect object: DestroyTheEnd destroys it and forgets it, while Init only clears
 * the playing flag.
 */
using UnityEngine;

// 技能特效（DisplayMap.mLayerEffect）
public class LayerEffect : MonoBehaviour
{
	public GameObject mEffect;		//正在播放的特效
	public bool mIsPlaying;

	// 销毁正在播放的特效
	public void DestroyTheEnd()
	{
		if(mEffect != null)
		{
			Destroy(mEffect);
			// Nulling the field turns a second call into a no-op.
			mEffect = null;
		}
	}

	// 回到初始状态
	public void Init()
	{
		mIsPlaying = false;
	}
}
