// Stand-in for the game's update server: HTTP on 127.0.0.1 serving one folder.
//   - the version query `bin_version=..&res_version=..&platform=..` (after the URL's last '/' or '?'),
//     answered as JSON {ret, url, version} from the folder's version.txt (lines key=value):
//       bin      newest client version; an older client gets ret 3 (update suggested)
//       min_bin  oldest client still let in; an older client gets ret 2 (update required)
//       res      newest resource version; 0 or missing gives ret 4 (no resource update)
//       zip      first-install package (Resource.zip by default), sent to res_version 0
//     url is the package to fetch: the first-install zip, "<res>.zip" for an older res_version, or "".
//   - any file of the folder (zip, gz, md5_list.txt and the files it names), with Range requests.
//   - the purchase endpoint: POST /pay answers {"errcode":1} (unpaid); only an order that the test
//     holding this server marked with MarkPaid answers {"errcode":0}. Other POSTs answer "ok".
// Every POST's form is kept in Posts. Run blocks; Start runs on a free port until Dispose.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace Servers
{
    public sealed class UpdateServer : IDisposable
    {
        private readonly HttpListener listener = new HttpListener();
        private readonly Thread thread;
        private readonly HashSet<string> paidOrders = new HashSet<string>();
        private readonly List<Dictionary<string, string>> posts = new List<Dictionary<string, string>>();
        private readonly string folder;

        public int Port { get; private set; }

        public string Url
        {
            get { return "http://127.0.0.1:" + Port + "/"; }
        }

        /// <summary>
        /// The forms POSTed so far, each with its path under "path".
        /// </summary>
        public List<Dictionary<string, string>> Posts
        {
            get
            {
                lock (posts)
                {
                    return new List<Dictionary<string, string>>(posts);
                }
            }
        }

        private UpdateServer(int port, string folder)
        {
            Port = port;
            this.folder = Path.GetFullPath(folder);
            listener.Prefixes.Add(Url);
            listener.Start();
            thread = new Thread(Serve);
            thread.IsBackground = true;
            thread.Start();
        }

        public static void Run(int port, string folder)
        {
            UpdateServer server = new UpdateServer(port, folder);
            Console.WriteLine("[update] serving " + server.folder + " at " + server.Url);
            server.thread.Join();
        }

        public static UpdateServer Start(string folder)
        {
            TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            return new UpdateServer(port, folder);
        }

        public void MarkPaid(string appOrderNo)
        {
            lock (paidOrders)
            {
                paidOrders.Add(appOrderNo);
            }
        }

        public void Dispose()
        {
            listener.Close();
        }

        private void Serve()
        {
            while (true)
            {
                HttpListenerContext context;
                try
                {
                    context = listener.GetContext();
                }
                catch (Exception)
                {
                    return;
                }
                ThreadPool.QueueUserWorkItem(state => Handle(context));
            }
        }

        private void Handle(HttpListenerContext context)
        {
            try
            {
                HttpListenerRequest request = context.Request;
                string raw = Uri.UnescapeDataString(request.RawUrl);
                string path = Uri.UnescapeDataString(request.Url.AbsolutePath);
                if (request.HttpMethod == "POST")
                {
                    Dictionary<string, string> form = ReadForm(request);
                    form["path"] = path;
                    lock (posts)
                    {
                        posts.Add(form);
                    }
                    if (path.TrimEnd('/') == "/pay")
                    {
                        string order;
                        form.TryGetValue("app_order_no", out order);
                        bool paid;
                        lock (paidOrders)
                        {
                            paid = order != null && paidOrders.Contains(order);
                        }
                        Send(context, 200, paid ? "{\"errcode\":0,\"errmsg\":\"paid\"}" : "{\"errcode\":1,\"errmsg\":\"unpaid\"}");
                    }
                    else
                    {
                        Send(context, 200, "ok");
                    }
                }
                else if (raw.Contains("bin_version="))
                {
                    Send(context, 200, Version(raw.Substring(raw.IndexOf("bin_version=", StringComparison.Ordinal)), request));
                }
                else
                {
                    SendFile(context, path);
                }
            }
            catch (Exception)
            {
                // The client went away (the downloader reads only the length of its first request).
            }
            finally
            {
                try
                {
                    context.Response.Close();
                }
                catch (Exception)
                {
                }
            }
        }

        private string Version(string query, HttpListenerRequest request)
        {
            Dictionary<string, string> args = Pairs(query, '&');
            Dictionary<string, string> data = new Dictionary<string, string>();
            string file = Path.Combine(folder, "version.txt");
            if (File.Exists(file))
            {
                data = Pairs(File.ReadAllText(file), '\n');
            }
            int bin = Number(args, "bin_version");
            int resVersion = Number(args, "res_version");
            int res = Number(data, "res");
            int ret = 0;
            if (bin < Number(data, "min_bin"))
            {
                ret = 2;
            }
            else if (bin < Number(data, "bin"))
            {
                ret = 3;
            }
            else if (res == 0)
            {
                ret = 4;
            }
            string package = string.Empty;
            if (res > 0 && resVersion == 0)
            {
                package = data.ContainsKey("zip") ? data["zip"] : "Resource.zip";
            }
            else if (resVersion < res)
            {
                package = res + ".zip";
            }
            string url = package.Length > 0 ? "http://" + request.Url.Authority + "/" + package : string.Empty;
            return "{\"ret\":" + ret + ",\"url\":\"" + url + "\",\"version\":" + res + "}";
        }

        private void SendFile(HttpListenerContext context, string path)
        {
            string file = Path.GetFullPath(Path.Combine(folder, path.TrimStart('/')));
            if (!file.StartsWith(folder + Path.DirectorySeparatorChar, StringComparison.Ordinal) || !File.Exists(file))
            {
                Send(context, 404, "not found");
                return;
            }
            byte[] bytes = File.ReadAllBytes(file);
            long start = 0;
            string range = context.Request.Headers["Range"];
            if (range != null && range.StartsWith("bytes=", StringComparison.Ordinal))
            {
                start = long.Parse(range.Substring(6).Split('-')[0]);
                if (start >= bytes.Length)
                {
                    context.Response.AddHeader("Content-Range", "bytes */" + bytes.Length);
                    Send(context, 416, string.Empty);
                    return;
                }
                context.Response.StatusCode = 206;
                context.Response.AddHeader("Content-Range", "bytes " + start + "-" + (bytes.Length - 1) + "/" + bytes.Length);
            }
            context.Response.AddHeader("Accept-Ranges", "bytes");
            context.Response.ContentType = "application/octet-stream";
            context.Response.ContentLength64 = bytes.Length - start;
            context.Response.OutputStream.Write(bytes, (int)start, (int)(bytes.Length - start));
        }

        private static void Send(HttpListenerContext context, int status, string text)
        {
            byte[] bytes = Encoding.UTF8.GetBytes(text);
            context.Response.StatusCode = status;
            context.Response.ContentType = "text/plain; charset=utf-8";
            context.Response.ContentLength64 = bytes.Length;
            context.Response.OutputStream.Write(bytes, 0, bytes.Length);
        }

        private static Dictionary<string, string> ReadForm(HttpListenerRequest request)
        {
            string body = new StreamReader(request.InputStream, Encoding.UTF8).ReadToEnd();
            Dictionary<string, string> form = new Dictionary<string, string>();
            foreach (string pair in body.Split('&'))
            {
                int eq = pair.IndexOf('=');
                if (eq > 0)
                {
                    form[Uri.UnescapeDataString(pair.Substring(0, eq).Replace('+', ' '))] = Uri.UnescapeDataString(pair.Substring(eq + 1).Replace('+', ' '));
                }
            }
            return form;
        }

        private static Dictionary<string, string> Pairs(string text, char separator)
        {
            Dictionary<string, string> pairs = new Dictionary<string, string>();
            foreach (string pair in text.Split(separator))
            {
                int eq = pair.IndexOf('=');
                if (eq > 0)
                {
                    pairs[pair.Substring(0, eq).Trim()] = pair.Substring(eq + 1).Trim();
                }
            }
            return pairs;
        }

        private static int Number(Dictionary<string, string> values, string key)
        {
            string value;
            int number;
            return values.TryGetValue(key, out value) && int.TryParse(value, out number) ? number : 0;
        }
    }
}
