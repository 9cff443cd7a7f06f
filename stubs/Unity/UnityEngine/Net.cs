// Stand-in for Unity's WWW and WWWForm: real HTTP through HttpClient (which honours http_proxy), yieldable.
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;

namespace UnityEngine
{
    public class WWW : CustomYieldInstruction, IDisposable
    {
        /// <summary>
        /// Every request here gives up after 30 seconds and reports "Request timeout", while
        /// Unity's WWW sets no such limit.
        /// </summary>
        static readonly HttpClient client = new HttpClient { Timeout = TimeSpan.FromSeconds(30) };
        readonly Task task;
        byte[] data;
        string err;
        Texture2D tex;

        public WWW(string url) : this(url, (HttpContent)null) { }

        public WWW(string url, WWWForm form) : this(url, form.Content()) { }

        public WWW(string url, byte[] postData) : this(url, postData == null ? null : new ByteArrayContent(postData)) { }

        WWW(string url, HttpContent content)
        {
            this.url = url;
            task = Fetch(url, content);
        }

        async Task Fetch(string url, HttpContent content)
        {
            try
            {
                using (var resp = content == null ? await client.GetAsync(url).ConfigureAwait(false) : await client.PostAsync(url, content).ConfigureAwait(false))
                {
                    data = await resp.Content.ReadAsByteArrayAsync().ConfigureAwait(false);
                    if (!resp.IsSuccessStatusCode) err = (int)resp.StatusCode + " " + resp.ReasonPhrase;
                }
            }
            catch (Exception e)
            {
                data = new byte[0];
                err = e is TaskCanceledException ? "Request timeout" : e.InnerException?.Message ?? e.Message;
            }
        }

        // The player loop waits (bounded) for a request a coroutine yields on, so a run's frames see the answer.
        internal void WaitBriefly()
        {
            try { task.Wait(TimeSpan.FromSeconds(10)); } catch (AggregateException) { }
        }

        public string url { get; private set; }

        public bool isDone { get { return task.IsCompleted; } }

        public float progress { get { return isDone ? 1f : 0f; } }

        public override bool keepWaiting { get { return !isDone; } }

        public string error { get { return isDone ? err : null; } }

        public byte[] bytes { get { return isDone ? data : new byte[0]; } }

        public string text { get { return isDone && data != null ? Encoding.UTF8.GetString(data) : string.Empty; } }

        public Texture2D texture
        {
            get
            {
                if (tex == null) { tex = new Texture2D(2, 2); tex.LoadImage(bytes); }
                return tex;
            }
        }

        /// <summary>
        /// Empty in this stub, so a pending request keeps running, while Unity's Dispose aborts an
        /// unfinished download and releases it.
        /// </summary>
        public void Dispose() { }

        public static string EscapeURL(string s) { return WebUtility.UrlEncode(s); }

        public static string UnEscapeURL(string s) { return WebUtility.UrlDecode(s); }
    }

    public class WWWForm
    {
        readonly List<KeyValuePair<string, string>> fields = new List<KeyValuePair<string, string>>();

        public void AddField(string fieldName, string value) { fields.Add(new KeyValuePair<string, string>(fieldName, value ?? string.Empty)); }

        public void AddField(string fieldName, int i) { AddField(fieldName, i.ToString()); }

        public byte[] data { get { return Encoding.UTF8.GetBytes(Encoded()); } }

        string Encoded()
        {
            var sb = new StringBuilder();
            foreach (var f in fields)
            {
                if (sb.Length > 0) sb.Append('&');
                sb.Append(WebUtility.UrlEncode(f.Key)).Append('=').Append(WebUtility.UrlEncode(f.Value));
            }
            return sb.ToString();
        }

        internal HttpContent Content() { return new StringContent(Encoded(), Encoding.UTF8, "application/x-www-form-urlencoded"); }
    }
}

namespace UnityEngine
{
    // Stand-in for Unity's Ping: a real ICMP echo of the address; time is -1 when no answer came.
    public sealed class Ping
    {
        volatile bool done;
        int ms = -1;

        /// <summary>
        /// Host names work here as well, since the system ping resolves them, while Unity's Ping
        /// takes only an IP address.
        /// </summary>
        public Ping(string address)
        {
            ip = address;
            Start(address);
        }

        async void Start(string address)
        {
            try
            {
                using (var p = new System.Net.NetworkInformation.Ping())
                {
                    var reply = await p.SendPingAsync(address, 3000).ConfigureAwait(false);
                    if (reply.Status == System.Net.NetworkInformation.IPStatus.Success) ms = (int)reply.RoundtripTime;
                }
            }
            catch (Exception) { }
            done = true;
        }

        public string ip { get; private set; }

        public bool isDone { get { return done; } }

        public int time { get { return done ? ms : -1; } }

        public void DestroyPing() { }
    }
}
