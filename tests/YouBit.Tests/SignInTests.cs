// Tests share settings.json beside them, so they run one at a time.
[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace YouBit.Tests
{
    using System;
    using System.IO;
    using System.Net;
    using System.Net.Sockets;
    using Xunit;
    using YouBit.Utility;

    public class SignInTests
    {
        [Fact]
        public void TryLoginSignsInKnownAccountsAndRefusesWrongPasswordsAndMissingServers()
        {
            TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            // The trailing slash matters, because TryLogin appends login directly to this URL.
            string serverUrl = "http://localhost:" + ((IPEndPoint)probe.LocalEndpoint).Port + "/";
            probe.Stop();
            // Kept so that the finally block can restore settings.json.
            string configured = Extensions.Settings<string>(Strings.SettingsSection(), Strings.ServerUrlKey());
            HttpListener server = SignInServer.Program.Start(serverUrl, Path.Combine(AppContext.BaseDirectory, "accounts.json"));
            try
            {
                // TryLogin reads the server URL from settings.json on every call, so the URL must
                // be written before logging in.
                Extensions.SaveSettings(Strings.SettingsSection(), Strings.ServerUrlKey(), serverUrl);

                Assert.True(UtilityFunctions.TryLogin("demo", "demo"));
                Assert.Equal("demo", UtilityFunctions.CurrentUser.Username);
                Assert.False(UtilityFunctions.TryLogin("demo", "wrong"));
                // With the listener stopped, the request fails, and TryLogin must catch the
                // failure and return false.
                server.Stop();
                Assert.False(UtilityFunctions.TryLogin("demo", "demo"));
            }
            finally
            {
                server.Close();
                Extensions.SaveSettings(Strings.SettingsSection(), Strings.ServerUrlKey(), configured);
            }
        }
    }
}
