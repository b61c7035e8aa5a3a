/*
 * Integration tests of RemoteUpdateClient against a GalleryServer process. They cover sign-in,
 * user accounts, pedal codes, image updates, custom-image orders, news and server time, plus a
 * loopback test of the client and server encryption sinks. Each instance starts the server on a
 * free loopback port over its own temporary store and waits for it to report that it is listening.
 * It then points GALLERY_UPDATER_URL at that server, and Dispose stops the server and removes the
 * store. Data the server's initial store lacks is added directly through GalleryServer.Store
 * before the client uses it.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Messaging;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using Peldevel.Gallery.RemoteUpdate.Client;
using Peldevel.Gallery.RemoteUpdate.Shared;
using Xunit;

namespace Tests
{
    // Each test runs the update client against its own stand-in server (a child mono process on a free
    // loopback port, over a fresh store), with a time limit on every call. The client's credentials and
    // the updater's address are process-wide, so tests of the client share one collection.
    [Collection("UpdateClient")]
    public class UpdateClientTests : IDisposable
    {
        /// <summary>
        /// A unique store folder for each instance, so every test starts from the data the server
        /// sets up in an empty store.
        /// </summary>
        readonly string store = Path.Combine(Path.GetTempPath(), "gallerystore-" + Guid.NewGuid().ToString("N"));
        readonly string oldUrl = Environment.GetEnvironmentVariable("GALLERY_UPDATER_URL");
        readonly Process server;
        readonly string gateKeeper;

        public UpdateClientTests()
        {
            // Binding to port 0 lets the system choose a free port. The listener is stopped again
            // so the server can take that port.
            TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            string exe = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "GalleryServer.exe");
            // The paths are quoted in case they contain spaces. Standard output is redirected so
            // the readiness line can be read.
            server = Process.Start(new ProcessStartInfo("mono", "\"" + exe + "\" " + port + " \"" + store + "\"")
                { UseShellExecute = false, RedirectStandardOutput = true, RedirectStandardInput = true });
            // Within bounds this wait, so a server that never prints fails the constructor after
            // 30 seconds instead of hanging.
            Assert.Contains("listening", Within(() => server.StandardOutput.ReadLine()));
            // Client calls go to GateKeeper. The GalleryUpdater address is set process-wide
            // through the environment variable, which Dispose restores.
            gateKeeper = "http://127.0.0.1:" + port + "/GateKeeper";
            Environment.SetEnvironmentVariable("GALLERY_UPDATER_URL", "http://127.0.0.1:" + port + "/GalleryUpdater");
        }

        public void Dispose()
        {
            // The server is killed only if it is still running. The wait of up to 10 seconds for
            // it to exit comes before the store folder is deleted.
            if (!server.HasExited)
                server.Kill();
            server.WaitForExit(10000);
            Environment.SetEnvironmentVariable("GALLERY_UPDATER_URL", oldUrl);
            Directory.Delete(store, true);
        }

        // Runs a test's calls with a time limit, so a call that waits forever fails the test.
        static void Run(Action calls)
        {
            // Task.Run keeps a blocked call from blocking the test thread. If the 60-second delay
            // wins, the assertion fails. Otherwise GetResult rethrows a failed call's own
            // exception rather than an AggregateException.
            Task task = Task.Run(calls);
            Assert.True(Task.WhenAny(task, Task.Delay(60000)).Result == task, "no answer within 60 s");
            task.GetAwaiter().GetResult();
        }

        static T Within<T>(Func<T> call)
        {
            // Wait returns false after 30 seconds. A call that failed throws from Wait, wrapped in
            // an AggregateException.
            Task<T> task = Task.Run(call);
            Assert.True(task.Wait(30000), "no answer within 30 s");
            return task.Result;
        }

        RemoteUpdateClient SignedIn()
        {
            // The store accepts demo with password demo, whose user id is 1.
            RemoteUpdateClient client = new RemoteUpdateClient(gateKeeper, "demo", "demo");
            Assert.True(client.Login());
            return client;
        }

        [Fact]
        public void SignsInAndReadsItsUser() => Run(() =>
        {
            // Reaching the server needs no valid password. canConnect succeeds, but Login fails
            // until SetLogin changes the credentials on the same client.
            RemoteUpdateClient client = new RemoteUpdateClient(gateKeeper, "demo", "wrong");
            Assert.True(client.canConnect());
            Assert.False(client.Login());
            client.SetLogin("demo", "demo");
            Assert.True(client.Login());
            Assert.Equal(1, client.G3_GetUserID());
            Assert.Equal(new object[] { 1, "demo", "Demo", "User", "demo@localhost", "A123B45601" }, client.G3_GetUserInfo().ToArray());
        });

        // The handshake, ExpireCredentials and default replies must be closed: two left open hold both
        // connections to the host, and the next request waits forever. Disconnecting ends the server's
        // session and its encrypted channel sessions, so the next call sets up a new one.
        [Fact]
        public void CallsDoNotWaitOnRepliesLeftOpen() => Run(() =>
        {
            // Disconnecting after a signed-in call must not block later calls. The user checks
            // still answer, and G3_GetUserID gives -1 once disconnected.
            RemoteUpdateClient client = SignedIn();
            Assert.Equal(1, client.G3_GetUserID());
            client.disconnect();
            // G3_IsUserUnique gives 0 for a name the store lacks and 1 for demo, which it holds.
            Assert.Equal(0, client.G3_IsUserUnique("nobody"));
            Assert.Equal(1, client.G3_IsUserUnique("demo"));
            Assert.Equal(-1, client.G3_GetUserID());
        });

        // A reply is read with the key its call went out with, though meanwhile the server expired that
        // session for another call, which then set up a new one.
        [Fact]
        public void EachCallReadsItsReplyWithItsOwnKey() => Run(() =>
        {
            Loopback loopback = new Loopback();
            // The client sink encrypts each request and hands it to Loopback. Loopback decrypts it
            // through a real server sink and echoes the text back.
            ClientEncryptionChannelSink sink = new ClientEncryptionChannelSink(loopback);
            // The first call runs on its own task and blocks inside the server until Release is
            // set.
            Task<string> first = Task.Run(() => Send(sink, "first"));
            Assert.True(loopback.Held.Wait(30000));
            // Once the first call is held, its session is dropped on the server side. The second
            // call must therefore set up a new session and key.
            GalleryServer.ServerEncryptionSink.Forget(loopback.Session);
            Assert.Equal("second", Send(sink, "second"));
            loopback.Release.Set();
            // The first reply is released only after the second call has finished, yet it must
            // still decode with the first call's key.
            Assert.Equal("first", first.Result);
        });

        static string Send(IClientChannelSink sink, string text)
        {
            ITransportHeaders headers;
            Stream reply;
            // No message object is passed. The request is the UTF-8 bytes of the text, and the
            // reply stream is read to its end as text.
            sink.ProcessMessage(null, new TransportHeaders(), new MemoryStream(Encoding.UTF8.GetBytes(text)), out headers, out reply);
            return new StreamReader(reply).ReadToEnd();
        }

        // Below the client's encryption sink: hands each request to the server's, whose calls it answers
        // with their own text, holding the call "first" until Release is set.
        class Loopback : BaseChannelSinkWithProperties, IClientChannelSink, IServerChannelSink
        {
            /// <summary>
            /// Held is set when the call "first" arrives, and Release lets that call continue.
            /// </summary>
            public readonly ManualResetEventSlim Held = new ManualResetEventSlim(), Release = new ManualResetEventSlim();
            /// <summary>
            /// The session id the call "first" came with, read from its Crypto_SessionID header.
            /// </summary>
            public string Session;
            readonly IServerChannelSink server;

            /// <summary>
            /// The server encryption sink gets this object as its next sink, so its decrypted
            /// requests come back into the server-side ProcessMessage below.
            /// </summary>
            public Loopback() { server = new GalleryServer.ServerEncryptionSink(this); }

            public void ProcessMessage(IMessage msg, ITransportHeaders requestHeaders, Stream requestStream, out ITransportHeaders responseHeaders, out Stream responseStream)
            {
                // The client side passes each request through the server sink, whose encrypted
                // reply goes back up to the client sink.
                server.ProcessMessage(null, msg, requestHeaders, requestStream, out msg, out responseHeaders, out responseStream);
            }

            public ServerProcessing ProcessMessage(IServerChannelSinkStack sinkStack, IMessage requestMsg, ITransportHeaders requestHeaders, Stream requestStream, out IMessage responseMsg, out ITransportHeaders responseHeaders, out Stream responseStream)
            {
                // Every request other than "first" is answered at once with its own text.
                string text = new StreamReader(requestStream).ReadToEnd();
                if (text == "first")
                {
                    Session = (string)requestHeaders["Crypto_SessionID"];
                    Held.Set();
                    Release.Wait();
                }
                responseMsg = null;
                responseHeaders = new TransportHeaders();
                responseStream = new MemoryStream(Encoding.UTF8.GetBytes(text));
                return ServerProcessing.Complete;
            }

            public void AsyncProcessRequest(IClientChannelSinkStack sinkStack, IMessage msg, ITransportHeaders headers, Stream stream) { }
            public void AsyncProcessResponse(IClientResponseChannelSinkStack sinkStack, object state, ITransportHeaders headers, Stream stream) { }
            public void AsyncProcessResponse(IServerResponseChannelSinkStack sinkStack, object state, IMessage msg, ITransportHeaders headers, Stream stream) { }
            public Stream GetRequestStream(IMessage msg, ITransportHeaders headers) { return null; }
            public Stream GetResponseStream(IServerResponseChannelSinkStack sinkStack, object state, IMessage msg, ITransportHeaders headers) { return null; }
            /// <summary>
            /// The null NextChannelSink on both sides makes this object the end of each chain.
            /// </summary>
            IClientChannelSink IClientChannelSink.NextChannelSink { get { return null; } }
            IServerChannelSink IServerChannelSink.NextChannelSink { get { return null; } }
        }

        [Fact]
        public void NewUserIsAddedRegisteredResetAndDeleted() => Run(() =>
        {
            RemoteUpdateClient client = new RemoteUpdateClient(gateKeeper, "demo", "demo");
            // Both checks give 0 for a name and a serial number not yet in the store.
            Assert.Equal(0, client.G3_IsUserUnique("ann"));
            Assert.Equal(0, client.G3_IsSerialNumUnique("A555B55501"));
            // Adding a user needs valid credentials even though this client never calls Login.
            // With a wrong password the add is refused and the name stays unknown.
            client.SetLogin("demo", "wrong");
            Assert.False(client.G3_AddNewAuraUser("ann", "pw1", 1, "A555B55501"));
            client.SetLogin("demo", "demo");
            Assert.Equal(0, client.G3_IsUserUnique("ann"));
            Assert.True(client.G3_AddNewAuraUser("ann", "pw1", 1, "A555B55501"));
            Assert.Equal(1, client.G3_IsUserUnique("ann"));
            int id = client.G3_GetAuraUserID("ann", "pw1");
            // The new user gets id 2, after demo's id of 1.
            Assert.Equal(2, id);
            Assert.True(client.G3_RegisterNewAuraUser(id, "Ann", "Lee", "ann@localhost", "1 Road", "", "Town", "", "", "CA", "", "", "", "", "", "", "", true, false, "A555B55501"));
            Assert.True(client.G3_CheckExistingUser("ann", "A555B55501"));
            // After the reset, the new password finds the same id.
            Assert.True(client.G3_ResetPassword(id, "pw2"));
            Assert.Equal(id, client.G3_GetAuraUserID("ann", "pw2"));
            Assert.True(client.G3_SendAuraPasswordViaEmail(true, "ann@localhost"));
            Assert.True(client.G3_DeleteAuraUser(id));
            // A second delete of the same id fails, and the name is unknown again.
            Assert.False(client.G3_DeleteAuraUser(id));
            Assert.Equal(0, client.G3_IsUserUnique("ann"));
        });

        // A used code is invalid; a client whose credentials the server refuses is told no. Codes are
        // bought: this test adds its own to the store.
        [Fact]
        public void PedalCodeIsUsedOnce() => Run(() =>
        {
            // Adds the code as a row of the store's Codes table, with an empty second column,
            // before the client runs.
            new GalleryServer.Store(store).Use(ds => ds.Tables["Codes"].Rows.Add("PC-1000-0001", ""));
            RemoteUpdateClient client = new RemoteUpdateClient(gateKeeper, "demo", "demo");
            // Checking validity needs no sign-in. An unknown code is invalid, and the added one is
            // valid.
            Assert.False(client.G3_IsCodeValid("PC-9999-9999"));
            Assert.True(client.G3_IsCodeValid("PC-1000-0001"));
            client.SetLogin("demo", "wrong");
            // Invalidating needs accepted credentials. Once used, the code is invalid and a second
            // invalidation fails.
            Assert.False(client.G3_InvalidatePedalCode("PC-1000-0001", "A123B45601"));
            client.SetLogin("demo", "demo");
            Assert.True(client.G3_InvalidatePedalCode("PC-1000-0001", "A123B45601"));
            Assert.False(client.G3_IsCodeValid("PC-1000-0001"));
            Assert.False(client.G3_InvalidatePedalCode("PC-1000-0001", "A123B45601"));
        });

        [Fact]
        public void ImagesChangedSinceADateAreFetched() => Run(() =>
        {
            // The added custom image belongs to user 1, has one data byte, and carries the same
            // date in both date columns. That date lies between the two query dates used at the
            // end of this test.
            new GalleryServer.Store(store).Use(ds => ds.Tables["CustomImages"].Rows.Add(1001, 1, "Demo Parlor", new DateTime(2025, 3, 1), new DateTime(2025, 3, 1), new byte[] { 9 }));
            RemoteUpdateClient client = SignedIn();
            // StartG3Update returns the number of images changed since the date. GetNextImage_G3
            // then hands them out one by one until it returns null.
            Assert.Equal(2, client.StartG3Update(new DateTime(2020, 1, 1)));
            List<string> names = new List<string>();
            ImageInfo_G3 image;
            while ((image = client.GetNextImage_G3()) != null)
                names.Add(image.ImageName);
            Assert.Equal(new[] { "Dreadnought Spruce", "Jumbo Maple" }, names);
            // The StartUpdate path counts one image for the later date, and GetNextImage reads its
            // data before returning null.
            Assert.Equal(1, client.StartUpdate(new DateTime(2025, 1, 1)));
            Assert.Equal(new byte[] { 5, 6, 7, 8 }, client.GetNextImage().ImageData);
            Assert.Null(client.GetNextImage());
            Assert.Equal("Demo Parlor", client.GetCustomImageByImageID_G3(1001).ImageName);
            // An id that is not among the custom images gives null.
            Assert.Null(client.GetCustomImageByImageID_G3(1));
            // Only custom images dated after the given date are returned, so the later query finds
            // none.
            Assert.Equal(1, client.G3_GetCustomImagesByDateByUser(new DateTime(2025, 1, 1)).Rows.Count);
            Assert.Equal(0, client.G3_GetCustomImagesByDateByUser(new DateTime(2025, 6, 1)).Rows.Count);
        });

        // Approval spends a custom-image credit: unpaid until this test sets one.
        [Fact]
        public void CustomImageIsSimulatedAndApprovedOnCredit() => Run(() =>
        {
            RemoteUpdateClient client = SignedIn();
            byte[] rec = { 1, 2, 3, 4 }, tune = { 9, 8 };
            Assert.Equal(new object[] { "Dreadnought", "Jumbo" }, client.G3_GetAllProfilesFromServer().ToArray());
            // Uploading, discarding stored image 1 and uploading again must each succeed.
            Assert.True(client.G3_UploadImageCreationFiles(rec, tune, "demo"));
            Assert.True(client.G3_DiscardStoredCustomImage(1, "demo"));
            Assert.True(client.G3_UploadImageCreationFiles(rec, tune, "demo"));
            // Creating a simulation for the Jumbo profile returns its bytes. The server keeps them
            // for the user and returns them unchanged.
            byte[] simulation = client.G3_CreateSimulationFile("Jumbo", "demo");
            Assert.NotEmpty(simulation);
            Assert.Equal(simulation, client.G3_GetSimulationFile("demo"));
            Assert.True(client.G3_IsCustomImageStored(1, "demo"));
            Assert.Equal("Jumbo", client.G3_GetProfileName(1, "demo"));
            Hashtable order = new Hashtable { { "UserID", 1 }, { "UserName", "demo" }, { "InstrumentMake", "Parlor" } };
            // With no credit, both the credit check and the approval fail.
            Assert.False(client.G3_IsEnoughCustomImageCredit(1));
            Assert.False(client.G3_ApproveCustomImage(order));
            // One credit lets the approval succeed and spends that credit, so the check fails
            // again and the stored custom image is gone.
            new GalleryServer.Store(store).SetCredit("demo", 1);
            Assert.True(client.G3_IsEnoughCustomImageCredit(1));
            Assert.True(client.G3_ApproveCustomImage(order));
            Assert.False(client.G3_IsEnoughCustomImageCredit(1));
            Assert.False(client.G3_IsCustomImageStored(1, "demo"));
            // The approved image appears among the user's custom images of the last hour, with the
            // simulation bytes as its data.
            Assert.Equal(simulation, client.G3_GetCustomImagesByDateByUser(DateTime.Now.AddHours(-1)).Rows[0]["ImageData"]);
        });

        [Fact]
        public void NewsMessagesAndServerTime() => Run(() =>
        {
            RemoteUpdateClient client = SignedIn();
            // From the store's news and messages: two messages since the earlier date, and one
            // since the later date.
            Assert.Equal("Welcome", client.G3_GetGalleryNews().Rows[0]["Title"]);
            Assert.Equal(2, client.getNewUserMessages(new DateTime(2020, 1, 1)).Length);
            Assert.Equal(new[] { "Custom images are available." }, client.getNewUserMessages(new DateTime(2025, 1, 1)));
            // Both session time-out calls report 20, and the server time parses to within a minute
            // of local time.
            Assert.Equal(20, client.getServerSessionTimeOutPeriod());
            Assert.Equal(20, client.getSessionTimeOut());
            Assert.InRange(DateTime.Parse(client.getServerDateTime()), DateTime.Now.AddMinutes(-1), DateTime.Now.AddMinutes(1));
        });
    }
}
