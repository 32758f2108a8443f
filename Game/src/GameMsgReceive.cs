/*
 * Server events travel from the InterClient thread to Unity's main thread. Awake subscribes one
 * handler per InterClientEvent slot. Each handler tags the event with its number from the
 * constants below and pushes it onto a locked queue. Update drains that queue each frame and
 * passes the messages one by one to UIMsgReceive.gameToui, where they are acted on.
 * CleanPlayerItem destroys the other-player objects in the scene.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using InterMsg;
using InterSource;

// 游戏消息：服务器事件排队后在主线程处理
public class GameMsgReceive : MonoBehaviour
{
	//排队的服务器事件（InterClientEvent 的槽）
	public const int NOTIFY_CONNECT = 1;
	public const int NOTIFY_DISCONNECT = 2;
	public const int AUTHENTICATED = 3;
	public const int LIST_CHARACTER = 4;
	public const int CREATE_CHARACTER = 5;
	public const int ENTER_GAME = 6;
	public const int CHARACTER_LOAD = 7;
	public const int SESSION_CLOSED = 8;
	public const int NPC_TALKWINDOW = 9;
	public const int RES_DISPOSE_FLAG = 10;

	/// <summary>
	/// The network thread also uses this queue, so every access is made under lock(queue).
	/// </summary>
	public Queue<Msgparam> queue = new Queue<Msgparam>();			//其他线程送来的事件
	public List<InterGhost> MeetList = new List<InterGhost>();		//遇到的玩家
	public List<GameObject> mPlayerItem = new List<GameObject>();	//场景中的其他玩家

	void Awake()
	{
		Listen(ref InterClientEvent.INTER_NOTIFY_CONNECT, NOTIFY_CONNECT);
		Listen(ref InterClientEvent.INTER_NOTIFY_DISCONNECT, NOTIFY_DISCONNECT);
		Listen(ref InterClientEvent.INTER_AUTHENTICATED, AUTHENTICATED);
		Listen(ref InterClientEvent.INTER_LIST_CHARACTER, LIST_CHARACTER);
		Listen(ref InterClientEvent.INTER_CREATE_CHARACTER, CREATE_CHARACTER);
		Listen(ref InterClientEvent.INTER_ENTER_GAME, ENTER_GAME);
		Listen(ref InterClientEvent.INTER_CHARACTER_LOAD, CHARACTER_LOAD);
		Listen(ref InterClientEvent.INTER_SESSION_CLOSED, SESSION_CLOSED);
		Listen(ref InterClientEvent.INTER_NPC_TALKWINDOW, NPC_TALKWINDOW);
		Listen(ref InterClientEvent.INTER_RES_DISPOSE_FLAG, RES_DISPOSE_FLAG);
	}

	// InterClient 在自己的线程上发事件：排队；本对象销毁后不再收
	void Listen(ref Action<object> slot, int msgType)
	{
		slot += delegate(object param)
		{
			// Unity's overloaded == reports a destroyed component as null, so events that arrive
			// after destruction are dropped instead of queued.
			if(this != null)
			{
				Msgparam msg = new Msgparam();
				msg.msgType = msgType;
				msg.param = param;
				lock(queue)
				{
					queue.Enqueue(msg);
				}
			}
		};
	}

	// 逐个交给 UIMsgReceive（处理中可能清空队列）
	void Update()
	{
		while(true)
		{
			Msgparam msg;
			// Only the dequeue is locked, and gameToui runs outside the lock, so the network
			// thread can keep enqueuing while a message is handled.
			lock(queue)
			{
				// The count is checked again on each pass because a handler may clear the queue;
				// an empty queue ends this frame's drain.
				if(queue.Count == 0)
				{
					return;
				}
				msg = queue.Dequeue();
			}
			// The component is looked up for each message, which needs Global.mUIReceive already
			// set by UIMsgReceive.Awake.
			Global.mUIReceive.GetComponent<UIMsgReceive>().gameToui(msg);
		}
	}

	public void CleanPlayerItem()
	{
		for(int i = 0; i < mPlayerItem.Count; i++)
		{
			// Destroy takes effect at the end of the frame; Clear then drops the references, so
			// the list is empty at once.
			Destroy(mPlayerItem[i]);
		}
		mPlayerItem.Clear();
	}
}
