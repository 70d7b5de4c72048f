// Stand-in for UnityEngine's WWW and WWWForm (plain .NET: file reads and HTTP run in the background; a coroutine yielding a WWW waits for it).
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using System.Text;
using System.Threading;
using System.Threading.Tasks;

namespace UnityEngine
{
    public partial class WWWForm
    {
        /// <summary>
        /// The boundary is a fixed string, unlike Unity's WWWForm, which makes a random boundary
        /// for each form.
        /// </summary>
        private const string Boundary = "UnityStandInFormBoundary";
        private readonly List<KeyValuePair<string, string>> fields = new List<KeyValuePair<string, string>>();
        private readonly List<KeyValuePair<string, byte[]>> files = new List<KeyValuePair<string, byte[]>>();

        public Dictionary<string, string> headers
        {
            get
            {
                Dictionary<string, string> result = new Dictionary<string, string>();
                result["Content-Type"] = files.Count == 0 ? "application/x-www-form-urlencoded" : "multipart/form-data; boundary=" + Boundary;
                return result;
            }
        }

        public byte[] data
        {
            get
            {
                StringBuilder text = new StringBuilder();
                if (files.Count == 0)
                {
                    foreach (KeyValuePair<string, string> pair in fields)
                    {
                        text.Append(text.Length > 0 ? "&" : string.Empty).Append(Uri.EscapeDataString(pair.Key)).Append('=').Append(Uri.EscapeDataString(pair.Value ?? string.Empty));
                    }
                    return Encoding.UTF8.GetBytes(text.ToString());
                }
                MemoryStream body = new MemoryStream();
                foreach (KeyValuePair<string, string> pair in fields)
                {
                    Write(body, "--" + Boundary + "\r\nContent-Disposition: form-data; name=\"" + pair.Key + "\"\r\n\r\n" + pair.Value + "\r\n");
                }
                foreach (KeyValuePair<string, byte[]> file in files)
                {
                    Write(body, "--" + Boundary + "\r\nContent-Disposition: form-data; name=\"" + file.Key + "\"; filename=\"" + file.Key + ".dat\"\r\nContent-Type: application/octet-stream\r\n\r\n");
                    body.Write(file.Value, 0, file.Value.Length);
                    Write(body, "\r\n");
                }
                Write(body, "--" + Boundary + "--\r\n");
                return body.ToArray();
            }
        }

        public void AddField(string fieldName, string value)
        {
            fields.Add(new KeyValuePair<string, string>(fieldName, value));
        }

        public void AddBinaryData(string fieldName, byte[] contents)
        {
            files.Add(new KeyValuePair<string, byte[]>(fieldName, contents ?? new byte[0]));
        }

        private static void Write(MemoryStream stream, string text)
        {
            byte[] bytes = Encoding.UTF8.GetBytes(text);
            stream.Write(bytes, 0, bytes.Length);
        }
    }

    public partial class WWW : CustomYieldInstruction, IDisposable
    {
        private static readonly HttpClient client = new HttpClient();

        private readonly CancellationTokenSource cancel = new CancellationTokenSource();
        private volatile bool done;
        private byte[] result;
        private string failure;
        private AssetBundle bundle;
        private Texture2D tex;

        public WWW(string url) : this(url, null, null)
        {
        }

        public WWW(string url, WWWForm form) : this(url, form.data, form.headers)
        {
        }

        public WWW(string url, byte[] postData) : this(url, postData, new Dictionary<string, string>())
        {
        }

        public WWW(string url, byte[] postData, Dictionary<string, string> headers)
        {
            this.url = url;
            // A local file is read at once; HTTP runs in the background.
            if (url != null && IsLocal(url))
            {
                Fetch(url, postData, headers).GetAwaiter().GetResult();
            }
            else
            {
                Task.Run(() => Fetch(url, postData, headers));
            }
        }

        private string url;

        public bool isDone
        {
            get { return done; }
        }

        public float progress
        {
            // Progress jumps from 0 to 1 when the fetch ends, unlike Unity, which reports a
            // fraction while the download runs.
            get { return done ? 1f : 0f; }
        }

        public override bool keepWaiting
        {
            get { return !done; }
        }

        public string error
        {
            get { return done ? failure : null; }
        }

        public byte[] bytes
        {
            get { return done && result != null ? result : new byte[0]; }
        }

        public string text
        {
            get { return done ? TextAsset.DecodeText(result) : string.Empty; }
        }

        public AssetBundle assetBundle
        {
            get
            {
                if (bundle == null && done && failure == null && result != null)
                {
                    bundle = new AssetBundle(FileName(), result);
                }
                return bundle;
            }
        }

        public Texture2D texture
        {
            get
            {
                // The texture is built from the URL's file name alone and the same object is
                // returned on later reads; the downloaded bytes are never decoded, unlike Unity,
                // which decodes the image data into a new texture on each access.
                if (tex == null)
                {
                    tex = new Texture2D(Path.GetFileNameWithoutExtension(FileName()));
                }
                return tex;
            }
        }

        public void Dispose()
        {
            cancel.Cancel();
        }

        private string FileName()
        {
            string path = url ?? string.Empty;
            int query = path.IndexOfAny(new char[] { '?', '#' });
            if (query >= 0 && !IsLocal(path))
            {
                path = path.Substring(0, query);
            }
            return Path.GetFileName(path.TrimEnd('/'));
        }

        private static bool IsLocal(string url)
        {
            return url.StartsWith("file:", StringComparison.OrdinalIgnoreCase) || !url.Contains("://");
        }

        private async Task Fetch(string address, byte[] postData, Dictionary<string, string> headers)
        {
            try
            {
                if (string.IsNullOrEmpty(address))
                {
                    failure = "URL is empty";
                }
                else if (IsLocal(address))
                {
                    string path = address;
                    if (path.StartsWith("file:", StringComparison.OrdinalIgnoreCase))
                    {
                        path = Uri.UnescapeDataString(path.Substring(5));
                        while (path.StartsWith("//", StringComparison.Ordinal))
                        {
                            path = path.Substring(1);
                        }
                    }
                    if (File.Exists(path))
                    {
                        result = await File.ReadAllBytesAsync(path, cancel.Token);
                    }
                    else if (AssetBundle.IsArt(path))
                    {
                        // A missing art bundle gives a bundle whose main asset is a blank placeholder.
                        result = new byte[0];
                        bundle = AssetBundle.Placeholder(Path.GetFileName(path));
                    }
                    else
                    {
                        failure = "Couldn't open file " + path;
                    }
                }
                else
                {
                    await FetchHttp(address, postData, headers);
                }
            }
            catch (Exception ex)
            {
                failure = ex.Message;
            }
            finally
            {
                done = true;
            }
        }

        private async Task FetchHttp(string address, byte[] postData, Dictionary<string, string> headers)
        {
            using (HttpRequestMessage request = new HttpRequestMessage(postData != null ? HttpMethod.Post : HttpMethod.Get, address))
            {
                if (postData != null)
                {
                    request.Content = new ByteArrayContent(postData);
                }
                if (headers != null)
                {
                    foreach (KeyValuePair<string, string> header in headers)
                    {
                        if (!request.Headers.TryAddWithoutValidation(header.Key, header.Value) && request.Content != null)
                        {
                            request.Content.Headers.Remove(header.Key);
                            request.Content.Headers.TryAddWithoutValidation(header.Key, header.Value);
                        }
                    }
                }
                using (HttpResponseMessage response = await client.SendAsync(request, cancel.Token))
                {
                    result = await response.Content.ReadAsByteArrayAsync(cancel.Token);
                    if (!response.IsSuccessStatusCode)
                    {
                        failure = (int)response.StatusCode + " " + response.ReasonPhrase;
                    }
                }
            }
        }
    }
}
