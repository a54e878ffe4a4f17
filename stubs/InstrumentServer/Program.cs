// Stand-in for the instrument server: publishes the FLR detector's FLRCom over .NET remoting
// (Tcp://localhost:8584/FLRCom) and serves the ICSWebServices application (ACQ-FLR.asmx) on
// http://127.0.0.1:<port>/ICSWebServices/ through the ASP.NET runtime, in place of IIS.
// Usage: mono InstrumentServer.exe [port]   (default port 8080)
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Channels.Tcp;
using System.Threading;
using System.Web;
using System.Web.Hosting;

namespace Talrelor.DALLENOR.InstrumentServer
{
    public class Program
    {
        public const int RemotingPort = 8584;
        public const string VirtualDir = "/ICSWebServices/";

        public static void Main(string[] args)
        {
            int port = args.Length > 0 ? int.Parse(args[0]) : 8080;
            PublishFLRCom();
            Serve(port);
            Console.WriteLine("Serving http://127.0.0.1:{0}{1}ACQ-FLR.asmx (FLRCom on tcp {2}); Ctrl+C stops.", port, VirtualDir, RemotingPort);
            Thread.Sleep(Timeout.Infinite);
        }

        /// <summary>Publishes FLRCom as the well-known object "FLRCom" on tcp 8584; returns the channel.</summary>
        public static TcpChannel PublishFLRCom()
        {
            TcpChannel channel = new TcpChannel(RemotingPort);
            ChannelServices.RegisterChannel(channel, false);
            RemotingConfiguration.RegisterWellKnownServiceType(typeof(FLRCom), "FLRCom", WellKnownObjectMode.Singleton);
            return channel;
        }

        /// <summary>Serves the ICSWebServices folder of the application's directory on 127.0.0.1:port until the listener stops.</summary>
        public static HttpListener Serve(int port)
        {
            string appDir = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "ICSWebServices");
            WebHost host = (WebHost)ApplicationHost.CreateApplicationHost(typeof(WebHost), VirtualDir.TrimEnd('/'), appDir);
            HttpListener listener = new HttpListener();
            listener.Prefixes.Add("http://127.0.0.1:" + port + VirtualDir);
            listener.Start();
            Thread accept = new Thread(() =>
            {
                while (listener.IsListening)
                {
                    HttpListenerContext context;
                    try { context = listener.GetContext(); }
                    catch (Exception) { return; }
                    ThreadPool.QueueUserWorkItem(c => Answer(host, (HttpListenerContext)c), context);
                }
            });
            accept.IsBackground = true;
            accept.Start();
            return listener;
        }

        static void Answer(WebHost host, HttpListenerContext context)
        {
            HttpListenerRequest request = context.Request;
            HttpListenerResponse response = context.Response;
            try
            {
                MemoryStream body = new MemoryStream();
                request.InputStream.CopyTo(body);
                Reply reply = host.Process(request.HttpMethod, request.Url.AbsolutePath.Substring(VirtualDir.Length),
                    request.Url.Query.TrimStart('?'), request.ContentType, request.Headers["SOAPAction"], body.ToArray());
                response.StatusCode = reply.Status;
                for (int i = 0; i < reply.Headers.Count; i += 2)
                {
                    if (string.Equals(reply.Headers[i], "Content-Type", StringComparison.OrdinalIgnoreCase))
                        response.ContentType = reply.Headers[i + 1];
                    else if (!string.Equals(reply.Headers[i], "Content-Length", StringComparison.OrdinalIgnoreCase))
                        response.AddHeader(reply.Headers[i], reply.Headers[i + 1]);
                }
                response.ContentLength64 = reply.Body.Length;
                response.OutputStream.Write(reply.Body, 0, reply.Body.Length);
            }
            catch (Exception e)
            {
                Console.Error.WriteLine(e);
                response.StatusCode = 500;
            }
            response.Close();
        }
    }

    /// <summary>A response as the ASP.NET runtime sent it: status, header names and values in turn, body.</summary>
    [Serializable]
    public class Reply
    {
        public int Status = 200;
        public List<string> Headers = new List<string>();
        public byte[] Body;
    }

    /// <summary>Lives in the application's domain and hands each request to the ASP.NET runtime.</summary>
    public class WebHost : MarshalByRefObject
    {
        public Reply Process(string verb, string page, string query, string contentType, string soapAction, byte[] body)
        {
            WorkerRequest request = new WorkerRequest(page, query, verb, contentType, soapAction, body);
            HttpRuntime.ProcessRequest(request);
            request.Done.WaitOne(TimeSpan.FromMinutes(1));
            return request.Reply;
        }

        public override object InitializeLifetimeService()
        {
            return null;
        }
    }

    /// <summary>One HTTP request: passes verb, body, Content-Type and SOAPAction in, and collects the response.</summary>
    class WorkerRequest : SimpleWorkerRequest
    {
        readonly string verb, contentType, soapAction;
        readonly byte[] body;
        readonly MemoryStream output = new MemoryStream();
        public readonly Reply Reply = new Reply();
        public readonly ManualResetEvent Done = new ManualResetEvent(false);

        public WorkerRequest(string page, string query, string verb, string contentType, string soapAction, byte[] body)
            : base(page, query, TextWriter.Null)
        {
            this.verb = verb;
            this.contentType = contentType;
            this.soapAction = soapAction;
            this.body = body;
        }

        public override string GetHttpVerbName() { return verb; }

        /// <summary>
        /// Only Content-Type, Content-Length and SOAPAction reach the ASP.NET runtime through this
        /// request, so every other header the client sent is dropped, whereas IIS passes all
        /// request headers on to ASP.NET.
        /// </summary>
        public override string GetKnownRequestHeader(int index)
        {
            if (index == HeaderContentType)
                return contentType;
            if (index == HeaderContentLength)
                return body.Length.ToString();
            return base.GetKnownRequestHeader(index);
        }

        public override string GetUnknownRequestHeader(string name)
        {
            return string.Equals(name, "SOAPAction", StringComparison.OrdinalIgnoreCase) ? soapAction : null;
        }

        public override string[][] GetUnknownRequestHeaders()
        {
            return soapAction == null ? null : new[] { new[] { "SOAPAction", soapAction } };
        }

        public override byte[] GetPreloadedEntityBody() { return body; }
        public override bool IsEntireEntityBodyIsPreloaded() { return true; }
        public override int GetTotalEntityBodyLength() { return body.Length; }
        public override int ReadEntityBody(byte[] buffer, int size) { return 0; }

        public override void SendStatus(int statusCode, string statusDescription) { Reply.Status = statusCode; }

        public override void SendKnownResponseHeader(int index, string value)
        {
            SendUnknownResponseHeader(GetKnownResponseHeaderName(index), value);
        }

        public override void SendUnknownResponseHeader(string name, string value)
        {
            Reply.Headers.Add(name);
            Reply.Headers.Add(value);
        }

        public override void SendResponseFromMemory(byte[] data, int length) { output.Write(data, 0, length); }

        public override void EndOfRequest()
        {
            Reply.Body = output.ToArray();
            Done.Set();
        }
    }
}
