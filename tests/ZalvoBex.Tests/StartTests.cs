/*
 * These tests drive the add-in's language files, start-up, settings, info and log windows, and its
 * log and database classes through the shared AddInFixture. Window controls are found by name with
 * Get, and clicks are made inside f.Ui. The tests then read back label texts, grid rows, saved
 * settings or files, sometimes waiting with WaitUntil until a condition holds.
 * Properties.Settings.Default and the gateway connection are shared across tests, so some tests
 * put them back at the end. The nested FakeServer listens on a loopback port, giving the settings
 * window addresses that answer without the gateway API or never answer at all.
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Xunit;
using ZalvoBex.inc.gateway;
using ZalvoBex.inc.language;
using ZalvoBex.inc.log;
using static ZalvoBex.Tests.AddInFixture;

namespace ZalvoBex.Tests
{
    /// <summary>
    /// The xUnit collection makes these tests share one fixture instance and keeps them from
    /// running in parallel with each other, which matters because they change the same settings and
    /// open windows.
    /// </summary>
    [Collection("AddIn")]
    public class StartTests
    {
        /// <summary>
        /// The shared fixture. Windows, settings and gateway state left by one test are what the
        /// next test starts from.
        /// </summary>
        private readonly AddInFixture f;

        public StartTests(AddInFixture fixture)
        {
            f = fixture;
        }

        [Fact]
        public void Both_language_files_answer_every_key_the_windows_ask_for()
        {
            string[] keys = Directory.GetFiles(Path.Combine(f.Root, "src"), "*.cs", SearchOption.AllDirectories)
                .SelectMany(file => System.Text.RegularExpressions.Regex.Matches(File.ReadAllText(file), "getLanguageText\\(\"([^\"]+)\"\\)").Cast<System.Text.RegularExpressions.Match>())
                .Select(m => m.Groups[1].Value).Distinct().ToArray();
            // Guards against the path or pattern finding nothing, which would let the loop below
            // pass without checking a single key.
            Assert.True(keys.Length > 40);

            foreach (string name in new[] { "de_DE", "en_EN" })
            {
                Language language = new Language(name);
                Assert.All(keys, key => Assert.True(language.containsKey(key), name + " lacks " + key));
                // Both translations must keep the n/a text and the %m and %c placeholders, since
                // the windows expect them in these entries.
                Assert.Contains("n/a", language.get("Infoform_message_sent"));
                Assert.Contains("%m", language.get("Sendform_message_groupBox"));
                Assert.Contains("%c", language.get("Sendform_message_groupBox"));
            }
            // Checks that the German file is read with its non-ASCII characters intact.
            Assert.Equal("Schließen", new Language("de_DE").get("global_close"));
        }

        [Fact]
        public void An_unknown_language_ends_in_LanguageFileNotFoundException_and_the_start_falls_back_to_English()
        {
            // A language name with no file throws rather than yielding an empty language.
            Assert.Throws<LanguageFileNotFoundException>(() => new Language("fr_FR"));
            // The tests' UI culture is en-US, which has no language file of its own.
            Assert.Equal("Close", ZalvoBex.getLanguageText("global_close"));
        }

        [Fact]
        public void Start_shows_the_ribbon_buttons_writes_the_log_file_each_second_and_deletes_expired_logs()
        {
            // The ribbon must show exactly these four buttons, in this order.
            Assert.Equal(new[] { "Send", "History", "Settings", "Info" }, f.Ui(() => f.Window.Buttons.Controls.Cast<Control>().Select(c => c.Text).ToArray()));

            // The file is named by the start time, e.g. 18-12-2026-09-30-05.csv.
            string file = null;
            // Picks the csv whose name, parsed as dd-MM-yyyy-HH-mm-ss, lies within 3 seconds of
            // f.Started. A name that does not parse makes ParseExact throw, so the folder is
            // expected to hold only such names. The same wait also requires the expired f.OldLog
            // to be gone, while f.RecentLog must still exist.
            WaitUntil(() => (file = Directory.GetFiles(f.LogDirectory, "*.csv").FirstOrDefault(name => Math.Abs((DateTime.ParseExact(Path.GetFileNameWithoutExtension(name), "dd-MM-yyyy-HH-mm-ss", CultureInfo.InvariantCulture) - f.Started).TotalSeconds) < 3)) != null && !File.Exists(f.OldLog));
            Assert.True(File.Exists(f.RecentLog));
            // The header row is written before any entry.
            WaitUntil(() => File.ReadAllText(file).StartsWith("TimeStamp;Level;Object;Message"), 5);

            // The newest entry reaches the file within about a second, not only when another follows.
            ZalvoBex.Log("StartTests").info("written within a second");
            // The 3-second limit is what checks the roughly once-a-second write.
            WaitUntil(() => File.ReadAllText(file).Contains(";INFO;StartTests;written within a second"), 3);
        }

        [Fact]
        public void Settings_apply_saves_the_stripped_host_reconnects_and_reports_connection_then_login_then_licence()
        {
            f.ClickRibbon("settingsButton");
            SettingsForm form = f.OpenForm<SettingsForm>();
            TextBox host = Get<TextBox>(form, "settings_ip_textbox"), user = Get<TextBox>(form, "settings_user_textbox"), password = Get<TextBox>(form, "settings_password_textbox");
            Button apply = Get<Button>(form, "applyButton");
            Label status = Get<Label>(form, "connectionMessageText");
            // Helper that types host, user and password, then applies. The button must read Apply
            // after an edit and Close once applied, and the status text after the click is
            // returned.
            Func<string, string, string, string> applyWith = (h, u, p) => f.Ui(() =>
            {
                host.Text = h;
                user.Text = u;
                password.Text = p;
                Assert.Equal("Apply", apply.Text);
                apply.PerformClick();
                Assert.Equal("Close", apply.Text);
                return status.Text;
            });

            Assert.Equal(f.Host, f.Ui(() => host.Text));
            Assert.Equal("demo", f.Ui(() => user.Text));
            CheckBox ssl = Get<CheckBox>(form, "settings_use_ssl_checkbox");
            // The SSL box starts unticked, so ticking it below is a real change.
            Assert.False(f.Ui(() => ssl.Checked));

            // Ticking only the SSL box is a change to apply as well; the stand-in speaks no TLS.
            f.Ui(() => { ssl.Checked = true; Assert.Equal("Apply", apply.Text); apply.PerformClick(); ssl.Checked = false; });
            // The SSL choice is saved even though the connection then fails.
            Assert.True(Properties.Settings.Default.gw_use_ssl);
            Assert.Equal("No connection to the SMS gateway.", f.Ui(() => status.Text));

            // noApi answers every request with a plain-text body. silent accepts connections but
            // never replies, which is what yields the timeout message.
            using (FakeServer noApi = new FakeServer(true), silent = new FakeServer(false))
            {
                // A missing connection is reported before the wrong password.
                Assert.Equal("No connection to the SMS gateway.", applyWith("127.0.0.1:" + FreePort(), "demo", "wrong"));
                Assert.Equal("There is no SMS gateway API at this address.", applyWith(noApi.Host, "demo", "demo"));
                Assert.Equal("Timeout: the SMS gateway does not answer.", applyWith(silent.Host, "demo", "demo"));
            }
            Assert.Equal("The user name or password is incorrect.", applyWith("http://" + f.Host, "demo", "wrong"));
            Assert.Equal(f.Host, Properties.Settings.Default.gw_ip);
            Assert.Equal("wrong", Properties.Settings.Default.gw_password);
            Assert.Equal("This user is barred.", applyWith("https://" + f.Host, "barred", "barred"));
            // A password with characters that URLs reserve reaches the gateway as typed.
            Assert.Equal("The Outlook licence is missing.", applyWith(f.Host, "kunde", "P&ss+w#rd"));
            // The gateway refuses every licence, so a good login ends at the missing licence.
            Assert.Equal("The Outlook licence is missing.", applyWith(f.Host, "demo", "demo"));
            // The login counts as successful even though the licence is missing, so the login and
            // the licence are tracked apart.
            Assert.Equal(SMSGatewayAPI.LoginStatus.SUCCESFUL, ZalvoBex.SMSGateway.getLoginStatus());

            // With nothing changed, the button reads Close, and clicking it disposes the form.
            f.Ui(() => apply.PerformClick());
            Assert.True(f.Ui(() => form.IsDisposed));
        }

        [Fact]
        public void Settings_cache_tab_saves_both_retention_values_and_empties_the_number_cache()
        {
            Properties.Settings settings = Properties.Settings.Default;
            // Seeds one number so that emptying the cache can be observed.
            f.Ui(() => { settings.number_cache = new System.Collections.Generic.List<string> { "0049123456" }; settings.Save(); });
            f.ClickRibbon("settingsButton");
            SettingsForm form = f.OpenForm<SettingsForm>();
            f.Ui(() =>
            {
                // Index 1 is the tab that holds the retention and cache controls.
                Get<TabControl>(form, "settings_tabControl").SelectedIndex = 1;
                Get<NumericUpDown>(form, "numericUpDown_log").Value = 12;
                Get<NumericUpDown>(form, "numericUpDown_message").Value = 34;
                Button clear = Get<Button>(form, "button_delete_contacts");
                clear.PerformClick();
                // The delete button turns off once the cache is empty.
                Assert.False(clear.Enabled);
                form.Close();
            });
            // Reload reads the stored values, so the asserts check what closing the form saved,
            // not only what is in memory.
            settings.Reload();
            Assert.Equal(12, settings.log_remove_after_days);
            Assert.Equal(34, settings.message_remove_after_days);
            Assert.Empty(settings.number_cache);
            // Restores log retention to 30. Message retention stays at 34.
            f.Ui(() => { settings.log_remove_after_days = 30; settings.Save(); });
        }

        [Fact]
        public void Info_shows_connection_user_licences_counts_and_versions_and_opens_the_log()
        {
            f.ClickRibbon("infoButton");
            InfoForm info = f.OpenForm<InfoForm>();
            Func<string, string> text = name => f.Ui(() => Get<Label>(info, name).Text);
            Assert.Equal("Host: " + f.Host, text("connection_host"));
            Assert.Equal("Status: Connected", text("connection_status"));
            Assert.Equal("Status: Logged in", text("user_status"));
            Assert.Equal("Outlook: ✖", text("license_outook"));
            Assert.Equal("Telegram: ✖", text("license_telegram"));
            // The expected count is read from the Sender's current FAIL list, so messages from
            // earlier tests do not break it.
            Assert.Equal("Failed: " + ZalvoBex.Sender.get(inc.message.Message.MessageStatus.FAIL).Count, text("message_failed"));
            Assert.Equal("Gateway: 1.0.0", text("version_gateway"));
            Assert.Equal("Outlook: 16.0.0.0", text("version_outlook"));

            // The log window opens on its own form. Closing the info window leaves it open, so it
            // is closed explicitly at the end.
            f.Ui(() => Get<Button>(info, "LogButton").PerformClick());
            LogForm log = f.OpenForm<LogForm>();
            f.Ui(() => Get<Button>(info, "closeButton").PerformClick());
            Assert.True(f.Ui(() => info.IsDisposed));
            f.Ui(() => log.Close());
        }

        [Fact]
        public void Log_window_lists_entries_so_far_and_new_ones_and_debug_entries_only_when_debug_is_on()
        {
            Properties.Settings settings = Properties.Settings.Default;
            ZalvoBex.Log("LogTest").warning("before the window");
            f.Ui(() => ZalvoBex.Forms.openLog());
            LogForm log = f.OpenForm<LogForm>();
            DataGridView grid = Get<DataGridView>(log, "LogDataGridView");
            // Each row is rendered as its level and message, taken from cells 1 and 3.
            Func<string[]> rows = () => f.Ui(() => grid.Rows.Cast<DataGridViewRow>().Select(r => r.Cells[1].Value + " " + r.Cells[3].Value).ToArray());
            Assert.Contains("WARNING before the window", rows());
            // With debug off, no DEBUG rows are listed.
            Assert.DoesNotContain(rows(), r => r.StartsWith("DEBUG"));

            ZalvoBex.Log("LogTest").error("after the window");
            // An entry logged while the window is open shows up without reopening it.
            WaitUntil(() => rows().Contains("ERROR after the window"), 5);

            // Logged as the window closes, before its timer took it, and after it opened again:
            // each shows once in the new window.
            f.Ui(() => { ZalvoBex.Log("LogTest").warning("while closing"); log.Close(); ZalvoBex.Forms.openLog(); });
            log = f.OpenForm<LogForm>();
            grid = Get<DataGridView>(log, "LogDataGridView");
            ZalvoBex.Log("LogTest").warning("after reopening");
            WaitUntil(() => rows().Contains("WARNING after reopening"), 5);
            // Leaves time for any duplicate row to appear before the Single checks.
            Thread.Sleep(300);
            Assert.Single(rows(), "WARNING while closing");
            Assert.Single(rows(), "WARNING after reopening");
            // Debug is switched on before reopening, so the new window must include the DEBUG
            // entry.
            f.Ui(() => { settings.debug = true; log.Close(); ZalvoBex.Forms.openLog(); });
            log = f.OpenForm<LogForm>();
            grid = Get<DataGridView>(log, "LogDataGridView");
            Assert.Contains(rows(), r => r.StartsWith("DEBUG Initialize log for"));
            // Restores debug to off for later tests.
            f.Ui(() => { settings.debug = false; log.Close(); });
        }

        [Fact]
        public void Log_entries_added_on_another_thread_while_saving_all_reach_the_file()
        {
            string directory = Path.Combine(f.Temp, "log-threads");
            // A handler on its own folder, so that folder ends up holding exactly one file.
            LogHandler handler = new LogHandler(directory);
            // Saved here alone, not also by its timer, which would open the same file at once.
            ((System.Timers.Timer)typeof(LogHandler).GetField("saveTimer", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static).GetValue(null)).Enabled = false;
            Thread writer = new Thread(() =>
            {
                for (int i = 0; i < 1000; i++)
                {
                    // TimeStamp is left empty because only the line count matters here.
                    handler.addLog(new LogEntity { TimeStamp = "", Level = "INFO", Object = "Writer", Message = "entry " + i });
                    Thread.Sleep(1);
                }
            });
            writer.Start();
            // Saves repeatedly on this thread while the writer adds entries, so saving and adding
            // overlap.
            while (writer.IsAlive)
                handler.save();
            // One last save picks up entries added after the loop's final save.
            handler.save();
            // A failed save would have logged an error of its own under "Log".
            Assert.DoesNotContain(handler.getLogs(), l => l.Object == "Log");
            // 1000 entries plus the header line. No entry may be lost or written twice.
            Assert.Equal(1001, File.ReadAllLines(Directory.GetFiles(directory).Single()).Length);
        }

        [Fact]
        public void A_database_folder_that_cannot_be_made_leaves_the_database_closed()
        {
            string blocker = Path.Combine(f.Temp, "blocker");
            // A file at this path makes creating a folder beneath it fail.
            File.WriteAllText(blocker, "");
            Func<bool> open = () => new Database(Path.Combine(blocker, "data"), "ZalvoBex.sqlite").isOpen;
            Assert.False(open());
            // Its finalizer runs without a connection to close.
            GC.Collect();
            GC.WaitForPendingFinalizers();
            // The failed open must be logged as an error, not swallowed.
            Assert.Contains(ZalvoBex.Log("StartTests").getHandler().getLogs().ToArray(), l => l.Level == "ERROR" && l.Message.StartsWith("Cannot connect to Database"));
        }

        [Fact]
        public void Send_without_a_reachable_gateway_offers_the_settings_instead()
        {
            SMSGatewayAPI gateway = ZalvoBex.SMSGateway;
            // Points the gateway at an unused port so that it cannot connect.
            f.Ui(() => gateway.changeConnectData("127.0.0.1:" + FreePort(), "demo", "demo", false));
            try
            {
                f.ClickRibbon("sendButton");
                Assert.Equal("No connection to the SMS gateway. Open the settings?", f.AnswerMessageBox());
                SettingsForm settings = f.OpenForm<SettingsForm>();
                // No send window may open when the settings are offered instead.
                Assert.Empty(f.Ui(() => Application.OpenForms.OfType<SendForm>().ToArray()));
                f.Ui(() => settings.Close());
            }
            finally
            {
                // Runs in finally so that a failed assert still gives later tests a working
                // gateway.
                f.Ui(() => gateway.changeConnectData(f.Host, "demo", "demo", false));
            }
        }

        /// <summary>A loopback server that answers every request with plain text, or never answers.</summary>
        private class FakeServer : IDisposable
        {
            /// <summary>
            /// Port 0 lets the system pick a free port, and Host reads it back after Start.
            /// </summary>
            private readonly TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
            public string Host => "127.0.0.1:" + ((IPEndPoint)listener.LocalEndpoint).Port;

            public FakeServer(bool answer)
            {
                listener.Start();
                // A background thread, so a listener still blocked in Accept does not keep the
                // test process alive.
                new Thread(() =>
                {
                    try
                    {
                        while (true)
                        {
                            // When answer is false, the client is never read or closed, so the
                            // caller waits until its own timeout.
                            TcpClient client = listener.AcceptTcpClient();
                            if (answer)
                            {
                                NetworkStream stream = client.GetStream();
                                // One read of up to 4096 bytes takes in the request before the
                                // reply is sent.
                                stream.Read(new byte[4096], 0, 4096);
                                // Content-Length 11 matches the 11 bytes of the body that follows.
                                byte[] body = Encoding.ASCII.GetBytes("HTTP/1.0 200 OK\r\nContent-Length: 11\r\n\r\nhello world");
                                stream.Write(body, 0, body.Length);
                                client.Close();
                            }
                        }
                    }
                    catch (SocketException) { }
                    catch (ObjectDisposedException) { }
                }) { IsBackground = true }.Start();
            }

            public void Dispose()
            {
                // Stop makes the blocked AcceptTcpClient throw, which the catch clauses absorb to
                // end the thread.
                listener.Stop();
            }
        }
    }
}
