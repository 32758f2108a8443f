using UnityEngine;

// 游戏主界面
public class GamePanelController : MonoBehaviour
{
}
