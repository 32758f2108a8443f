/*
 * Two parallel lists hold the type ids and positions of the items attached to a chat message.
 */
using System.Collections.Generic;
using UnityEngine;

// 聊天：发送时附带的物品
public class ChatMessage : MonoBehaviour
{
	public static bool isChangItem;
	public List<int> ItemTypeid = new List<int>();
	public List<int> ItemPosition = new List<int>();
}
