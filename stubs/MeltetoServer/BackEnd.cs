// A stand-in for the Melteto back end, not the real one: a small working replacement on
// HttpListener, bound to loopback, that issues client-credentials tokens and records events.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Text;
using System.Threading;
using System.Web;
using Newtonsoft.Json;
using Push.Models;

namespace MeltetoServer
{
    /// <summary>
    /// Serves POST {prefix}oauth2/Token and POST {prefix}v1 until disposed.
    /// </summary>
    public class BackEnd : IDisposable
    {
        private readonly HttpListener _listener = new HttpListener();
        private readonly string _basePath;
        private readonly string _clientID;
        private readonly string _clientSecret;
        private readonly HashSet<string> _tokens = new HashSet<string>();

        /// <summary>
        /// The events posted with a token that this server issued, in arrival order.
        /// </summary>
        public List<AppEventDto> Events { get; } = new List<AppEventDto>();

        public int TokenRequests { get; private set; }

        public BackEnd(string prefix, string clientID, string clientSecret)
        {
            _basePath = new Uri(prefix).AbsolutePath;
            _clientID = clientID;
            _clientSecret = clientSecret;
            _listener.Prefixes.Add(prefix);
            _listener.Start();
            new Thread(Serve) { IsBackground = true }.Start();
        }

        public static void Main(string[] args)
        {
            using (new BackEnd(args[0], args[1], args[2]))
            {
                Console.WriteLine("Melteto back-end stand-in listening on " + args[0]);
                Thread.Sleep(Timeout.Infinite);
            }
        }

        private void Serve()
        {
            while (true)
            {
                HttpListenerContext context;
                try
                {
                    context = _listener.GetContext();
                }
                catch (Exception e) when (e is HttpListenerException || e is ObjectDisposedException || e is InvalidOperationException)
                {
                    return;
                }

                string body;
                using (var reader = new StreamReader(context.Request.InputStream, Encoding.UTF8))
                {
                    body = reader.ReadToEnd();
                }

                string answer = "";
                lock (Events)
                {
                    context.Response.StatusCode = Answer(context.Request, body, ref answer);
                }
                var bytes = Encoding.UTF8.GetBytes(answer);
                context.Response.ContentType = "application/json";
                context.Response.OutputStream.Write(bytes, 0, bytes.Length);
                context.Response.Close();
            }
        }

        private int Answer(HttpListenerRequest request, string body, ref string answer)
        {
            if (request.HttpMethod != "POST")
            {
                return 405;
            }

            if (request.Url.AbsolutePath == _basePath + "oauth2/Token")
            {
                TokenRequests++;
                var form = HttpUtility.ParseQueryString(body);
                if (form["grant_type"] != "client_credentials" || form["client_id"] != _clientID || form["client_secret"] != _clientSecret)
                {
                    return 401;
                }
                var token = Guid.NewGuid().ToString("N");
                _tokens.Add(token);
                answer = JsonConvert.SerializeObject(new { access_token = token, token_type = "bearer", expires_in = 3600 });
                return 200;
            }

            if (request.Url.AbsolutePath == _basePath + "v1")
            {
                var authorization = request.Headers["Authorization"] ?? "";
                if (!authorization.StartsWith("Bearer ") || !_tokens.Contains(authorization.Substring("Bearer ".Length)))
                {
                    return 401;
                }
                var appEvent = JsonConvert.DeserializeObject<AppEventDto>(body);
                Events.Add(appEvent);
                Console.WriteLine("event " + appEvent.EventAction + " " + (AppEnumeration.AppEventType?)appEvent.EventAction
                    + " HardwareID=" + appEvent.HardwareID + " DeviceToken=" + (appEvent.DeviceToken ?? "null")
                    + " PlatformType=" + appEvent.PlatformType + " ActionInformationJson=" + appEvent.ActionInformationJson);
                return 200;
            }

            return 404;
        }

        public void Dispose()
        {
            _listener.Close();
        }
    }
}
