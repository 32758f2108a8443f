// A plain stand-in for the game's server. It speaks the client's wire protocol (InterClient
// SendMsg/processRecv) and answers only the login flow, the ping and map chat; it lists the
// characters that the client created while it runs. A character that enters the game gets the
// offline window (the minutes since it last left) and two pending activities; a session that logs
// in again closes the connection that held it first with 16209.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace GameServer
{
    public class Server
    {
        static readonly uint[] K = { 969778920, 3903440445, 2822358765, 1856227545 };
        static readonly byte[] T = { 0, 62, 115, 168 };
        // the client only shows that 12353 takes 100 as "in"; the other results use it too
        const int OK = 100;
        // the client's window numbers (UIMsgReceive): the offline panel; two activities, 充值活动 and 福利
        const int OFFLINE = 1, RECHARGEACTIVITY = 25, FULI = 9;

        class Hero
        {
            public string mName;
            public int mJob, mGender;
            public DateTime mLeft;      // when it last left the game
        }

        class Client
        {
            public TcpClient mTcp;
            public string mSession = "", mName = "";
            public uint mID;
            public Hero mHero;          // in the game with it
        }

        TcpListener mListener;
        List<Client> mClients = new List<Client>();
        Dictionary<string, List<Hero>> mHeroes = new Dictionary<string, List<Hero>>();
        uint mNextID = 1000;
        public int mPort;

        public static void Main(string[] args)
        {
            Server server = Start(int.Parse(args[0]));
            Console.WriteLine("game server stand-in on 127.0.0.1:" + server.mPort);
            Thread.Sleep(Timeout.Infinite);
        }

        // port 0 takes a free one: see mPort
        public static Server Start(int port)
        {
            Server server = new Server();
            server.mListener = new TcpListener(IPAddress.Loopback, port);
            server.mListener.Start();
            server.mPort = ((IPEndPoint)server.mListener.LocalEndpoint).Port;
            new Thread(server.Accept) { IsBackground = true }.Start();
            return server;
        }

        public void Stop()
        {
            mListener.Stop();
            lock (mClients)
            {
                foreach (Client c in mClients)
                {
                    c.mTcp.Close();
                }
                mClients.Clear();
            }
        }

        void Accept()
        {
            try
            {
                while (true)
                {
                    Client c = new Client();
                    c.mTcp = mListener.AcceptTcpClient();
                    lock (mClients)
                    {
                        mClients.Add(c);
                    }
                    new Thread(() => Serve(c)) { IsBackground = true }.Start();
                }
            }
            catch (Exception)
            {
            }
        }

        // the body's 4-byte blocks come in last first, each XORed with K[block % 4]; the tail
        // bytes stay in place. Both directions code the same way.
        static byte[] Code(byte[] src)
        {
            byte[] dst = new byte[src.Length];
            int m = src.Length / 4;
            for (int j = 0; j < m; j++)
            {
                BitConverter.TryWriteBytes(new Span<byte>(dst, j * 4, 4), BitConverter.ToUInt32(src, (m - 1 - j) * 4) ^ K[j % 4]);
            }
            for (int i = src.Length % 4; i > 0; i--)
            {
                dst[src.Length - i] = (byte)(src[src.Length - i] ^ T[i]);
            }
            return dst;
        }

        void Serve(Client c)
        {
            try
            {
                Stream s = c.mTcp.GetStream();
                byte[] head = new byte[4];
                while (true)
                {
                    s.ReadExactly(head);
                    uint h = BitConverter.ToUInt32(head);
                    uint v = ((h >> 8) | (h << 24)) ^ 3321411199;
                    int len = (int)(v & 0xFFFF);
                    if ((v >> 16) != (~len & 0xFFFF) || len < 6)
                    {
                        break;
                    }
                    byte[] body = new byte[len - 4];
                    s.ReadExactly(body);
                    Handle(c, new BinaryReader(new MemoryStream(Code(body))));
                }
            }
            catch (Exception)
            {
            }
            lock (mClients)
            {
                mClients.Remove(c);
            }
            if (c.mHero != null)
            {
                c.mHero.mLeft = DateTime.Now;
            }
            c.mTcp.Close();
        }

        static string ReadStr(BinaryReader r)
        {
            List<byte> b = new List<byte>();
            for (byte x = r.ReadByte(); x != 0; x = r.ReadByte())
            {
                b.Add(x);
            }
            return Encoding.UTF8.GetString(b.ToArray());
        }

        static void WriteStr(BinaryWriter w, string str)
        {
            w.Write(Encoding.UTF8.GetBytes(str));
            w.Write((byte)0);
        }

        // one message a frame; fields are ints, uints and strings
        static void Send(Client c, short id, params object[] fields)
        {
            MemoryStream ms = new MemoryStream();
            BinaryWriter w = new BinaryWriter(ms);
            w.Write(id);
            foreach (object f in fields)
            {
                if (f is string)
                {
                    WriteStr(w, (string)f);
                }
                else if (f is uint)
                {
                    w.Write((uint)f);
                }
                else
                {
                    w.Write((int)f);
                }
            }
            byte[] body = Code(ms.ToArray());
            int len = body.Length + 4;
            uint h = ((uint)len & 0xFFFF) | ((uint)(~len & 0xFFFF) << 16);
            h ^= 3321411199;
            byte[] frame = new byte[len];
            BitConverter.TryWriteBytes(new Span<byte>(frame, 0, 4), (h << 8) | (h >> 24));
            body.CopyTo(frame, 4);
            try
            {
                lock (c)
                {
                    c.mTcp.GetStream().Write(frame);
                }
            }
            catch (Exception)
            {
                // a client gone meanwhile: its own thread drops it
            }
        }

        void Handle(Client c, BinaryReader r)
        {
            int id = r.ReadInt16();
            Console.WriteLine(id);
            List<Hero> heroes;
            lock (mHeroes)
            {
                if (!mHeroes.TryGetValue(c.mSession, out heroes))
                {
                    mHeroes[c.mSession] = heroes = new List<Hero>();
                }
            }
            switch (id)
            {
                case 12288:
                    r.ReadInt32();
                    c.mSession = ReadStr(r);
                    lock (mClients)
                    {
                        foreach (Client held in mClients.FindAll(x => x != c && x.mSession == c.mSession))
                        {
                            Send(held, 16209, "账号已在别处登录");
                        }
                    }
                    Send(c, 12289, OK);
                    break;
                case 12304:
                    List<object> list = new List<object> { 0, heroes.Count };
                    lock (heroes)
                    {
                        foreach (Hero hero in heroes)
                        {
                            list.AddRange(new object[] { 1, hero.mJob, hero.mGender, 0, hero.mName });
                        }
                    }
                    Send(c, 12305, list.ToArray());
                    break;
                case 12320:
                    Hero created = new Hero();
                    created.mName = ReadStr(r);
                    created.mJob = r.ReadInt32();
                    created.mGender = r.ReadInt32();
                    lock (heroes)
                    {
                        heroes.Add(created);
                    }
                    Send(c, 12321, OK);
                    break;
                case 12336:
                    string deleted = ReadStr(r);
                    lock (heroes)
                    {
                        heroes.RemoveAll(x => x.mName == deleted);
                    }
                    Send(c, 12337, OK);
                    break;
                case 12352:
                    string name = ReadStr(r);
                    Hero hero2;
                    lock (heroes)
                    {
                        hero2 = heroes.Find(x => x.mName == name);
                    }
                    if (hero2 == null)
                    {
                        Send(c, 12353, 0);
                        break;
                    }
                    c.mName = name;
                    c.mHero = hero2;
                    c.mID = (uint)Interlocked.Increment(ref mNextID);
                    Send(c, 12353, OK);
                    // CHARACTER_LOAD: name, id, x, y, dir, cloth, weapon, hair, wing, exp, level, hp,
                    // maxhp, mp, maxmp, burden, job, gender, then 9 ints that stay 0
                    Send(c, 12291, name, c.mID, 10, 10, 4, 0, 0, 0, 0, 0u, 1, 100, 100, 100, 100, 0,
                        hero2.mJob, hero2.mGender, 0, 0, 0, 0, 0, 0, 0, 0, 0);
                    // MAP_ENTER: map id, x, y, dir, minimap id, map file, map name, flags, mask, weather
                    Send(c, 16128, "1", 10, 10, 4, 1, "1", "1", 0, 0, 0);
                    // NPC_TALKWINDOW: srcid, windowid, talkid, msg
                    int minutes = hero2.mLeft == default(DateTime) ? 0 : (int)(DateTime.Now - hero2.mLeft).TotalMinutes;
                    Send(c, 13314, 0u, OFFLINE, 0, "离线 " + minutes + " 分钟");
                    // DISPOSE_FLAG: windowid, flag
                    Send(c, 16303, RECHARGEACTIVITY, 1);
                    Send(c, 16303, FULI, 1);
                    break;
                case 15120:
                    Send(c, 15121, 0);
                    break;
                case 12544:
                    string msg = ReadStr(r);
                    lock (mClients)
                    {
                        foreach (Client to in mClients)
                        {
                            Send(to, 12546, c.mID, c.mName, msg);
                        }
                    }
                    break;
            }
        }
    }
}
