using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading.Tasks;
using Peldevel.Gallery.RemoteUpdate.Client;
using Xunit;

namespace Tests
{
    // Each test runs the update client against its own stand-in server (a child mono process on a free
    // loopback port, over a fresh store), with a time limit on every call.
    public class UpdateClientTests : IDisposable
    {
        readonly string store = Path.Combine(Path.GetTempPath(), "gallerystore-" + Guid.NewGuid().ToString("N"));
        readonly string oldUrl = Environment.GetEnvironmentVariable("GALLERY_UPDATER_URL");
        readonly Process server;
        readonly string gateKeeper;

        public UpdateClientTests()
        {
            TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            string exe = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "GalleryServer.exe");
            server = Process.Start(new ProcessStartInfo("mono", "\"" + exe + "\" " + port + " \"" + store + "\"")
                { UseShellExecute = false, RedirectStandardOutput = true, RedirectStandardInput = true });
            Assert.Contains("listening", Within(() => server.StandardOutput.ReadLine()));
            gateKeeper = "http://127.0.0.1:" + port + "/GateKeeper";
            Environment.SetEnvironmentVariable("GALLERY_UPDATER_URL", "http://127.0.0.1:" + port + "/GalleryUpdater");
        }

        public void Dispose()
        {
            if (!server.HasExited)
                server.Kill();
            server.WaitForExit(10000);
            Environment.SetEnvironmentVariable("GALLERY_UPDATER_URL", oldUrl);
            Directory.Delete(store, true);
        }

        static T Within<T>(Func<T> call)
        {
            Task<T> task = Task.Run(call);
            Assert.True(task.Wait(30000), "no answer within 30 s");
            return task.Result;
        }

        RemoteUpdateClient SignedIn(string user = "demo", string password = "demo")
        {
            RemoteUpdateClient client = new RemoteUpdateClient(gateKeeper, user, password);
            Assert.True(Within(() => client.Login()));
            return client;
        }

        [Fact]
        public void SignsInAndReadsItsUser()
        {
            RemoteUpdateClient client = new RemoteUpdateClient(gateKeeper, "demo", "wrong");
            Assert.True(Within(() => client.canConnect()));
            Assert.False(Within(() => client.Login()));
            client.SetLogin("demo", "demo");
            Assert.True(Within(() => client.Login()));
            Assert.Equal(1, Within(() => client.G3_GetUserID()));
            Assert.Equal(new object[] { 1, "demo", "Demo", "User", "demo@localhost", "A123B45601" }, Within(() => client.G3_GetUserInfo()).ToArray());
        }

        // The handshake, ExpireCredentials and default replies must be closed: two left open hold both
        // connections to the host, and the next request waits forever.
        [Fact]
        public void CallsDoNotWaitOnRepliesLeftOpen()
        {
            RemoteUpdateClient client = SignedIn();
            Assert.Equal(1, Within(() => client.G3_GetUserID()));
            client.disconnect();
            Assert.Equal(0, Within(() => client.G3_IsUserUnique("nobody")));
            Assert.Equal(1, Within(() => client.G3_IsUserUnique("demo")));
            Assert.Equal(-1, Within(() => client.G3_GetUserID()));
        }
    }
}
