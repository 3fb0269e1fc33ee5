// A stand-in for the wallet server: hosts the five SOAP services of stubs/ in-process on
// http://localhost:PORT/ (loopback only), through System.Web's ApplicationHost and an HttpListener.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Threading;
using System.Web;
using System.Web.Hosting;

namespace WalletStub
{
    public class Host : MarshalByRefObject
    {
        private HttpListener _Listener;

        /// <summary>
        /// Usage: WalletStub.exe [port] [data file]; the outbox is written beside the data file.
        /// </summary>
        public static void Main(string[] args)
        {
            string site = Path.GetDirectoryName(Path.GetDirectoryName(typeof(Host).Assembly.Location));
            int port = args.Length > 0 ? int.Parse(args[0]) : 8080;
            Start(site, port, args.Length > 1 ? args[1] : Path.Combine(site, "data.xml"));
            Console.WriteLine("Wallet stand-in server: http://localhost:" + port + "/");
            Thread.Sleep(Timeout.Infinite);
        }

        /// <summary>
        /// Starts the services of the site folder (the .asmx files, with the assemblies in its
        /// bin/) in a new application domain and returns its host.
        /// </summary>
        public static Host Start(string site, int port, string dataFile)
        {
            Host host = (Host)ApplicationHost.CreateApplicationHost(typeof(Host), "/", site);
            host.Listen(port, Path.GetFullPath(dataFile));
            return host;
        }

        public override object InitializeLifetimeService()
        {
            return null;
        }

        public void Listen(int port, string dataFile)
        {
            Store.Load(dataFile);
            _Listener = new HttpListener();
            _Listener.Prefixes.Add("http://localhost:" + port + "/");
            _Listener.Start();
            Thread thread = new Thread(Serve);
            thread.IsBackground = true;
            thread.Start();
        }

        /// <summary>
        /// Requests are served one at a time, so the store needs no locks.
        /// </summary>
        private void Serve()
        {
            while (true)
            {
                HttpListenerContext ctx = _Listener.GetContext();
                ListenerWorkerRequest wr = new ListenerWorkerRequest(ctx);
                HttpRuntime.ProcessRequest(wr);
                wr.Done.WaitOne();
            }
        }

        /// <summary>
        /// The code of a captcha that is still unused, as the picture shows it (for tests).
        /// </summary>
        public string CaptchaCode(long CaptchaId)
        {
            return Store.Captchas[CaptchaId];
        }

        /// <summary>
        /// Sets the versions that GetSessionTicket reports for every client application (for tests).
        /// </summary>
        public void SetVersions(string CurrentVersion, string PossibleVersion)
        {
            foreach (AppRecord app in Store.Data.Applications)
            {
                app.CurrentVersion = CurrentVersion;
                app.PossibleVersion = PossibleVersion;
            }
        }
    }

    /// <summary>
    /// Hands one HttpListener request to HttpRuntime and its answer back.
    /// </summary>
    public class ListenerWorkerRequest : SimpleWorkerRequest
    {
        private HttpListenerContext _Ctx;
        private byte[] _Body;
        private MemoryStream _Output = new MemoryStream();
        public ManualResetEvent Done = new ManualResetEvent(false);

        public ListenerWorkerRequest(HttpListenerContext ctx)
            : base(ctx.Request.Url.AbsolutePath.TrimStart('/'), ctx.Request.Url.Query.TrimStart('?'), TextWriter.Null)
        {
            _Ctx = ctx;
            MemoryStream body = new MemoryStream();
            ctx.Request.InputStream.CopyTo(body);
            _Body = body.ToArray();
        }

        public override string GetHttpVerbName()
        {
            return _Ctx.Request.HttpMethod;
        }

        public override string GetKnownRequestHeader(int index)
        {
            return _Ctx.Request.Headers[GetKnownRequestHeaderName(index)];
        }

        public override string GetUnknownRequestHeader(string name)
        {
            return _Ctx.Request.Headers[name];
        }

        public override string[][] GetUnknownRequestHeaders()
        {
            List<string[]> headers = new List<string[]>();
            foreach (string name in _Ctx.Request.Headers.AllKeys)
                if (GetKnownRequestHeaderIndex(name) < 0)
                    headers.Add(new string[] { name, _Ctx.Request.Headers[name] });
            return headers.ToArray();
        }

        public override byte[] GetPreloadedEntityBody()
        {
            return _Body;
        }

        public override bool IsEntireEntityBodyIsPreloaded()
        {
            return true;
        }

        public override void SendStatus(int statusCode, string statusDescription)
        {
            _Ctx.Response.StatusCode = statusCode;
        }

        public override void SendKnownResponseHeader(int index, string value)
        {
            if (index == HeaderContentType)
                _Ctx.Response.ContentType = value;
        }

        public override void SendResponseFromMemory(byte[] data, int length)
        {
            _Output.Write(data, 0, length);
        }

        public override void FlushResponse(bool finalFlush)
        {
        }

        public override void EndOfRequest()
        {
            _Ctx.Response.ContentLength64 = _Output.Length;
            _Output.WriteTo(_Ctx.Response.OutputStream);
            _Ctx.Response.Close();
            Done.Set();
        }
    }
}
