// Stand-in for Unity's WWW: `file://` URLs and plain paths read the file; http(s) URLs are fetched for real on a
// background thread (System.Net); a host that can't be reached ends with WWW.error, as on a phone.
using System;
using System.IO;
using System.Net;
using System.Threading;

namespace UnityEngine
{
    public class WWW : IDisposable, IWaitable
    {
        readonly string urlValue;
        volatile bool doneValue;
        byte[] data = new byte[0];
        string errorValue;

        public WWW(string url)
        {
            urlValue = url;
            if (url.StartsWith("http://", StringComparison.OrdinalIgnoreCase) || url.StartsWith("https://", StringComparison.OrdinalIgnoreCase))
            {
                var t = new Thread(Fetch);
                t.IsBackground = true;
                t.Start();
                return;
            }
            string path = url.StartsWith("file://", StringComparison.OrdinalIgnoreCase) ? url.Substring(7) : url;
            try { data = File.ReadAllBytes(path); }
            catch (Exception e) { errorValue = e is FileNotFoundException || e is DirectoryNotFoundException ? "Couldn't open file " + path : e.Message; }
            doneValue = true;
        }

        void Fetch()
        {
            try
            {
                var request = (HttpWebRequest)WebRequest.Create(urlValue);
                // No timeouts and no idle-connection timer, as Unity's WWW has none: a System.Threading.Timer
                // left in the game's domain may fire as a test unloads it.
                request.Timeout = request.ReadWriteTimeout = request.ServicePoint.MaxIdleTime = Timeout.Infinite;
                using (var response = (HttpWebResponse)request.GetResponse())
                using (var ms = new MemoryStream())
                {
                    response.GetResponseStream().CopyTo(ms);
                    data = ms.ToArray();
                }
            }
            catch (WebException e)
            {
                if (e.Response is HttpWebResponse r) errorValue = (int)r.StatusCode + " " + r.StatusDescription;
                else if (e.Status == WebExceptionStatus.NameResolutionFailure) errorValue = "Cannot resolve destination host";
                else if (e.Status == WebExceptionStatus.ConnectFailure) errorValue = "Cannot connect to destination host";
                else errorValue = e.Message;
            }
            catch (Exception e) { errorValue = e.Message; }
            doneValue = true;
        }

        public bool isDone { get { return doneValue; } }
        public string error { get { return doneValue ? errorValue : null; } }
        public byte[] bytes { get { return doneValue ? data : new byte[0]; } }
        public int size { get { return bytes.Length; } }
        public string text
        {
            get
            {
                byte[] b = bytes;
                int skip = b.Length >= 3 && b[0] == 0xEF && b[1] == 0xBB && b[2] == 0xBF ? 3 : 0;
                return System.Text.Encoding.UTF8.GetString(b, skip, b.Length - skip);
            }
        }
        public void Dispose() { }
        bool IWaitable.Ready { get { return doneValue; } }
    }
}
