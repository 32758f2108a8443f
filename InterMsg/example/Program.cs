/*
 * A command-line run against a server, taking host, port and session as arguments. Handlers on the
 * static InterClientEvent slots chain the login steps, each issuing the next request. The steps
 * are connect, authenticate, list characters, create a character if there is none, enter, then say
 * hello in map chat. The main thread only starts the connection and waits on mDone, which is set
 * by a failed connect, a disconnect or the first map chat message.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using InterMsg;

namespace Example
{
    // 例子: 连上服务器, 登录, 没有角色就建一个, 进入游戏, 在地图频道说一句, 然后退出
    // usage: Example host port session
    class Program
    {
        static InterClient mClient = new InterClient();
        static ManualResetEvent mDone = new ManualResetEvent(false);

        static void Main(string[] args)
        {
            // The session string serves as the login id and also as the name of any character
            // created.
            string session = args[2];
            InterClientEvent.INTER_NOTIFY_CONNECT += delegate(object p)
            {
                Console.WriteLine("NOTIFY_CONNECT " + p);
                // Zero means connected; any other result ends the wait at once.
                if ((int)p == 0)
                    mClient.Authenticate(0, session, 0, 0);
                else
                    mDone.Set();
            };
            InterClientEvent.INTER_NOTIFY_DISCONNECT += delegate(object p)
            {
                Console.WriteLine("NOTIFY_DISCONNECT " + p);
                mDone.Set();
            };
            InterClientEvent.INTER_AUTHENTICATED += delegate(object p)
            {
                Console.WriteLine("AUTHENTICATED " + p);
                mClient.ListCharacter(0);
            };
            InterClientEvent.INTER_LIST_CHARACTER += delegate(object p)
            {
                Console.WriteLine("LIST_CHARACTER " + p);
                if (mClient.mCharList.Count == 0)
                    mClient.CreateCharacter(session, 100, 200, "");
                else
                    mClient.EnterGame(mClient.mCharList[0].mName);
            };
            InterClientEvent.INTER_CREATE_CHARACTER += delegate(object p)
            {
                Console.WriteLine("CREATE_CHARACTER " + p);
                mClient.ListCharacter(0);
            };
            InterClientEvent.INTER_ENTER_GAME += delegate(object p)
            {
                Console.WriteLine("ENTER_GAME " + p);
            };
            InterClientEvent.INTER_CHARACTER_LOAD += delegate(object p)
            {
                Console.WriteLine("CHARACTER_LOAD " + mClient.mMainCharacter.mName + " level " + mClient.mMainCharacter.mLevel);
            };
            InterClientEvent.INTER_MAP_ENTER += delegate(object p)
            {
                Console.WriteLine("MAP_ENTER " + mClient.mMap.mMap_ID);
                mClient.MapChat("hello", 0);
            };
            InterClientEvent.INTER_MAP_CHAT += delegate(object p)
            {
                Dictionary<object, object> info = (Dictionary<object, object>)p;
                Console.WriteLine("MAP_CHAT " + info["name"] + ": " + info["msg"]);
                mDone.Set();
            };

            // All handlers are attached before connecting, so the first event is not missed.
            mClient.TheInit(args[0], int.Parse(args[1]));
            // Waits at most ten seconds; after a timeout the client is closed anyway.
            mDone.WaitOne(10000);
            mClient.DestroyTheEnd();
        }
    }
}
