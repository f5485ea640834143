// Starts the add-in once, as the host stand-in does, with settings and data folders of its own
// and the SMS gateway stand-in on a free loopback port; the tests act on its UI thread.
using System;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using OutlookHost;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace ZalvoBex.Tests
{
    /// <summary>
    /// Any test class marked Collection("AddIn") shares this one fixture, so the add-in, its window
    /// and the gateway process are built once. Parallel runs are turned off for the whole assembly,
    /// so those classes run one after another on that shared state.
    /// </summary>
    [CollectionDefinition("AddIn")]
    public class AddInCollection : ICollectionFixture<AddInFixture>
    {
    }

    public class AddInFixture : IDisposable
    {
        public readonly string Root, Temp, LogDirectory, Outbox, Host;
        /// <summary>
        /// Two empty log files, dated 40 days and 2 days before the fixture started.
        /// </summary>
        public readonly string OldLog, RecentLog;
        /// <summary>
        /// Set on the UI thread just before the host window, and with it the add-in, is created.
        /// </summary>
        public DateTime Started;
        public HostWindow Window;
        private readonly Process gateway;

        public AddInFixture()
        {
            // Walks upward from the binaries until a folder with "stubs" appears; if the root is
            // reached first, GetDirectoryName gives null and Path.Combine throws.
            Root = AppDomain.CurrentDomain.BaseDirectory;
            while (!Directory.Exists(Path.Combine(Root, "stubs")))
                Root = Path.GetDirectoryName(Root);
            Temp = Path.Combine(Path.GetTempPath(), "zalvobex-tests-" + Guid.NewGuid().ToString("N"));
            // Set before the UI thread starts, so the settings and data the add-in writes land
            // under Temp; LogDirectory below relies on this layout.
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", Path.Combine(Temp, "config"));
            Environment.SetEnvironmentVariable("XDG_DATA_HOME", Path.Combine(Temp, "data"));

            Directory.CreateDirectory(Path.Combine(Temp, "gateway"));
            // The gateway is given a copy, so the data.json under Root stays unchanged between
            // runs.
            File.Copy(Path.Combine(Root, "stubs", "gateway", "data.json"), Path.Combine(Temp, "gateway", "data.json"));
            Outbox = Path.Combine(Temp, "gateway", "outbox.txt");
            Host = "127.0.0.1:" + FreePort();
            // Port and data path are passed as arguments, and the paths are quoted in case they
            // hold spaces. Standard error is redirected and read asynchronously so that pipe is
            // drained.
            gateway = Process.Start(new ProcessStartInfo("python3", "\"" + Path.Combine(Root, "stubs", "gateway", "gateway.py") + "\" " + Host.Split(':')[1] + " \"" + Path.Combine(Temp, "gateway", "data.json") + "\"") { UseShellExecute = false, RedirectStandardError = true });
            gateway.BeginErrorReadLine();
            // Returns once a TCP connect to the port succeeds, meaning the gateway is listening;
            // otherwise it fails after the default 20 seconds.
            WaitUntil(() => { try { new TcpClient("127.0.0.1", int.Parse(Host.Split(':')[1])).Close(); return true; } catch (SocketException) { return false; } });

            // Log files named as the add-in names them under a German culture.
            LogDirectory = Path.Combine(Temp, "config", "ZalvoBex", "log");
            Directory.CreateDirectory(LogDirectory);
            OldLog = Path.Combine(LogDirectory, DateTime.Now.AddDays(-40).ToString("dd-MM-yyyy-HH-mm-ss") + ".csv");
            RecentLog = Path.Combine(LogDirectory, DateTime.Now.AddDays(-2).ToString("dd-MM-yyyy-HH-mm-ss") + ".csv");
            File.WriteAllText(OldLog, "");
            File.WriteAllText(RecentLog, "");
            string contacts = Path.Combine(Temp, "contacts.txt");
            // The second line has no ';', so the host gives that contact a null mobile number.
            File.WriteAllText(contacts, "Dora Outlook;+49 151 444-5555\nFrida Ohne Nummer\n");

            // Threads that get no culture of their own, such as pool threads, also format in
            // German.
            CultureInfo.DefaultThreadCurrentCulture = new CultureInfo("de-DE");
            ManualResetEvent ready = new ManualResetEvent(false);
            Thread ui = new Thread(() =>
            {
                // Formatting on the UI thread is German, while the UI culture, which picks
                // localized resources, is English.
                Thread.CurrentThread.CurrentCulture = new CultureInfo("de-DE");
                Thread.CurrentThread.CurrentUICulture = new CultureInfo("en-US");
                // Saved before HostWindow creates the add-in, so the add-in finds the local
                // gateway, the demo login and no SSL.
                Properties.Settings settings = Properties.Settings.Default;
                settings.gw_ip = Host;
                settings.gw_user = "demo";
                settings.gw_password = "demo";
                settings.gw_use_ssl = false;
                settings.Save();
                Started = DateTime.Now;
                Window = new HostWindow(contacts);
                Window.Show();
                // Signalled only after Window is assigned, so the constructor's Ui calls below
                // have a window to invoke on.
                ready.Set();
                Application.Run(Window);
            });
            // A background thread does not keep the test process alive after the tests end.
            ui.IsBackground = true;
            ui.SetApartmentState(ApartmentState.STA);
            ui.Start();
            ready.WaitOne();
            // The login status is read on the UI thread; the constructor returns only once the
            // add-in has logged in to the gateway.
            WaitUntil(() => Ui(() => ZalvoBex.SMSGateway.getLoginStatus() == inc.gateway.SMSGatewayAPI.LoginStatus.SUCCESFUL));
        }

        public static int FreePort()
        {
            // Port 0 lets the system pick a free port; the listener is stopped so the gateway can
            // bind to that port.
            TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }

        public T Ui<T>(Func<T> func)
        {
            // Invoke blocks until func has run on the UI thread; an exception thrown there is
            // rethrown here.
            return (T)Window.Invoke(func);
        }

        public void Ui(Action action)
        {
            Window.Invoke(action);
        }

        public static void WaitUntil(Func<bool> condition, int seconds = 20)
        {
            DateTime end = DateTime.Now.AddSeconds(seconds);
            // The condition is checked before the deadline, so a condition already true returns at
            // once; otherwise it polls every 100 ms.
            while (!condition())
            {
                Assert.True(DateTime.Now < end, "timed out waiting");
                Thread.Sleep(100);
            }
        }

        public T OpenForm<T>() where T : Form
        {
            T form = null;
            // Skips disposed forms, so a window closed earlier is not returned.
            WaitUntil(() => (form = Ui(() => Application.OpenForms.OfType<T>().FirstOrDefault(f => !f.IsDisposed))) != null);
            return form;
        }

        /// <summary>Clicks a ribbon button of the host window and returns at once.</summary>
        public void ClickRibbon(string id)
        {
            // The button's Name is the ribbon id, as HostWindow sets it. BeginInvoke keeps the
            // test thread free when the click opens a modal box, which would block Invoke until
            // that box closes.
            Window.BeginInvoke(new Action(() => ((Button)Window.Buttons.Controls[id]).PerformClick()));
        }

        /// <summary>Waits for a message box, returns its text and answers it with OK.</summary>
        public string AnswerMessageBox()
        {
            Form box = null;
            // The box is found by its type name, and its text is read from a private field.
            WaitUntil(() => (box = Ui(() => Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.GetType().Name == "MessageBoxForm"))) != null);
            return Ui(() =>
            {
                string text = Get<string>(box, "msgbox_text");
                box.Controls.OfType<Button>().First(b => b.Text == "OK").PerformClick();
                return text;
            });
        }

        public static T Get<T>(object target, string field)
        {
            // Reads a private instance field; an unknown name makes GetField return null and
            // GetValue throw.
            return (T)target.GetType().GetField(field, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(target);
        }

        public static object Call(object target, string method, params object[] args)
        {
            // Finds the method by name only, among public and private instance methods.
            return target.GetType().GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Public).Invoke(target, args);
        }

        public void Dispose()
        {
            gateway.Kill();
            // An IOException, for example from a file that is still open, is ignored so teardown
            // does not fail.
            try { Directory.Delete(Temp, true); } catch (IOException) { }
        }
    }
}
