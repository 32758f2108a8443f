/*
 * DestroyTheEnd destroys the preloader's own GameObject.
 */
using UnityEngine;

// 资源预加载（DisplayMap.mVDDPreLoader）
public class VDDPreLoader : MonoBehaviour
{
	public void DestroyTheEnd()
	{
		Destroy(gameObject);
	}
}
