using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Reflection;
using GameServer;
using InterMsg;
using Xunit;

// InterClient against the game-server stand-in, started in-process on a free loopback port
[Collection("InterClientEvent")]
public class InterClientTests : IDisposable
{
    BlockingCollection<KeyValuePair<string, object>> mEvents = new BlockingCollection<KeyValuePair<string, object>>();
    Action<object> mConnect, mDisconnect, mAuthenticated, mList, mCreate, mDelete, mEnter, mLoad, mChat;
    Server mServer = Server.Start(0);
    List<InterClient> mClients = new List<InterClient>();

    public InterClientTests()
    {
        InterClientEvent.INTER_NOTIFY_CONNECT += mConnect = On("CONNECT");
        InterClientEvent.INTER_NOTIFY_DISCONNECT += mDisconnect = On("DISCONNECT");
        InterClientEvent.INTER_AUTHENTICATED += mAuthenticated = On("AUTHENTICATED");
        InterClientEvent.INTER_LIST_CHARACTER += mList = On("LIST_CHARACTER");
        InterClientEvent.INTER_CREATE_CHARACTER += mCreate = On("CREATE_CHARACTER");
        InterClientEvent.INTER_DELETE_CHARACTER += mDelete = On("DELETE_CHARACTER");
        InterClientEvent.INTER_ENTER_GAME += mEnter = On("ENTER_GAME");
        InterClientEvent.INTER_CHARACTER_LOAD += mLoad = On("CHARACTER_LOAD");
        InterClientEvent.INTER_MAP_CHAT += mChat = On("MAP_CHAT");
    }

    public void Dispose()
    {
        InterClientEvent.INTER_NOTIFY_CONNECT -= mConnect;
        InterClientEvent.INTER_NOTIFY_DISCONNECT -= mDisconnect;
        InterClientEvent.INTER_AUTHENTICATED -= mAuthenticated;
        InterClientEvent.INTER_LIST_CHARACTER -= mList;
        InterClientEvent.INTER_CREATE_CHARACTER -= mCreate;
        InterClientEvent.INTER_DELETE_CHARACTER -= mDelete;
        InterClientEvent.INTER_ENTER_GAME -= mEnter;
        InterClientEvent.INTER_CHARACTER_LOAD -= mLoad;
        InterClientEvent.INTER_MAP_CHAT -= mChat;
        foreach (InterClient c in mClients)
            c.DestroyTheEnd();
        mServer.Stop();
    }

    Action<object> On(string name)
    {
        return p => mEvents.Add(new KeyValuePair<string, object>(name, p));
    }

    // the payload of the next event of that name, within 5 s
    object Next(string name)
    {
        DateTime end = DateTime.Now.AddSeconds(5);
        KeyValuePair<string, object> e;
        while (mEvents.TryTake(out e, end - DateTime.Now > TimeSpan.Zero ? end - DateTime.Now : TimeSpan.Zero))
        {
            if (e.Key == name)
                return e.Value;
        }
        throw new Xunit.Sdk.XunitException("no " + name);
    }

    InterClient Connect(int port)
    {
        InterClient c = new InterClient();
        mClients.Add(c);
        c.TheInit("127.0.0.1", port);
        return c;
    }

    // connect, log in, create a character, see it listed, enter the game with it
    InterClient EnterGame(string name)
    {
        InterClient c = Connect(mServer.mPort);
        Assert.Equal(0, Next("CONNECT"));
        c.Authenticate(0, name, 0, 0);
        Next("AUTHENTICATED");
        c.CreateCharacter(name, 101, 201, "");
        Next("CREATE_CHARACTER");
        c.ListCharacter(0);
        Assert.Equal(1, Next("LIST_CHARACTER"));
        Assert.Equal(name, c.mCharList[0].mName);
        Assert.Equal(101, c.mCharList[0].mJob);
        c.EnterGame(name);
        Assert.Equal(100, Next("ENTER_GAME"));
        Next("CHARACTER_LOAD");
        Assert.Equal(name, c.mMainCharacter.mName);
        Assert.Equal(201, c.mMainCharacter.mGender);
        return c;
    }

    static string NewName()
    {
        return "s" + Guid.NewGuid().ToString("N").Substring(0, 8);
    }

    // the client notices a server gone through its ping, which runs once in the game
    [Fact]
    public void SeesTheServerGoAndFailsWhereNothingListens()
    {
        EnterGame(NewName());
        mServer.Stop();
        Next("DISCONNECT");
        Connect(mServer.mPort);
        Assert.Equal(1, Next("CONNECT"));
    }

    [Fact]
    public void LogsInCreatesEntersAndDeletes()
    {
        string name = NewName();
        InterClient c = EnterGame(name);
        c.DeleteCharacter(name);
        Next("DELETE_CHARACTER");
        c.ListCharacter(0);
        Assert.Equal(0, Next("LIST_CHARACTER"));
        Assert.Empty(c.mCharList);
    }

    [Fact]
    public void MapChatComesBack()
    {
        string name = NewName();
        InterClient c = EnterGame(name);
        c.MapChat("你好 map", 0);
        Dictionary<object, object> info = (Dictionary<object, object>)Next("MAP_CHAT");
        Assert.Equal("你好 map", info["msg"]);
        Assert.Equal(name, info["name"]);
    }
}

public class MountChangeTests
{
    // 16377: another player's mount changes; a new tier raises PLAYER_CHANGE with the player's id
    [Fact]
    public void ANewMountTierRaisesPlayerChange()
    {
        InterClient client = new InterClient();
        List<object> changed = new List<object>();
        Action<object> onChange = p => changed.Add(p);
        InterClientEvent.INTER_PLAYER_CHANGE += onChange;
        try
        {
            Notify(client, 7, 10000001);
            Notify(client, 7, 10000002);
            Assert.Empty(changed);
            Notify(client, 7, 20000001);
            Assert.Equal(new object[] { 7u }, changed.ToArray());
            Assert.Equal(20000001, client.mMap.mMiniGhosts[7u].mInfoMounts.mTypeId);
        }
        finally
        {
            InterClientEvent.INTER_PLAYER_CHANGE -= onChange;
        }
    }

    static void Notify(InterClient client, int id, int typeId)
    {
        ByteArray msg = new ByteArray();
        msg.writeInt(id);
        msg.writeInt(1);
        msg.writeInt(typeId);
        for (int i = 0; i < 22; i++)
            msg.writeInt(0);
        msg.position = 0;
        typeof(InterClient).GetMethod("netNotifyInfoMountChange", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(client, new object[] { msg });
    }
}
