using System;
using System.Net;
using System.Net.Sockets;
using System.Threading.Tasks;
using Newtonsoft.Json;
using ObsaTra.Models;
using ObsaTra.Stubs;
using Xunit;

namespace ObsaTra.Tests
{
    /// <summary>LicenseClient as the licence check and the account dialogs use it, against the API stand-in.</summary>
    public class LicenseClientTests : IDisposable
    {
        private readonly string server;
        private readonly HttpListener listener;

        public LicenseClientTests()
        {
            server = $"http://127.0.0.1:{FreePort()}/";
            listener = ApiServer.Start(server, 0);
        }

        public void Dispose()
        {
            listener.Close();
        }

        /// <summary>
        /// Binding to port 0 lets the OS pick an unused port; the probe stops at once so that port
        /// is free for the listener, or left with nothing on it.
        /// </summary>
        private static int FreePort()
        {
            var probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            return port;
        }

        [Fact]
        public async Task VerifyIsRefused()
        {
            var body = new Json { Email = "a@example.com", Password = "secret", AppId = "obsatra", MachineId = "M1" };

            var resp = await LicenseClient.PostRequest(body, server + "api/verify", server);

            Assert.Contains("Error", resp.title);
            // A refused verification still carries a response that deserializes to a License, with
            // License_Enabled false.
            var license = JsonConvert.DeserializeObject<License>(resp.response.ToString());
            Assert.False(license.License_Enabled);
        }

        [Fact]
        public async Task AServerThatDoesNotAnswerGivesAnErrorResponse()
        {
            // Nothing is started on this probed port, so the request cannot connect.
            string dead = $"http://127.0.0.1:{FreePort()}/";

            var resp = await LicenseClient.PostRequest(new Json(), dead + "api/verify", dead);

            Assert.Contains("Error", resp.title);
            Assert.False(string.IsNullOrEmpty(resp.content));
            var license = JsonConvert.DeserializeObject<License>(resp.response.ToString());
            Assert.False(license.License_Enabled);
        }

        [Fact]
        public async Task SignUpThenSignInOnTheServerGiven()
        {
            // The address is the main server's; the request goes to the server given, as the fallback does.
            string main = $"http://127.0.0.1:{FreePort()}/api/";
            var account = new { Name = "Ann", Email = "ann@example.com", Password = "pw1", Whatsapp = "" };

            var signup = await LicenseClient.PostRequest(account, main + "signup", server);
            var wrong = await LicenseClient.PostRequest(new { Email = "ann@example.com", Password = "pw2" }, main + "login", server);
            var login = await LicenseClient.PostRequest(new { Email = "ann@example.com", Password = "pw1" }, main + "login", server);

            Assert.Equal("Success", signup.title);
            Assert.Contains("Error", wrong.title);
            Assert.Equal("Success", login.title);
            Assert.Contains("Ann", login.response.ToString());
        }
    }
}
