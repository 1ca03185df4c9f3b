// Stand-in for Unity's WWW: a real HTTP GET whose answer is ready by the next frame.
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;

namespace UnityEngine
{
    public class WWW : IDisposable
    {
        // The game's fixed server address; requests to it go to GAME_SERVER instead.
        const string FixedHost = "203.0.113.10";
        static readonly HttpClient client = new HttpClient { Timeout = TimeSpan.FromSeconds(15) };
        internal static readonly List<WWW> pending = new List<WWW>();

        readonly Task<HttpResponseMessage> request;
        bool done;
        byte[] body = new byte[0];
        string errorText;

        public WWW(string url)
        {
            this.url = url;
            try
            {
                // GAME_NETWORK=off: the device has no network, so the request fails as it would there.
                if (Application.internetReachability == NetworkReachability.NotReachable) throw new HttpRequestException("Cannot resolve destination host");
                request = client.GetAsync(MapUrl(url));
            }
            catch (Exception e) { request = Task.FromException<HttpResponseMessage>(e); }
            pending.Add(this);
        }

        public string url { get; private set; }
        public bool isDone { get { return done; } }
        public string error { get { return errorText; } }
        public byte[] bytes { get { return body; } }
        public string text { get { return Encoding.UTF8.GetString(body); } }
        public void Dispose() { }

        internal static string MapUrl(string url)
        {
            Uri u;
            if (!Uri.TryCreate(url, UriKind.Absolute, out u) || u.Host != FixedHost) return url;
            string server = Environment.GetEnvironmentVariable("GAME_SERVER");
            if (string.IsNullOrEmpty(server)) server = "http://127.0.0.1:8930";
            return server.TrimEnd('/') + u.PathAndQuery;
        }

        // Called at the start of each frame: every request made before it is answered now.
        internal static void CompleteAll()
        {
            foreach (var w in pending.ToArray()) w.Complete();
            pending.Clear();
        }

        void Complete()
        {
            try
            {
                HttpResponseMessage r = request.GetAwaiter().GetResult();
                body = r.Content.ReadAsByteArrayAsync().GetAwaiter().GetResult();
                if (!r.IsSuccessStatusCode) errorText = (int)r.StatusCode + " " + r.ReasonPhrase;
            }
            catch (Exception e)
            {
                errorText = e.InnerException is System.Net.Sockets.SocketException ? "Cannot connect to destination host" : e.Message;
            }
            done = true;
        }

        // Unity's escaping: space as '+', other reserved and non-ASCII bytes as lower-case %xx.
        public static string EscapeURL(string s)
        {
            const string forbidden = "@&;:<>=?\"'/\\!#%+$,{}|^[]`";
            var sb = new StringBuilder();
            foreach (byte b in Encoding.UTF8.GetBytes(s))
            {
                if (b == ' ') sb.Append('+');
                else if (b < 0x20 || b > 0x7e || forbidden.IndexOf((char)b) >= 0) sb.Append('%').Append(b.ToString("x2"));
                else sb.Append((char)b);
            }
            return sb.ToString();
        }

        public static string UnEscapeURL(string s) { return System.Web.HttpUtility.UrlDecode(s, Encoding.UTF8); }
    }
}
