using System;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace ObsaTra.Models
{
    /// <summary>Talks to the licence and account API.</summary>
    public static class LicenseClient
    {
        /// <summary>
        /// Posts the body as JSON to the path of url on server, so the fallback server gets the
        /// same route as the main one, and returns the reply. A server that does not answer, or
        /// an answer that is no API response, comes back as a Response titled "Error" whose
        /// response is an empty object, never as a throw: AppVerification reads both.
        /// </summary>
        public static async Task<Response<Object>> PostRequest(object body, string url, string server)
        {
            try
            {
                var target = new Uri(new Uri(server), new Uri(new Uri(server), url).PathAndQuery);
                using (var client = new HttpClient { Timeout = TimeSpan.FromSeconds(15) })
                using (var content = new StringContent(JsonConvert.SerializeObject(body), Encoding.UTF8, "application/json"))
                using (var reply = await client.PostAsync(target, content))
                {
                    var resp = JsonConvert.DeserializeObject<Response<Object>>(await reply.Content.ReadAsStringAsync());
                    if (resp == null || resp.title == null || resp.response == null)
                    {
                        return Failure($"The server's answer is no API response (HTTP {(int)reply.StatusCode}).");
                    }
                    resp.content = resp.content ?? "";
                    return resp;
                }
            }
            catch (Exception ex)
            {
                return Failure($"The server {server} could not be reached: {ex.Message}");
            }
        }

        private static Response<Object> Failure(string message)
        {
            return new Response<Object> { title = "Error", content = message, response = new JObject() };
        }
    }
}
