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
    /// <summary>
    /// A thread-safe queue, so handlers can add from any thread while Next blocks.
    /// </summary>
    BlockingCollection<KeyValuePair<string, object>> mEvents = new BlockingCollection<KeyValuePair<string, object>>();
    /// <summary>
    /// The delegates are kept so Dispose removes these exact instances from the static events.
    /// Otherwise handlers from earlier tests would keep receiving events.
    /// </summary>
    Action<object> mConnect, mDisconnect, mAuthenticated, mList, mCreate, mDelete, mEnter, mLoad, mChat;
    /// <summary>
    /// Port 0 lets the system pick a free port, which is read back as mPort.
    /// </summary>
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
        // Clients are torn down before the server stops.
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
        // The remaining time is clamped at zero, because TryTake throws for a negative timeout
        // other than -1 ms.
        while (mEvents.TryTake(out e, end - DateTime.Now > TimeSpan.Zero ? end - DateTime.Now : TimeSpan.Zero))
        {
            // Events with other names are dropped, not requeued, so the order of Next calls must
            // follow the order of arrival.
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
        // The CONNECT payload is 0 here; where nothing listens it is 1.
        Assert.Equal(0, Next("CONNECT"));
        c.Authenticate(0, name, 0, 0);
        Next("AUTHENTICATED");
        c.CreateCharacter(name, 101, 201, "");
        Next("CREATE_CHARACTER");
        c.ListCharacter(0);
        // The LIST_CHARACTER payload is the number of characters listed.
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
        // "s" plus the first 8 hex digits of a new GUID, for example "s3f9a0c12".
        return "s" + Guid.NewGuid().ToString("N").Substring(0, 8);
    }

    // the client notices a server gone: before the game through its receive loop, in the game
    // through its ping as well
    [Fact]
    public void SeesTheServerGoAndFailsWhereNothingListens()
    {
        // A separate server, so stopping it leaves mServer running for the rest of the test.
        Server early = Server.Start(0);
        Connect(early.mPort);
        Assert.Equal(0, Next("CONNECT"));
        early.Stop();
        // The payload names where the loss was noticed, here the receive loop.
        Assert.Equal("processRecv", Next("DISCONNECT"));

        EnterGame(NewName());
        mServer.Stop();
        Next("DISCONNECT");
        // The stopped server's port no longer listens, so this connect reports 1.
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

    // a timed look change is undone on its own player, whatever change came after it
    [Fact]
    public void ATimedLookIsRestoredOnItsOwnPlayer()
    {
        InterClient c = Connect(mServer.mPort);
        Assert.Equal(0, Next("CONNECT"));
        InterGhost a = new InterGhost();
        InterGhost b = new InterGhost();
        // Ghosts are keyed by the player id as a string.
        c.mMap.mGhosts["1"] = a;
        c.mMap.mGhosts["2"] = b;
        // Only player 1 gets an interval; player 2's change has interval 0 and comes afterwards.
        PlayerChange(c, 1, 10, 20, 600);
        PlayerChange(c, 2, 30, 40, 0);
        Assert.Equal(20, a.mCloth);
        // Called directly instead of waiting for the interval to pass.
        c.SpringBeauty(null, null);
        Assert.Equal(10, a.mCloth);
        Assert.Equal(40, b.mCloth);
    }

    // 16135: id, cloth to restore, cloth worn now, interval, weapon, wing, texiao, equipef
    static void PlayerChange(InterClient c, uint id, int cloth, int cloth2, int interval)
    {
        // Reuses the client's private mMsg buffer through reflection, so renaming that field
        // breaks this helper.
        ByteArray msg = (ByteArray)typeof(InterClient).GetField("mMsg", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(c);
        // Length 0 drops whatever an earlier message left in the buffer.
        msg.length = 0;
        msg.writeUnsignedInt(id);
        msg.writeInt(cloth);
        msg.writeInt(cloth2);
        msg.writeInt(interval);
        // Four zero ints stand for weapon, wing, texiao and equipef.
        for (int i = 0; i < 4; i++)
            msg.writeInt(0);
        // Rewound so the handler reads from the first field.
        msg.position = 0;
        c.netNotifyPlayerChange(msg);
    }
}

// 16301: windows switched on; with flag 0 each id sent toggles once in the stored list
public class EnableWindowTests
{
    [Fact]
    public void EachIdOfAToggleIsListedOnce()
    {
        InterClient client = new InterClient();
        Notify(client, 5, 6);
        Assert.Equal(new List<int> { 5, 6 }, (List<int>)client.mEnable_Window["windownid"]);
        // 5 is sent again and so toggles out, while 7 is added: {5, 6} becomes {6, 7}.
        Notify(client, 5, 7);
        Assert.Equal(new List<int> { 6, 7 }, (List<int>)client.mEnable_Window["windownid"]);
    }

    static void Notify(InterClient client, params int[] ids)
    {
        ByteArray msg = new ByteArray();
        msg.writeInt(0);
        // The id count sits between two zero ints, and the ids follow it.
        msg.writeInt(ids.Length);
        msg.writeInt(0);
        foreach (int id in ids)
            msg.writeInt(id);
        msg.position = 0;
        typeof(InterClient).GetMethod("netNotifyEnableWindow", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(client, new object[] { msg });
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
            // The first two type ids must raise nothing; only the change to 20000001 raises the
            // event.
            Notify(client, 7, 10000001);
            Notify(client, 7, 10000002);
            Assert.Empty(changed);
            Notify(client, 7, 20000001);
            // The id arrives boxed as a uint, so the expected value must be 7u, not 7.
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
        // Payload: id, 1, type id, then 22 zero ints for the remaining fields.
        msg.writeInt(1);
        msg.writeInt(typeId);
        for (int i = 0; i < 22; i++)
            msg.writeInt(0);
        msg.position = 0;
        typeof(InterClient).GetMethod("netNotifyInfoMountChange", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(client, new object[] { msg });
    }
}
