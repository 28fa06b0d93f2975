// Stand-in for the Yunva IM SDK (YunVaImSDK): voice messages as files, with no microphone or speaker. A recording
// is an AMR-NB file of silent (no-data) frames as long as the recording lasted; upload copies it into a local
// folder standing in for the voice server, served over http on 127.0.0.1, and answers its http:// URL as the
// voice server does; download fetches a URL into a file;
// playback lasts as long as the clip; recognition hears no speech. Answers come on a later frame.
using System;
using System.Collections;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using UnityEngine;

namespace YunvaIM
{
    public class YunVaImSDK : MonoSingleton<YunVaImSDK>
    {
        // AMR-NB storage format: a magic line, then frames of a header byte and a payload whose size comes from the
        // frame type; each frame holds 20 ms. Type 15 is a frame with no speech data.
        private static readonly byte[] AmrMagic = System.Text.Encoding.ASCII.GetBytes("#!AMR\n");
        private static readonly int[] AmrPayloadBytes = { 12, 13, 15, 17, 19, 20, 26, 31, 5, 0, 0, 0, 0, 0, 0, 0 };
        private const byte AmrNoData = 15 << 3 | 4;

        private string recordPath;
        private DateTime recordStart;

        private static string ServerFolder
        {
            get { return Path.Combine(Application.persistentDataPath, "YunvaServer"); }
        }

        // The voice server: the uploaded files by name, from the first upload until this object goes.
        private HttpListener server;
        private string serverUrl;

        private string ServerUrl
        {
            get
            {
                if (server == null)
                {
                    TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
                    probe.Start();
                    serverUrl = "http://127.0.0.1:" + ((IPEndPoint)probe.LocalEndpoint).Port + "/";
                    probe.Stop();
                    server = new HttpListener();
                    server.Prefixes.Add(serverUrl);
                    server.Start();
                    HttpListener listening = server;
                    new Thread(() => Serve(listening)) { IsBackground = true, Name = "YunvaIM server" }.Start();
                }
                return serverUrl;
            }
        }

        private static void Serve(HttpListener listening)
        {
            while (listening.IsListening)
            {
                HttpListenerContext context;
                try { context = listening.GetContext(); }
                catch (Exception) { return; }
                string file = Path.Combine(ServerFolder, Path.GetFileName(context.Request.Url.AbsolutePath));
                try
                {
                    byte[] body = File.Exists(file) ? File.ReadAllBytes(file) : new byte[0];
                    context.Response.StatusCode = File.Exists(file) ? 200 : 404;
                    // Each connection closes after its answer: an idle one keeps a timer in the game's domain.
                    context.Response.KeepAlive = false;
                    context.Response.OutputStream.Write(body, 0, body.Length);
                    context.Response.Close();
                }
                catch (Exception) { }
            }
        }

        private void OnDestroy()
        {
            if (server != null)
            {
                server.Close();
            }
        }

        public void RecordStartRequest(string filePath, int mode, string ext)
        {
            recordPath = filePath;
            recordStart = DateTime.Now;
        }

        public void RecordStopRequest(Callback<ImRecordStopResp> callback)
        {
            ImRecordStopResp resp = new ImRecordStopResp { strfilepath = string.Empty };
            if (recordPath != null)
            {
                int frames = (int)((DateTime.Now - recordStart).TotalMilliseconds / 20);
                byte[] amr = new byte[AmrMagic.Length + frames];
                AmrMagic.CopyTo(amr, 0);
                for (int i = AmrMagic.Length; i < amr.Length; i++)
                {
                    amr[i] = AmrNoData;
                }
                Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(recordPath)));
                File.WriteAllBytes(recordPath, amr);
                resp.strfilepath = recordPath;
                recordPath = null;
            }
            StartCoroutine(Answer(0f, callback, resp));
        }

        public void UploadFileRequest(string filePath, string ticket, Callback<ImUploadFileResp> callback)
        {
            ImUploadFileResp resp = new ImUploadFileResp();
            try
            {
                Directory.CreateDirectory(ServerFolder);
                string stored = Guid.NewGuid().ToString("N") + Path.GetExtension(filePath);
                File.Copy(filePath, Path.Combine(ServerFolder, stored));
                resp.fileurl = ServerUrl + stored;
            }
            catch (Exception e)
            {
                Debug.Log("YunvaIM: upload failed: " + e.Message);
                resp.result = 1;
            }
            StartCoroutine(Answer(0f, callback, resp));
        }

        public void DownLoadFileRequest(string fileUrl, string filePath, string ticket, Callback<ImDownLoadFileResp> callback)
        {
            ImDownLoadFileResp resp = new ImDownLoadFileResp { filename = filePath };
            try
            {
                Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(filePath)));
                // Without timeouts, as WWW: no System.Threading.Timer stays in the game's domain.
                HttpWebRequest request = (HttpWebRequest)WebRequest.Create(fileUrl);
                request.Timeout = request.ReadWriteTimeout = request.ServicePoint.MaxIdleTime = Timeout.Infinite;
                using (WebResponse response = request.GetResponse())
                using (FileStream file = File.Create(filePath))
                {
                    response.GetResponseStream().CopyTo(file);
                }
            }
            catch (Exception e)
            {
                resp.result = 1;
                resp.msg = e.Message;
            }
            StartCoroutine(Answer(0f, callback, resp));
        }

        public void SpeechStartRequest(string filePath, string ticket, Callback<ImSpeechStopResp> callback)
        {
            StartCoroutine(Answer(0f, callback, new ImSpeechStopResp { result = 1, text = string.Empty }));
        }

        public void RecordStartPlayRequest(string filePath, string url, string ticket, Callback<ImRecordFinishPlayResp> callback)
        {
            float seconds = ClipSeconds(filePath);
            StartCoroutine(Answer(Math.Max(seconds, 0f), callback, new ImRecordFinishPlayResp { result = seconds < 0 ? 1 : 0 }));
        }

        // The length of an AMR-NB file, or -1 when it is missing or no AMR.
        private static float ClipSeconds(string filePath)
        {
            if (!File.Exists(filePath))
            {
                return -1f;
            }
            byte[] amr = File.ReadAllBytes(filePath);
            for (int i = 0; i < AmrMagic.Length; i++)
            {
                if (amr.Length <= i || amr[i] != AmrMagic[i])
                {
                    return -1f;
                }
            }
            int frames = 0;
            for (int at = AmrMagic.Length; at < amr.Length; at += 1 + AmrPayloadBytes[amr[at] >> 3 & 15])
            {
                frames++;
            }
            return frames * 0.02f;
        }

        private static IEnumerator Answer<T>(float seconds, Callback<T> callback, T resp)
        {
            yield return new WaitForSeconds(seconds);
            callback(resp);
        }
    }
}
