// A plain stand-in for the recharge server, which is not rebuilt: loopback HTTP answering the POSTs
// that Recieve sends to client.php. GET_CPID gives a cpid made from zoneId, paytouser and chrname;
// CHECK_MONEY gives the coins held for paytouser. Billing answers unpaid: no request credits coins,
// only a test's own call to Credit.
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.Json;
using System.Threading;
using System.Web;

namespace RechargeServer
{
    public class Server
    {
        // the path that Recieve.GetClientUrl builds
        const string PATH = "/yingyongbao_jzsc2/client.php";

        // coins by paytouser, shared by every address (one recharge back end)
        static Dictionary<string, int> mCoins = new Dictionary<string, int>();

        HttpListener mListener;
        public int mPort;

        // one or more ports: the addresses of the settings
        public static void Main(string[] args)
        {
            foreach (string port in args)
                Console.WriteLine("recharge server stand-in on 127.0.0.1:" + Start(int.Parse(port)).mPort);
            Thread.Sleep(Timeout.Infinite);
        }

        // port 0 takes a free one: see mPort
        public static Server Start(int port)
        {
            if (port == 0)
            {
                TcpListener free = new TcpListener(IPAddress.Loopback, 0);
                free.Start();
                port = ((IPEndPoint)free.LocalEndpoint).Port;
                free.Stop();
            }
            Server server = new Server();
            server.mPort = port;
            server.mListener = new HttpListener();
            server.mListener.Prefixes.Add("http://127.0.0.1:" + port + "/");
            server.mListener.Start();
            new Thread(server.Serve) { IsBackground = true }.Start();
            return server;
        }

        public void Stop()
        {
            mListener.Close();
        }

        // the only way to credit coins
        public static void Credit(string user, int coins)
        {
            lock (mCoins)
                mCoins[user] = Coins(user) + coins;
        }

        static int Coins(string user)
        {
            int coins;
            return mCoins.TryGetValue(user, out coins) ? coins : 0;
        }

        void Serve()
        {
            try
            {
                while (true)
                    Answer(mListener.GetContext());
            }
            catch (Exception)
            {
                // stopped
            }
        }

        void Answer(HttpListenerContext ctx)
        {
            string body;
            using (StreamReader reader = new StreamReader(ctx.Request.InputStream, Encoding.UTF8))
                body = reader.ReadToEnd();
            NameValueCollection form = HttpUtility.ParseQueryString(body);
            string op = form["operation"];
            Console.WriteLine("recharge " + mPort + ": " + ctx.Request.HttpMethod + " " + ctx.Request.Url.AbsolutePath + " " + HttpUtility.UrlDecode(body));

            object answer = null;
            if (ctx.Request.HttpMethod == "POST" && ctx.Request.Url.AbsolutePath == PATH)
            {
                if (op == "GET_CPID")
                    answer = new Dictionary<string, string> { { "cpid", form["zoneId"] + "_" + form["paytouser"] + "_" + form["chrname"] } };
                else if (op == "CHECK_MONEY")
                    lock (mCoins)
                        answer = new Dictionary<string, object> { { "paytouser", form["paytouser"] }, { "coins", Coins(form["paytouser"]) } };
            }

            ctx.Response.StatusCode = answer == null ? 404 : 200;
            byte[] reply = Encoding.UTF8.GetBytes(answer == null ? "not found" : JsonSerializer.Serialize(answer));
            ctx.Response.ContentType = "application/json; charset=utf-8";
            ctx.Response.OutputStream.Write(reply, 0, reply.Length);
            ctx.Response.Close();
        }
    }
}
