// A plain stand-in for the recharge server: loopback HTTP answering the POSTs that Recieve sends to
// client.php. GET_CPID gives a cpid made from zoneId, paytouser and chrname; CHECK_MONEY gives the
// coins held for paytouser, always none: billing answers unpaid.
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.IO;
using System.Net;
using System.Text;
using System.Text.Json;
using System.Threading;
using System.Web;

namespace RechargeServer
{
    public class Server
    {
        HttpListener mListener;
        public int mPort;

        // one or more ports: the addresses of the settings
        public static void Main(string[] args)
        {
            foreach (string port in args)
            {
                Console.WriteLine("recharge server stand-in on 127.0.0.1:" + Start(int.Parse(port)).mPort);
            }
            Thread.Sleep(Timeout.Infinite);
        }

        public static Server Start(int port)
        {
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

        void Serve()
        {
            while (true)
            {
                HttpListenerContext ctx;
                try
                {
                    ctx = mListener.GetContext();
                }
                catch (Exception)
                {
                    // stopped
                    return;
                }
                try
                {
                    Answer(ctx);
                }
                catch (Exception e)
                {
                    // a request it can't answer, or a client gone: the next one is answered
                    Console.WriteLine("recharge " + mPort + ": " + e.Message);
                    ctx.Response.Abort();
                }
            }
        }

        void Answer(HttpListenerContext ctx)
        {
            string body;
            using (StreamReader reader = new StreamReader(ctx.Request.InputStream, Encoding.UTF8))
            {
                body = reader.ReadToEnd();
            }
            NameValueCollection form = HttpUtility.ParseQueryString(body);
            Console.WriteLine("recharge " + mPort + ": " + HttpUtility.UrlDecode(body));

            // every request is Recieve's POST to client.php: GET_CPID, else CHECK_MONEY
            object answer;
            if (form["operation"] == "GET_CPID")
            {
                answer = new Dictionary<string, string> { { "cpid", form["zoneId"] + "_" + form["paytouser"] + "_" + form["chrname"] } };
            }
            else
            {
                answer = new Dictionary<string, object> { { "paytouser", form["paytouser"] }, { "coins", 0 } };
            }
            byte[] reply = Encoding.UTF8.GetBytes(JsonSerializer.Serialize(answer));
            ctx.Response.ContentType = "application/json; charset=utf-8";
            ctx.Response.OutputStream.Write(reply, 0, reply.Length);
            ctx.Response.Close();
        }
    }
}
