using System;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace ObsaTra.Models
{
    /// <summary>
    /// Talks to the licence API. It uses neither WPF nor the settings, so it also builds outside
    /// the app.
    /// </summary>
    public static class LicenseClient
    {
        private static readonly TimeSpan RequestTimeout = TimeSpan.FromSeconds(15);

        private static readonly HttpClient Client = new HttpClient { Timeout = RequestTimeout };

        /// <summary>
        /// Posts the body as JSON to the path of url on server, so a fallback server gets the same
        /// route as the main one. Any failure (no answer, a timeout, an answer that is not an API
        /// response) comes back as a Response titled "Error" whose content says what went wrong
        /// and whose response is an empty licence object; this method never throws. An HTTP
        /// error status whose body is an API response returns that response as is.
        /// </summary>
        public static async Task<Response<Object>> PostRequest(object body, string url, string server)
        {
            Uri target;
            try
            {
                target = BuildAddress(url, server);
            }
            catch (Exception ex)
            {
                return Failure($"The address of the request is not valid ({url} on {server}): {ex.Message}");
            }

            string text;
            int status;
            string reason;
            try
            {
                var json = JsonConvert.SerializeObject(body);
                using (var content = new StringContent(json, Encoding.UTF8, "application/json"))
                using (var reply = await Client.PostAsync(target, content).ConfigureAwait(false))
                {
                    status = (int)reply.StatusCode;
                    reason = reply.ReasonPhrase;
                    text = reply.Content == null ? null : await reply.Content.ReadAsStringAsync().ConfigureAwait(false);
                }
            }
            catch (TaskCanceledException)
            {
                return Failure($"The server {target.GetLeftPart(UriPartial.Authority)} did not answer within {RequestTimeout.TotalSeconds:0} seconds.");
            }
            catch (HttpRequestException ex)
            {
                return Failure($"Could not reach the server {target.GetLeftPart(UriPartial.Authority)}: {Describe(ex)}");
            }
            catch (Exception ex)
            {
                return Failure($"The request to {target} failed: {Describe(ex)}");
            }

            if (string.IsNullOrWhiteSpace(text))
            {
                return Failure($"The server sent an empty answer (HTTP {status} {reason}).");
            }

            Response<Object> resp;
            try
            {
                resp = JsonConvert.DeserializeObject<Response<Object>>(text);
            }
            catch (Exception)
            {
                resp = null;
            }

            if (resp == null || resp.title == null)
            {
                return Failure($"The server's answer is not an API response (HTTP {status} {reason}).");
            }

            // Callers read content and the licence fields of response without checking for null.
            if (resp.content == null)
            {
                resp.content = "";
            }
            if (resp.response == null)
            {
                resp.response = EmptyLicense();
            }
            return resp;
        }

        /// <summary>
        /// The path and query of url on server. A relative url is joined to server as it is; an
        /// empty server leaves an absolute url unchanged.
        /// </summary>
        private static Uri BuildAddress(string url, string server)
        {
            url = url ?? "";
            bool urlIsAbsolute = Uri.TryCreate(url, UriKind.Absolute, out Uri absolute)
                && (absolute.Scheme == Uri.UriSchemeHttp || absolute.Scheme == Uri.UriSchemeHttps);

            if (string.IsNullOrWhiteSpace(server))
            {
                if (urlIsAbsolute)
                {
                    return absolute;
                }
                throw new ArgumentException("No server is given for a relative address.");
            }

            var baseUri = new Uri(server, UriKind.Absolute);
            return urlIsAbsolute
                ? new Uri(baseUri, absolute.PathAndQuery)
                : new Uri(baseUri, url);
        }

        private static string Describe(Exception ex)
        {
            // HttpClient wraps the socket error; the innermost message says the most.
            var inner = ex;
            while (inner.InnerException != null)
            {
                inner = inner.InnerException;
            }
            return inner == ex || ex.Message.Contains(inner.Message) ? ex.Message : ex.Message + " " + inner.Message;
        }

        private static Response<Object> Failure(string message)
        {
            return new Response<Object>
            {
                title = "Error",
                content = message,
                response = EmptyLicense()
            };
        }

        /// <summary>A licence with every field empty, so the answer always reads as a License.</summary>
        private static JObject EmptyLicense()
        {
            return new JObject
            {
                ["User_Api"] = "",
                ["License_Enabled"] = false,
                ["License_Type"] = "",
                ["Custom_Message"] = ""
            };
        }
    }
}
