// Stand-in for the vendor's licence/account API, which can't be had. The licence endpoints
// (api/verify, api/register) always refuse; sign-up, sign-in and contact messages are kept in
// memory only, and api/update compares against the release given at start.
using System;
using System.Collections.Concurrent;
using System.IO;
using System.Net;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace ObsaTra.Stubs
{
    public static class ApiServer
    {
        public const string DefaultPrefix = "http://127.0.0.1:5180/";

        /// <summary>
        /// Starts listening on <paramref name="prefix"/> (for example "http://127.0.0.1:5180/") and
        /// serves requests on a background thread. <paramref name="release"/> is the newest release
        /// that api/update reports. Stop with listener.Stop() or listener.Close().
        /// </summary>
        public static HttpListener Start(string prefix, int release)
        {
            if (!prefix.EndsWith("/", StringComparison.Ordinal))
            {
                prefix += "/";
            }

            var listener = new HttpListener();
            listener.Prefixes.Add(prefix);
            listener.Start();

            var server = new Server(prefix, release);
            var thread = new Thread(() => server.Loop(listener)) { IsBackground = true, Name = "ApiServer" };
            thread.Start();
            return listener;
        }

        public static int Main(string[] args)
        {
            string prefix = DefaultPrefix;
            int release = 0;
            for (int i = 0; i < args.Length; i++)
            {
                if (args[i] == "--release" && i + 1 < args.Length && int.TryParse(args[i + 1], out release))
                {
                    i++;
                }
                else
                {
                    prefix = args[i];
                }
            }

            HttpListener listener = Start(prefix, release);
            var stop = new ManualResetEventSlim();
            Console.CancelKeyPress += (s, e) =>
            {
                e.Cancel = true;
                stop.Set();
            };
            // Enter stops the server; with no console input (ReadLine gives null) only Ctrl+C does.
            var reader = new Thread(() =>
            {
                if (Console.ReadLine() != null)
                {
                    stop.Set();
                }
            }) { IsBackground = true };
            reader.Start();

            Console.WriteLine("API stand-in listening on " + string.Join(", ", listener.Prefixes) + " (release " + release + "). Press Enter or Ctrl+C to stop.");
            stop.Wait();
            listener.Close();
            return 0;
        }

        private sealed class Account
        {
            public string Name;
            public string Password;
        }

        private sealed class Server
        {
            private readonly string prefixPath;
            private readonly int release;
            private readonly ConcurrentDictionary<string, Account> accounts = new ConcurrentDictionary<string, Account>();
            private readonly ConcurrentDictionary<int, JObject> messages = new ConcurrentDictionary<int, JObject>();
            private int lastMessage;

            public Server(string prefix, int release)
            {
                // Wildcard hosts (+, *) are not valid in a Uri; only the path matters here.
                var uri = new Uri(prefix.Replace("://+", "://localhost").Replace("://*", "://localhost"));
                prefixPath = uri.AbsolutePath;
                this.release = release;
            }

            public void Loop(HttpListener listener)
            {
                while (listener.IsListening)
                {
                    HttpListenerContext context;
                    try
                    {
                        context = listener.GetContext();
                    }
                    catch (Exception ex) when (ex is HttpListenerException || ex is ObjectDisposedException || ex is InvalidOperationException)
                    {
                        continue;
                    }
                    Task.Run(() => Handle(context));
                }
            }

            private void Handle(HttpListenerContext context)
            {
                try
                {
                    Route(context);
                }
                catch (Exception ex)
                {
                    try
                    {
                        Json(context, 500, "Error", "The API stand-in failed on this request: " + ex.Message, new JObject());
                    }
                    catch
                    {
                        // The client has gone; nothing more to do.
                    }
                }
                finally
                {
                    try
                    {
                        context.Response.Close();
                    }
                    catch
                    {
                    }
                }
            }

            private void Route(HttpListenerContext context)
            {
                var request = context.Request;
                string path = request.Url.AbsolutePath;
                path = path.StartsWith(prefixPath, StringComparison.OrdinalIgnoreCase) ? path.Substring(prefixPath.Length) : path.TrimStart('/');
                path = path.TrimEnd('/').ToLowerInvariant();

                switch (path)
                {
                    case "api/verify":
                    case "api/register":
                    case "api/signup":
                    case "api/login":
                    case "api/contact":
                    case "api/update":
                        JObject body;
                        try
                        {
                            using (var reader = new StreamReader(request.InputStream, request.ContentEncoding ?? Encoding.UTF8))
                            {
                                body = JToken.Parse(reader.ReadToEnd()) as JObject;
                            }
                        }
                        catch (JsonException)
                        {
                            body = null;
                        }
                        if (body == null)
                        {
                            Json(context, 400, "Error", "The request body must be a JSON object.", new JObject());
                            return;
                        }
                        Post(context, path, body);
                        return;

                    case "se.json":
                        string file = Path.Combine(AppContext.BaseDirectory, "se.json");
                        if (!File.Exists(file))
                        {
                            Json(context, 404, "Error", "se.json is missing next to the API stand-in.", new JObject());
                            return;
                        }
                        Write(context, 200, "application/json; charset=utf-8", File.ReadAllBytes(file));
                        return;

                    case "support":
                    case "offer":
                    case "profile":
                    case "download":
                    case "api/dashboard":
                        string address = WebUtility.HtmlEncode(path + request.Url.Query);
                        string html = "<!DOCTYPE html><html><head><meta charset=\"utf-8\"><title>API stand-in</title></head><body>"
                            + "<p>This is the API stand-in's page for <code>" + address + "</code>. The real vendor's page is not available.</p>"
                            + "</body></html>";
                        Write(context, 200, "text/html; charset=utf-8", Encoding.UTF8.GetBytes(html));
                        return;

                    default:
                        Json(context, 404, "Error", "No such address: " + path, new JObject());
                        return;
                }
            }

            private void Post(HttpListenerContext context, string path, JObject body)
            {
                switch (path)
                {
                    case "api/verify":
                        Json(context, 200, "Error",
                            "Licence could not be verified: this is a stand-in licence server, which refuses every licence.",
                            new JObject
                            {
                                ["User_Api"] = "",
                                ["License_Enabled"] = false,
                                ["License_Type"] = "",
                                ["Custom_Message"] = "",
                            });
                        return;

                    case "api/register":
                        Json(context, 200, "Error",
                            "Licence could not be registered: this is a stand-in licence server, which refuses every licence key.",
                            new JObject());
                        return;

                    case "api/signup":
                        SignUp(context, body);
                        return;

                    case "api/login":
                        LogIn(context, body);
                        return;

                    case "api/contact":
                        string message = Field(body, "Message");
                        if (string.IsNullOrWhiteSpace(message))
                        {
                            Json(context, 200, "Error", "The message is empty.", new JObject());
                            return;
                        }
                        int number = Interlocked.Increment(ref lastMessage);
                        messages[number] = new JObject
                        {
                            ["Name"] = Field(body, "Name"),
                            ["Email"] = Field(body, "Email"),
                            ["Message"] = message,
                            ["Kind"] = Field(body, "Kind"),
                        };
                        Json(context, 200, "Success", "Message received as #" + number + ".", new JObject { ["Number"] = number });
                        return;

                    case "api/update":
                        if (!int.TryParse(Field(body, "AppRevision"), out int revision))
                        {
                            Json(context, 200, "Error", "AppRevision must be a whole number.", new JObject());
                            return;
                        }
                        bool newer = release > revision;
                        string downloadUrl = context.Request.Url.GetLeftPart(UriPartial.Authority) + prefixPath + "download";
                        Json(context, 200, "Success",
                            newer ? "Release " + release + " is available." : "You have the latest release.",
                            new JObject
                            {
                                ["UpdateAvailable"] = newer,
                                ["Revision"] = release,
                                ["DownloadUrl"] = downloadUrl,
                            });
                        return;
                }
            }

            private void SignUp(HttpListenerContext context, JObject body)
            {
                string name = Field(body, "Name") ?? "";
                string email = Field(body, "Email")?.Trim();
                string password = Field(body, "Password");
                if (string.IsNullOrEmpty(email) || string.IsNullOrEmpty(password))
                {
                    Json(context, 200, "Error", "An e-mail address and a password are needed.", new JObject());
                    return;
                }

                var account = new Account { Name = name, Password = password };
                if (!accounts.TryAdd(email.ToLowerInvariant(), account))
                {
                    Json(context, 200, "Error", "An account with this e-mail address already exists.", new JObject());
                    return;
                }
                Json(context, 200, "Success", "Account created.", new JObject { ["UserName"] = name });
            }

            private void LogIn(HttpListenerContext context, JObject body)
            {
                string email = Field(body, "Email")?.Trim();
                string password = Field(body, "Password");
                if (!string.IsNullOrEmpty(email) && password != null
                    && accounts.TryGetValue(email.ToLowerInvariant(), out Account account)
                    && account.Password == password)
                {
                    Json(context, 200, "Success", "Signed in.", new JObject { ["UserName"] = account.Name });
                    return;
                }
                Json(context, 200, "Error", "Wrong e-mail or password.", new JObject());
            }

            // A body field by name, ignoring case; numbers and booleans come back as their text.
            private static string Field(JObject body, string name)
            {
                var token = body.GetValue(name, StringComparison.OrdinalIgnoreCase);
                if (token == null || token.Type == JTokenType.Null)
                {
                    return null;
                }
                return token.Type == JTokenType.String ? (string)token : token.ToString(Formatting.None);
            }

            private static void Json(HttpListenerContext context, int status, string title, string content, JObject response)
            {
                var answer = new JObject
                {
                    ["title"] = title,
                    ["content"] = content,
                    ["response"] = response,
                };
                Write(context, status, "application/json; charset=utf-8", Encoding.UTF8.GetBytes(answer.ToString(Formatting.None)));
            }

            private static void Write(HttpListenerContext context, int status, string contentType, byte[] bytes)
            {
                var response = context.Response;
                response.StatusCode = status;
                response.ContentType = contentType;
                response.ContentLength64 = bytes.Length;
                response.OutputStream.Write(bytes, 0, bytes.Length);
            }
        }
    }
}
