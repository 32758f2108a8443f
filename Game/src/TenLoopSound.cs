using UnityEngine;

// 循环播放的音效
[RequireComponent(typeof(AudioSource))]
public class TenLoopSound : MonoBehaviour
{
}
