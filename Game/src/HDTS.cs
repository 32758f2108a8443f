using UnityEngine;

// 活动提示
public class HDTS : MonoBehaviour
{
}
