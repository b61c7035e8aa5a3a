/*
 * Runs the program's image server jobs end to end against a child GalleryServer.exe started under
 * mono on two free loopback ports, over a fresh temporary store and a seeded library database. The
 * constructor starts the process, waits for its "Image server listening" line and points the
 * updater and gatekeeper environment variables at it. Every job then goes through Run on one
 * shared UI thread. Run first swaps the static _peldevelImageServer clients of MainForm, Utility
 * and SignIn for ones aimed at clientAddress, then collects the message boxes shown. Tests that
 * need a dead server set clientAddress to a freshly probed unused port before calling Run. Dispose
 * kills the process and puts back the clients, environment variables and login statics.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.ServiceModel;
using System.Threading;
using System.Windows.Forms;
using Peldevel.Gallery.RemoteUpdate.Client;
using RetailGalleryIII;
using RetailGalleryIII.Classes;
using RetailGalleryIII.PeldevelImageServer;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The program's image server jobs against the stand-in server (a child mono process on free
    /// loopback ports over a fresh store) and a fresh library database. The program's service
    /// clients, login and server addresses are pointed at it and put back after.
    /// </summary>
    [Collection("MainForm")]
    public class ImageServerTests : IDisposable
    {
        /// <summary>
        /// Covers static and instance members of any visibility, because the service clients sit in
        /// non-public static fields and the form's text boxes in instance fields.
        /// </summary>
        const BindingFlags Any = BindingFlags.Static | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
        /// <summary>
        /// The owners of the static _peldevelImageServer fields; savedClients and Dispose rely on
        /// this same order, index for index.
        /// </summary>
        static readonly Type[] clientOwners = { typeof(MainForm), typeof(Utility), typeof(SignIn) };

        readonly SeededDatabase database = new SeededDatabase();
        /// <summary>
        /// A unique folder per test instance, so no two tests share a store; Dispose deletes it.
        /// </summary>
        readonly string store = Path.Combine(Path.GetTempPath(), "imagestore-" + Guid.NewGuid().ToString("N"));
        /// <summary>
        /// Maps each variable SetEnvironment touched to its earlier value; a null value makes
        /// Dispose leave the variable unset again.
        /// </summary>
        readonly Dictionary<string, string> savedEnvironment = new Dictionary<string, string>();
        /// <summary>
        /// Field initialisers run before the constructor and before any Run, so this captures the
        /// program's own clients for Dispose to restore.
        /// </summary>
        readonly object[] savedClients = clientOwners.Select(t => t.GetField("_peldevelImageServer", Any).GetValue(null)).ToArray();
        readonly Process server;
        readonly string imageServer;
        /// <summary>
        /// Run reads this on every call, so a test that overwrites it redirects all later jobs.
        /// </summary>
        string clientAddress;

        public ImageServerTests()
        {
            // The first port serves the updater and gatekeeper paths and is passed on the command
            // line; the image service port reaches the server through its environment instead.
            int port = FreePort(), imagePort = FreePort();
            string exe = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "GalleryServer.exe");
            // The exe and store paths are quoted because temporary paths may contain spaces;
            // output is redirected so the startup lines can be read below.
            ProcessStartInfo start = new ProcessStartInfo("mono", "\"" + exe + "\" " + port + " \"" + store + "\"")
                { UseShellExecute = false, RedirectStandardOutput = true, RedirectStandardInput = true };
            start.EnvironmentVariables["GALLERY_IMAGE_SERVER_PORT"] = imagePort.ToString();
            server = Process.Start(start);
            string line = "";
            // Skips lines until one starts with "Image server". A null line means the process
            // closed its output, which ends the loop so the assert fails instead of spinning. Each
            // read is bounded by Within.
            while (line != null && !line.StartsWith("Image server"))
                line = Within(() => server.StandardOutput.ReadLine());
            Assert.StartsWith("Image server listening", line);

            imageServer = "http://127.0.0.1:" + imagePort + "/ApplicationSync_AJAX.svc";
            clientAddress = imageServer;
            // Both addresses are saved first so Dispose can restore whatever the environment held
            // before.
            SetEnvironment("GALLERY_UPDATER_URL", "http://127.0.0.1:" + port + "/GalleryUpdater");
            SetEnvironment("GALLERY_GATEKEEPER_URL", "http://127.0.0.1:" + port + "/GateKeeper");
        }

        public void Dispose()
        {
            // The exit check avoids Kill on a process that already ended; the bounded wait lets
            // the process finish before the store folder is deleted.
            if (!server.HasExited)
                server.Kill();
            server.WaitForExit(10000);
            for (int i = 0; i < clientOwners.Length; i++)
                clientOwners[i].GetField("_peldevelImageServer", Any).SetValue(null, savedClients[i]);
            foreach (KeyValuePair<string, string> saved in savedEnvironment)
                Environment.SetEnvironmentVariable(saved.Key, saved.Value);
            // Clears what SignedIn or a successful sign-in left behind, so the next test starts
            // logged out.
            SignIn.UserName = SignIn.Password = MainForm.UserName = MainForm.Password = null;
            MainForm.IsLoggedIn = false;
            database.Dispose();
            // A store that cannot be removed is left in the temp folder rather than failing the
            // test.
            try { Directory.Delete(store, true); } catch (IOException) { }
        }

        static int FreePort()
        {
            // Port 0 makes the system choose a free loopback port; the listener is stopped at once
            // so the caller can bind that port.
            TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            return port;
        }

        static T Within<T>(Func<T> call)
        {
            // Runs on a pool thread, so a blocked read or service call fails the test after 30 s
            // instead of hanging it; task.Result rethrows a failure wrapped in an
            // AggregateException.
            System.Threading.Tasks.Task<T> task = System.Threading.Tasks.Task.Run(call);
            Assert.True(task.Wait(30000), "no answer within 30 s");
            return task.Result;
        }

        void SetEnvironment(string name, string value)
        {
            savedEnvironment[name] = Environment.GetEnvironmentVariable(name);
            Environment.SetEnvironmentVariable(name, value);
        }

        static ApplicationSync_AJAXClient Client(string address)
        {
            // Takes the binding from the named endpoint configuration and overrides only the
            // address.
            return new ApplicationSync_AJAXClient("BasicHttpBinding_ApplicationSync_AJAX", address);
        }

        // New static clients for MainForm, Utility and SignIn, as built at load (App.config's binding).
        void PointClientsAt(string address)
        {
            // Each owner gets its own new client, not one shared instance.
            foreach (Type owner in clientOwners)
                owner.GetField("_peldevelImageServer", Any).SetValue(null, Client(address));
        }

        static void SignedIn()
        {
            // Sets the login statics directly, so tests that do not exercise the sign-in dialog
            // can still make signed-in calls.
            SignIn.UserName = MainForm.UserName = "demo";
            SignIn.Password = MainForm.Password = "demo";
            MainForm.IsLoggedIn = true;
        }

        static void Click(Form form, string button)
        {
            // Searches child controls recursively; Single throws if the name matches no button or
            // more than one.
            form.Controls.Find(button, true).OfType<Button>().Single().PerformClick();
        }

        static void Enter(Form form, string box, string text)
        {
            ((TextBox)form.GetType().GetField(box, Any).GetValue(form)).Text = text;
        }

        static Control window;
        static List<string> boxes;

        // One window thread for all the tests, set up as Program.Main sets up its own (a control, not a
        // form, so that no test closes it as a stray window): each message box opened on it is recorded as
        // "caption: text" and answered (Yes to a question, else OK).
        static Control Window()
        {
            // Locking on the type makes concurrent first calls create only one UI thread.
            lock (typeof(ImageServerTests))
            {
                if (window == null)
                {
                    ManualResetEvent ready = new ManualResetEvent(false);
                    Thread ui = new Thread(() =>
                    {
                        WindowsFormsSynchronizationContext.AutoInstall = false;
                        window = new Control();
                        // Reading Handle forces the window handle to exist on this thread, so
                        // BeginInvoke from other threads works once ready is set.
                        IntPtr handle = window.Handle;
                        System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer();
                        timer.Interval = 100;
                        timer.Tick += delegate
                        {
                            // Picks only boxes on this thread that are still unanswered, so a box
                            // is recorded once. The ToList copy matters because setting
                            // DialogResult closes the box and changes OpenForms during the loop.
                            foreach (Form box in Application.OpenForms.Cast<Form>().Where(f => f.GetType().Name == "MessageBoxForm" && !f.InvokeRequired && f.DialogResult == DialogResult.None).ToList())
                            {
                                // Writes to whichever list the current Run installed, so each box
                                // is filed under the job that opened it.
                                boxes.Add(box.Text + ": " + box.GetType().GetField("msgbox_text", Any).GetValue(box));
                                box.DialogResult = box.Controls.Cast<Control>().Any(c => c.Text == "Yes") ? DialogResult.Yes : DialogResult.OK;
                            }
                        };
                        timer.Start();
                        ready.Set();
                        // A message loop with no form keeps running for the life of the thread; as
                        // a background thread, it does not hold the test process open.
                        Application.Run();
                    });
                    ui.IsBackground = true;
                    ui.SetApartmentState(ApartmentState.STA);
                    ui.Start();
                    // Blocks until the window and timer exist, so the BeginInvoke in Run has a
                    // handle to post to.
                    ready.WaitOne();
                }
                return window;
            }
        }

        /// <summary>
        /// Runs act on the window thread, as a menu item runs, and gives the message boxes it showed.
        /// </summary>
        List<string> Run(Action act)
        {
            // A fresh list per run. It is both returned and installed as the list the timer
            // appends to.
            List<string> shown = boxes = new List<string>();
            Exception failure = null;
            ManualResetEvent done = new ManualResetEvent(false);
            Window().BeginInvoke((MethodInvoker)delegate
            {
                try
                {
                    // Runs on the window thread just before act, so a clientAddress changed since
                    // the last run takes effect.
                    PointClientsAt(clientAddress);
                    act();
                }
                catch (Exception ex) { failure = ex; }
                finally { done.Set(); }
            });
            // On timeout, the message lists the boxes shown so far, which usually names the dialog
            // that was left waiting.
            Assert.True(done.WaitOne(TimeSpan.FromSeconds(90)), "still running after 90 s: " + string.Join(" | ", shown));
            if (failure != null)
                throw new Exception("failed", failure);
            return shown;
        }

        List<string> SignInAs(string userName, string password, bool save)
        {
            return Run(() =>
            {
                using (SignIn signIn = new SignIn())
                {
                    signIn.Show();
                    Enter(signIn, "txtUserName", userName);
                    Enter(signIn, "txtPassword", password);
                    ((CheckBox)signIn.Controls.Find("chkSavePassword", true)[0]).Checked = save;
                    Click(signIn, "btnSignIn");
                }
            });
        }

        [Fact]
        public void SignInChecksTheLoginWithTheServerAndSavesIt()
        {
            // A wrong password shows one box and leaves the login statics and the saved-password
            // setting untouched.
            Assert.Equal(new[] { "Sign In: The user name or password is not correct." }, SignInAs("demo", "wrong", true));
            Assert.False(MainForm.IsLoggedIn);
            Assert.Null(SignIn.UserName);
            Assert.False(new ConfigQuery().getSavePassword());

            Assert.Empty(SignInAs("demo", "demo", true));
            Assert.True(MainForm.IsLoggedIn);
            Assert.Equal(new[] { "demo", "demo", "demo", "demo" }, new[] { SignIn.UserName, SignIn.Password, MainForm.UserName, MainForm.Password });
            ConfigQuery config = new ConfigQuery();
            Assert.True(config.getSavePassword());
            Assert.Equal(new[] { "demo", "demo" }, new[] { config.getUserName(), config.getPassword() });

            // The next start reads the saved login back.
            SignIn.UserName = SignIn.Password = MainForm.UserName = MainForm.Password = null;
            MainForm.IsLoggedIn = false;
            // Starts the program as at launch; the saved user name and password in the config set
            // the login statics again.
            MainFormTests.RunProgram(form => Assert.True(MainForm.IsLoggedIn));
            Assert.Equal(new[] { "demo", "demo" }, new[] { SignIn.UserName, MainForm.Password });
        }

        /// <summary>
        /// Fetch Images from the Server menu of a window that is not shown (its library not yet loaded);
        /// the library lists it leaves go to makes.
        /// </summary>
        List<string> Fetch(out string[] makes)
        {
            // Out parameters cannot be captured by the lambda, so the lists are copied to makes
            // after Run returns.
            string[] lists = null;
            List<string> shown = Run(() =>
            {
                using (MainForm form = new MainForm())
                {
                    MainFormTests.Get<ToolStripMenuItem>(form, "tsmiFetchImages").PerformClick();
                    // Read before the using block disposes the form.
                    lists = MainFormTests.Get<ListBox>(form, "lbFilterMake").Items.Cast<object>().Select(o => o.ToString()).ToArray();
                }
            });
            makes = lists;
            return shown;
        }

        [Fact]
        public void FetchImagesStoresNewAndChangedImagesAndShowsThem()
        {
            SignedIn();
            string[] makes;
            // The store holds public images 101 (2024) and 102 (2025), which the library lacks.
            Assert.Equal(new[] { "Fetch Images: 2 new or changed images fetched." }, Fetch(out makes));
            Assert.Equal("Dreadnought Spruce\nJumbo Maple", database.Sqlite("SELECT ImageName FROM tbl_Image WHERE ImageID IN (101, 102) ORDER BY ImageID;"));
            // The second fetch counts image 102 as changed because its new DateLastModified,
            // 2025-09-01, falls after this recorded date.
            Assert.Equal(new DateTime(2025, 6, 1), new PublicImages().GetPublicImagesDate("demo"));
            // The library's lists are filled again with the fetched images in them.
            Assert.Equal(new FilterQuery().AllMakeListInfo().Cast<string>(), makes);

            // Changed on the server after it was recorded: the next fetch updates it, the one after finds nothing.
            new GalleryServer.Store(store).Use(ds =>
            {
                // Edits the server's store directly; the lambda's value is just the assignment's
                // result.
                DataRow row = ds.Tables["Images"].Select("ImageID = 102")[0];
                row["ImageName"] = "Jumbo Maple II";
                return row["DateLastModified"] = new DateTime(2025, 9, 1);
            });
            Assert.Equal(new[] { "Fetch Images: 1 new or changed images fetched." }, Fetch(out makes));
            Assert.Equal("Jumbo Maple II", database.Sqlite("SELECT ImageName FROM tbl_Image WHERE ImageID = 102;"));
            Assert.Equal(new[] { "Fetch Images: 0 new or changed images fetched." }, Fetch(out makes));
        }

        [Fact]
        public void CustomImageOrderIsHandedToTheUpdateServer()
        {
            SignedIn();
            RemoteUpdateClient update = new RemoteUpdateClient(Environment.GetEnvironmentVariable("GALLERY_GATEKEEPER_URL"), "demo", "demo");
            // Both calls are bounded by Within, and the && means no upload is tried if login
            // fails.
            Assert.True(Within(() => update.Login() && update.G3_UploadImageCreationFiles(new byte[] { 1, 2 }, new byte[] { 3 }, "demo")));
            Assert.NotNull(Within(() => update.G3_CreateSimulationFile("Jumbo", "demo")));
            // One credit, which the accepted order spends; the credit check below then reports too
            // little.
            new GalleryServer.Store(store).SetCredit("demo", 1);

            List<string> boxes = Run(() =>
            {
                using (CustomImageDetails details = new CustomImageDetails())
                {
                    // This dialog holds its own instance client, which PointClientsAt does not
                    // reach, so it is aimed at the live server here.
                    details.GetType().GetField("_peldevelImageServer", Any).SetValue(details, Client(imageServer));
                    details.Show();
                    // Each box gets its name minus the three-letter prefix: txtInsMake gets
                    // "InsMake text", which the store file check below looks for.
                    foreach (string box in new[] { "txtInsMake", "txtInsModel", "txtInsType", "txtInsStyle", "txtTopWood", "txtMicMake", "txtMicModel", "txtPickupMake", "txtPickupModel" })
                        Enter(details, box, box.Substring(3) + " text");
                    Click(details, "btnSubmit");
                }
            });

            Assert.Equal("Custom Image Order: Your custom image order has been accepted.", boxes.Last());
            // The first box is the charges warning, which the timer answers Yes because it has a
            // Yes button.
            Assert.StartsWith("Warning: This will incur charges!", boxes[0]);
            // The one credit is spent on it, and the order keeps the details.
            Assert.False(Within(() => update.G3_IsEnoughCustomImageCredit(1)));
            Assert.Contains("InsMake text", File.ReadAllText(Path.Combine(store, "store.xml")));

            // The approved image comes with the next fetch (beside the two public images), and only once.
            string[] makes;
            // Three: the two public images plus approved custom image 1001. The fetch after it
            // finds none.
            Assert.Equal(new[] { "Fetch Images: 3 new or changed images fetched." }, Fetch(out makes));
            Assert.Contains(new FilterQuery().DefaultGridCustomInfo().Rows.Cast<DataRow>(), r => Convert.ToInt32(r[0]) == 1001);
            Assert.Equal(new[] { "Fetch Images: 0 new or changed images fetched." }, Fetch(out makes));
        }

        [Fact]
        public void PasswordRecoveryOpensThePageTheServerNames()
        {
            // The address the server names is handed to the shell, which here has no browser to open it with.
            string[] shellFailure = { "Error: Cannot find the specified file" };
            // With the live server, the only box is the shell's failure to open the named address.
            Assert.Equal(shellFailure, Run(Utility.RecoverPassword));
            // It is asked of the server: with none there, the failed call is what is reported.
            clientAddress = "http://127.0.0.1:" + FreePort() + "/ApplicationSync_AJAX.svc";
            List<string> boxes = Run(Utility.RecoverPassword);
            Assert.StartsWith("Error: ", Assert.Single(boxes));
            // A different error proves the address really comes from the server call.
            Assert.NotEqual(shellFailure, boxes);
        }

        [Fact]
        public void ServerDownIsReportedAsNoConnection()
        {
            clientAddress = "http://127.0.0.1:" + FreePort() + "/ApplicationSync_AJAX.svc";
            // An unreachable server gives the connection-failure box rather than the wrong-login
            // box, and no login is recorded.
            Assert.Equal(new[] { "Connection Failure: Unable to connect to the server.  Please check your internet connection." }, SignInAs("demo", "demo", false));
            Assert.False(MainForm.IsLoggedIn);
        }

        [Fact]
        public void MessageSizeQuotaErrorIsReportedToTheServer()
        {
            // The quota message is mapped to the buffer-size box and also sent to the server,
            // which appends it to ClientErrors.log in the store.
            List<string> boxes = Run(() => Utility.HandleError("demo", "demo", 
                "The maximum message size quota for incoming messages (65536) has been exceeded. To increase the quota, use the MaxReceivedMessageSize property on the appropriate binding element."));
            Assert.Equal(new[] { "Communication Failure: Maximum buffer size has been exceeded." }, boxes);
            Assert.Contains("demo\t", File.ReadAllText(Path.Combine(store, "ClientErrors.log")));
            Assert.Contains("Maximum buffer size (currently 65536) exceeded", File.ReadAllText(Path.Combine(store, "ClientErrors.log")));
        }
    }
}
