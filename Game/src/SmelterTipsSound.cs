using UnityEngine;

// 熔炼提示的音效
[RequireComponent(typeof(AudioSource))]
public class SmelterTipsSound : MonoBehaviour
{
}
