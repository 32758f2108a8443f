/*
 * InMap sets a flag and Over clears it, marking the map-entry camera effect as running.
 */
using UnityEngine;

// 进地图时的镜头效果
public class GameCameraEffect : MonoBehaviour
{
	public bool mInMap;

	public void InMap()
	{
		mInMap = true;
	}

	public void Over()
	{
		mInMap = false;
	}
}
