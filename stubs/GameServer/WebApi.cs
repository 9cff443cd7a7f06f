// Stand-in for the game's PHP web API (api/version-control, api/activity, ...): a small HTTP server that is also usable as the client's http_proxy.
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

public class WebApi
{
    readonly int port;
    readonly int gamePort;

    public WebApi(int port, int gamePort)
    {
        this.port = port;
        this.gamePort = gamePort;
    }

    public void Start()
    {
        TcpListener listener = new TcpListener(IPAddress.Loopback, port);
        listener.Start();
        Thread accept = new Thread(() =>
        {
            while (true)
            {
                TcpClient client = listener.AcceptTcpClient();
                Thread worker = new Thread(() => Serve(client));
                worker.IsBackground = true;
                worker.Start();
            }
        });
        accept.IsBackground = true;
        accept.Start();
    }

    void Serve(TcpClient client)
    {
        try
        {
            using (client)
            {
                NetworkStream stream = client.GetStream();
                string requestLine = ReadLine(stream);
                if (string.IsNullOrEmpty(requestLine))
                {
                    return;
                }
                int contentLength = 0;
                string line;
                while (!string.IsNullOrEmpty(line = ReadLine(stream)))
                {
                    int colon = line.IndexOf(':');
                    if (colon > 0 && line.Substring(0, colon).Trim().Equals("Content-Length", StringComparison.OrdinalIgnoreCase))
                    {
                        contentLength = int.Parse(line.Substring(colon + 1).Trim());
                    }
                }
                byte[] body = new byte[contentLength];
                int done = 0;
                while (done < contentLength)
                {
                    int read = stream.Read(body, done, contentLength - done);
                    if (read <= 0)
                    {
                        break;
                    }
                    done += read;
                }

                string[] parts = requestLine.Split(' ');
                string target = parts.Length > 1 ? parts[1] : "/";
                // A proxy request names the whole URL ("http://php-host/api/..."); only its path counts.
                string path = target.StartsWith("http", StringComparison.OrdinalIgnoreCase) ? new Uri(target).AbsolutePath : target;
                int query = path.IndexOf('?');
                if (query >= 0)
                {
                    path = path.Substring(0, query);
                }
                path = path.Trim('/');

                string json = Answer(path);
                int status = json == null ? 404 : 200;
                Program.Log("web " + parts[0] + " " + target + " [" + Encoding.UTF8.GetString(body, 0, done) + "] -> " + status);
                byte[] content = Encoding.UTF8.GetBytes(json ?? "");
                string head = "HTTP/1.1 " + status + (status == 200 ? " OK" : " Not Found") + "\r\n" +
                    "Content-Type: application/json; charset=utf-8\r\n" +
                    "Content-Length: " + content.Length + "\r\n" +
                    "Connection: close\r\n\r\n";
                byte[] headBytes = Encoding.ASCII.GetBytes(head);
                stream.Write(headBytes, 0, headBytes.Length);
                stream.Write(content, 0, content.Length);
            }
        }
        catch (Exception e)
        {
            Program.Log("web error: " + e.Message);
        }
    }

    // The pay switch's answer; a test's own call may set "OK" to open the choice of payment methods.
    public static string ThirdPaySwitch = "NO";
    // The running recharge activity's "content" (a JSON object), or null when none runs; set by --activity or a test's own call.
    public static string Activity;

    string Answer(string path)
    {
        switch (path)
        {
            case "api/version-control":
                // "NO": the version is current. No notice. One server, named "0", at the game server stand-in.
                return "{\"result\":\"NO\",\"url\":\"\"," +
                    "\"notice\":{\"flag\":\"0\",\"data\":{\"notice_title_cn\":\"\",\"notice_title_en\":\"\"," +
                    "\"notice_content_cn\":\"\",\"notice_content_en\":\"\",\"button_content_cn\":\"\",\"button_content_en\":\"\",\"notice_url\":\"\"}}," +
                    "\"server\":[{\"name\":\"0\",\"ip\":\"127.0.0.1:" + gamePort + "\"}]}";
            case "api/activity":
                // Code 0: no recharge activity is running.
                return Activity == null ? "{\"result\":\"NO\",\"code\":0}" : "{\"result\":\"OK\",\"code\":1,\"content\":" + Activity + "}";
            case "api/activity-times-recording":
                return "{\"result\":\"OK\"}";
            case "api/third-pay-switch":
                // Anything but "OK" keeps third-party payment closed.
                return "{\"result\":\"" + ThirdPaySwitch + "\"}";
            case "api/paypal-un-order":
                return "{\"result\":\"OK\"}";
        }
        return null;
    }

    static string ReadLine(Stream stream)
    {
        StringBuilder line = new StringBuilder();
        int b;
        while ((b = stream.ReadByte()) >= 0)
        {
            if (b == '\n')
            {
                break;
            }
            if (b != '\r')
            {
                line.Append((char)b);
            }
        }
        return b < 0 && line.Length == 0 ? null : line.ToString();
    }
}
