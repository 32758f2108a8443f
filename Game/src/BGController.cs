using UnityEngine;

// 界面背景的容器
public class BGController : MonoBehaviour
{
}
