/*
 * End-to-end tests of sending and history against the one running add-in, driven on its UI thread
 * and often through private handlers and fields reached by reflection. They check the receiver
 * list and its counts, the history columns, the SQLite queue across a new MessageHandler, and
 * gateway outcomes through message statuses, the gateway's outbox file and the add-in's log. Every
 * test shares the fixture's add-in, settings, message handler and the static SelectableItem.items
 * list. Each one therefore opens a fresh send window, filters messages by its own text or objects,
 * and tolerates messages left behind by earlier tests.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Windows.Threading;
using Xunit;
using ZalvoBex.form.history;
using ZalvoBex.form.send;
using ZalvoBex.inc.contacts;
using ZalvoBex.inc.gateway;
using ZalvoBex.inc.message;
using static ZalvoBex.Tests.AddInFixture;
using Message = ZalvoBex.inc.message.Message;

namespace ZalvoBex.Tests
{
    [Collection("AddIn")]
    public class MessageTests
    {
        private readonly AddInFixture f;

        public MessageTests(AddInFixture fixture)
        {
            // xUnit passes the one AddInFixture of the "AddIn" collection to every test class in
            // it.
            f = fixture;
        }

        private SendForm OpenSend()
        {
            // Closing earlier send windows disposes them, so OpenForm below returns only the
            // window this click opens.
            f.Ui(() => Application.OpenForms.OfType<SendForm>().ToList().ForEach(s => s.Close()));
            // What an earlier window got from the gateway is dropped, so the wait below is for this window's answers.
            lock (SelectableItem.items)
                SelectableItem.items.RemoveAll(i => i.type == ReceiverItem.Type.SMSGATEWAY_GROUP || i.type == ReceiverItem.Type.SMSGATEWAY_CONTACT);
            f.ClickRibbon("sendButton");
            SendForm form = f.OpenForm<SendForm>();
            // The gateway's contacts and groups arrive a moment later.
            WaitUntil(() => f.Ui(() => SelectableItem.items.Any(i => i.type == ReceiverItem.Type.SMSGATEWAY_GROUP) && SelectableItem.items.Any(i => i.type == ReceiverItem.Type.SMSGATEWAY_CONTACT)));
            return form;
        }

        private void Pick(SendForm form, string display, bool byEnter)
        {
            // The index is looked up in the box's items, so these must equal the shared list
            // first. A display not found gives index -1, which clears the selection.
            WaitForBinding(form);
            f.Ui(() =>
            {
                ComboBox box = Get<ComboBox>(form, "contact_search_comboBox");
                box.SelectedIndex = box.Items.Cast<SelectableItem>().ToList().FindIndex(i => i.display == display);
                // Both ways of adding are exercised: Enter in the box, or the add button.
                if (byEnter)
                    Call(form, "contact_search_comboBox_KeyDown", box, new KeyEventArgs(Keys.Return));
                else
                    Call(form, "contact_add_button_Click", box, EventArgs.Empty);
            });
        }

        /// <summary>The box picks by index in SelectableItem.items, which its timer binds again after every change.</summary>
        private void WaitForBinding(SendForm form)
        {
            WaitUntil(() => f.Ui(() => Get<ComboBox>(form, "contact_search_comboBox").Items.Cast<SelectableItem>().SequenceEqual(SelectableItem.items)));
        }

        private void Type(SendForm form, string text)
        {
            f.Ui(() =>
            {
                ComboBox box = Get<ComboBox>(form, "contact_search_comboBox");
                // With no selected item, the Enter handler has only the typed text to work with.
                box.SelectedIndex = -1;
                box.Text = text;
                Call(form, "contact_search_comboBox_KeyDown", box, new KeyEventArgs(Keys.Return));
            });
        }

        private static List<ReceiverItem> Receivers(SendForm form)
        {
            // Reads the receivers from the form's private receiver control.
            return Get<ReceiverControl>(form, "receiver").getContacts();
        }

        private static void Click(Control control)
        {
            // Raises the protected OnMouseClick directly, as a left click with one click at (1,1)
            // and no wheel delta, so no real mouse position or hit test is involved.
            Call(control, "OnMouseClick", new MouseEventArgs(MouseButtons.Left, 1, 1, 1, 0));
        }

        private static Column ColumnOf(HistoryForm history, string type)
        {
            // Keys are compared by ToString, so "SEND" matches a key of any type that prints that
            // way; null comes back when none matches.
            foreach (DictionaryEntry entry in (IDictionary)Get<object>(history, "column"))
                if (entry.Key.ToString() == type)
                    return (Column)entry.Value;
            return null;
        }

        private string[] LogMessages()
        {
            // Each entry becomes "LEVEL message", the form the last test's assertions use.
            return f.Ui(() => ZalvoBex.Log("MessageTests").getHandler().getLogs().ToArray().Select(l => l.Level + " " + l.Message).ToArray());
        }

        [Fact]
        public void Send_window_offers_every_source_adds_picked_and_typed_receivers_and_counts_distinct_numbers()
        {
            // A cached number is seeded so the cache shows up as a source in the box.
            f.Ui(() => { Properties.Settings.Default.number_cache = new List<string> { "00491700000001" }; Properties.Settings.Default.Save(); });
            SendForm form = OpenSend();
            ComboBox box = Get<ComboBox>(form, "contact_search_comboBox");
            WaitForBinding(form);
            string[] offered = f.Ui(() => box.Items.Cast<SelectableItem>().Select(i => i.display).ToArray());
            // Superset allows extra entries from earlier tests; each group is expected to show its
            // member count.
            Assert.Superset(new HashSet<string> { "Anna Becker", "Clara Weiss", "Team (2 Kontakte)", "Support (2 Kontakte)", "Dora Outlook", "00491700000001" }, new HashSet<string>(offered));
            Assert.DoesNotContain("Frida Ohne Nummer", offered);

            // A typed number is converted and cached once; a text that is no number is refused.
            Type(form, "+49 (170) 555-1234");
            Type(form, "0049 170 5551234");
            // Both spellings convert to the same number, and each typing still adds its own row.
            Assert.Equal(new[] { "00491705551234", "00491705551234" }, f.Ui(() => Receivers(form).Select(r => r.label).ToArray()));
            // Single with a value asserts that the cache holds exactly one entry equal to it,
            // although the number was typed twice.
            Assert.Single(Properties.Settings.Default.number_cache, "00491705551234");
            Type(form, "kein Name");
            // After the refused text, the box shows its placeholder again and no receiver is
            // added.
            Assert.Equal("Search contact or number", f.Ui(() => box.Text));
            Assert.Equal(2, f.Ui(() => Receivers(form).Count));

            // Five rows now exist: two typed, two groups and one contact.
            Pick(form, "Team (2 Kontakte)", false);
            Pick(form, "Support (2 Kontakte)", true);
            Pick(form, "Anna Becker", false);
            GroupBox receivers = Get<GroupBox>(form, "contacts_groupBox");
            // 0049170..., Anna and Ben (in both groups), Clara.
            Assert.Equal("Empfänger (4)", f.Ui(() => receivers.Text));

            // Selecting the Support row lists its members; removing Clara leaves three numbers.
            Panel panel = Get<Panel>(form, "contact_panel");
            // Row 3 is the fourth row, one of the two groups. Its name label selects it, and the
            // picture box at (9,73) is picked by position alone.
            f.Ui(() => Click(panel.Controls[3].Controls.OfType<Label>().First(l => l.Text == "Support")));
            f.Ui(() => Click(panel.Controls[3].Controls.OfType<PictureBox>().First(p => p.Location == new System.Drawing.Point(9, 73))));
            // Index 3 of the receivers matches row 3 of the panel.
            Assert.Equal(new[] { "Ben Krause" }, f.Ui(() => Receivers(form)[3].contacts.Select(c => c.name).ToArray()));
            Assert.Equal("Empfänger (3)", f.Ui(() => receivers.Text));
            Control firstRow = f.Ui(() => panel.Controls[0]);
            // The picture box at (139,2) removes the whole first row, so five receivers become
            // four.
            f.Ui(() => Click(firstRow.Controls.OfType<PictureBox>().First(p => p.Location == new System.Drawing.Point(139, 2))));
            Assert.Equal(4, f.Ui(() => Receivers(form).Count));
            // The rows drawn before are disposed, not only taken off the panel.
            Assert.True(f.Ui(() => firstRow.IsDisposed));

            TextBox text = Get<TextBox>(form, "Message_textBox");
            Button send = Get<Button>(form, "send_button");
            // The expected heading reads 170 characters as 2 SMS, with 170 − 160 = 10 in the
            // second.
            f.Ui(() => text.Text = new string('x', 170));
            Assert.Equal("Message (2 SMS, 10 characters)", f.Ui(() => Get<GroupBox>(form, "message_groupBox").Text));
            // Polled, as the button's state may change a moment after the text does.
            WaitUntil(() => f.Ui(() => send.Enabled));
            f.Ui(() => text.Text = "");
            WaitUntil(() => f.Ui(() => !send.Enabled));
            f.Ui(() => form.Close());
        }

        [Fact]
        public void Gateway_contacts_and_groups_arriving_at_once_all_reach_the_list()
        {
            SendForm form = OpenSend();
            // 100 contacts, and 100 groups with one of them each.
            List<Contact> contacts = Enumerable.Range(0, 100).Select(i => new Contact("Kontakt " + i, "0170" + i)).ToList();
            List<Group> groups = Enumerable.Range(0, 100).Select(i => new Group("Gruppe " + i, new List<Contact> { contacts[i] })).ToList();
            // The gateway's answers come back on threads of their own, which change the one shared list.
            System.Threading.Tasks.Task loadContacts = System.Threading.Tasks.Task.Run(() => { for (int i = 0; i < 200; i++) Call(form, "loadGatewayContacts", contacts); });
            System.Threading.Tasks.Task loadGroups = System.Threading.Tasks.Task.Run(() => { for (int i = 0; i < 200; i++) Call(form, "loadGatewayGroups", groups); });
            System.Threading.Tasks.Task.WaitAll(loadContacts, loadGroups);
            Assert.Equal(contacts.Count, SelectableItem.items.Count(i => i.type == ReceiverItem.Type.SMSGATEWAY_CONTACT));
            Assert.Equal(groups.Count, SelectableItem.items.Count(i => i.type == ReceiverItem.Type.SMSGATEWAY_GROUP));
            f.Ui(() => form.Close());
        }

        [Fact]
        public void Send_button_takes_the_contacts_selected_in_Outlook_as_receivers()
        {
            // Dora has a mobile number, Frida has none.
            f.Ui(() => { f.Window.Contacts.ClearSelected(); f.Window.Contacts.SetSelected(0, true); f.Window.Contacts.SetSelected(1, true); });
            SendForm form = OpenSend();
            // Only the contact with a number is taken; "+49 151 444-5555" becomes
            // "00491514445555", with "+" read as "00" and spaces and dashes removed.
            Assert.Equal(new[] { "Dora Outlook 00491514445555" }, f.Ui(() => Receivers(form).Select(r => r.display + " " + r.label).ToArray()));
            // The selection is cleared so later send windows start with no Outlook receivers.
            f.Ui(() => { f.Window.Contacts.ClearSelected(); form.Close(); });
        }

        [Fact]
        public void Telegram_without_a_licence_tells_so_and_stays_on_SMS()
        {
            SendForm form = OpenSend();
            // BeginInvoke, because the click opens a modal box that would block Invoke until
            // AnswerMessageBox closes it.
            f.Window.BeginInvoke(new Action(() => Call(form, "telegramPictureBox_Click", null, EventArgs.Empty)));
            Assert.Equal("Telegram Lizenz ist nicht vorhanden.", f.AnswerMessageBox());
            // After the refusal the saved default mode still holds SMS.
            Assert.Equal((int)Message.MessageMode.SMS, Properties.Settings.Default.default_mode);
            f.Ui(() => form.Close());
        }

        [Fact]
        public void Sending_queues_one_message_per_number_which_the_gateway_delivers_and_History_moves_to_sent()
        {
            SendForm form = OpenSend();
            Pick(form, "Team (2 Kontakte)", false);
            // This contact is also a group member, so two distinct numbers and two messages are
            // expected.
            Pick(form, "Anna Becker", false);
            // A unique text separates this test's messages and outbox lines from earlier ones.
            string text = "Hallo " + Guid.NewGuid().ToString("N");
            f.Ui(() => Get<TextBox>(form, "Message_textBox").Text = text);
            Button send = Get<Button>(form, "send_button");
            WaitUntil(() => f.Ui(() => send.Enabled));
            f.Ui(() => send.PerformClick());

            // The send click closes the window before PerformClick returns.
            Assert.True(f.Ui(() => form.IsDisposed));
            HistoryForm history = f.OpenForm<HistoryForm>();
            Message[] sent = f.Ui(() => ZalvoBex.Sender.get().Where(m => m.message == text).ToArray());
            Assert.Equal(new[] { "00491511234567", "00491522345678" }, sent.Select(m => m.Contact.number).OrderBy(n => n));
            Assert.All(sent, m => Assert.Equal(Message.MessageMode.SMS, m.mode));

            // READY, then DELIVERY once the gateway took it, then SENT once it delivered it.
            WaitUntil(() => f.Ui(() => sent.All(m => m.status == Message.MessageStatus.SENT && ColumnOf(history, "SEND").contains(m) && !ColumnOf(history, "WAIT").contains(m))));
            // Each message carries a uid of 32 characters.
            Assert.All(sent, m => Assert.Equal(32, m.uid.Length));
            string[] outbox = File.ReadAllLines(f.Outbox).Where(l => l.EndsWith("\t" + text)).ToArray();
            Assert.Equal(2, outbox.Length);
            // Outbox lines are tab-separated; each sent message needs one line holding its uid,
            // "sms" and its number.
            Assert.All(sent, m => Assert.Contains(outbox, l => l.Contains("\t" + m.uid + "\tsms\t" + m.Contact.number + "\t")));
        }

        [Fact]
        public void History_fills_three_columns_newest_first_and_loads_more_when_scrolled_to_the_bottom()
        {
            f.Ui(() =>
            {
                // Three FAIL and twelve SENT messages; "history 14" is created last.
                for (int i = 0; i < 15; i++)
                    ZalvoBex.Sender.create(new Message(i < 3 ? Message.MessageStatus.FAIL : Message.MessageStatus.SENT, new Contact("History " + i, "004915000000" + i), "history " + i));
            });
            // Earlier tests' messages count too; all of them must be saved and none still READY or
            // DELIVERY.
            WaitUntil(() => f.Ui(() => ZalvoBex.Sender.get().All(m => m.saved && m.status != Message.MessageStatus.READY && m.status != Message.MessageStatus.DELIVERY)));
            // Earlier history windows are closed so OpenForm returns the one the ribbon opens.
            f.Ui(() => Application.OpenForms.OfType<HistoryForm>().ToList().ForEach(h => h.Close()));
            f.ClickRibbon("historyButton");
            HistoryForm history = f.OpenForm<HistoryForm>();
            Panel body = Get<Panel>(history, "body");
            Func<int> shown = () => f.Ui(() => new[] { "WAIT", "SEND", "FAIL" }.Sum(c => ColumnOf(history, c).Controls.Count));

            // The first rows fill the body's height, 40 pixels a row, newest first.
            Assert.Equal(f.Ui(() => body.Height / 40), shown());
            Column sent = ColumnOf(history, "SEND");
            HistoryItem[] rows = f.Ui(() => sent.Controls.Cast<HistoryItem>().OrderBy(c => c.Top).ToArray());
            Assert.Equal(shown(), rows.Length);
            Assert.Equal("history 14", rows[0].Message.message);
            // Ordered by screen position, the ids must already be descending.
            Assert.Equal(rows.Select(r => r.Message.id).OrderByDescending(id => id), rows.Select(r => r.Message.id));

            // A smaller window scrolls; at the bottom the wheel loads one more row.
            int before = shown();
            f.Ui(() =>
            {
                // Shrinking by 150 pixels makes the body scroll. It is then moved to the bottom,
                // and a delta of -120, one notch down, is passed to the wheel handler.
                history.Height -= 150;
                body.AutoScrollPosition = new System.Drawing.Point(0, body.VerticalScroll.Maximum);
                Call(history, "onMouseWheelEvent", body, new MouseEventArgs(MouseButtons.None, 0, 0, 0, -120));
            });
            Assert.Equal(before + 1, shown());

            // A closed window no longer collects status changes.
            f.Ui(() => { history.Close(); Message last = ZalvoBex.Sender.get().Last(); last.status = last.status; });
            Assert.Empty(f.Ui(() => Get<List<Message>>(history, "messagesToSync")));
        }

        [Fact]
        public void Column_orders_its_messages_newest_first()
        {
            Message[] messages = Enumerable.Range(0, 3).Select(i => new Message(Message.MessageStatus.SENT, new Contact("Column " + i, "004915100000" + i), "column " + i)).ToArray();
            f.Ui(() => Array.ForEach(messages, ZalvoBex.Sender.create));
            // Ids are assigned when the messages are saved, so a positive id means saved.
            WaitUntil(() => messages.All(m => m.id > 0));
            long[] ids = f.Ui(() =>
            {
                Column column = new Column { Width = 200 };
                foreach (Message message in new[] { messages[1], messages[0], messages[2] })
                    column.add(message);
                // Out of order and with a duplicate: the result must be three ids, descending, so
                // the second add of messages[0] adds no row.
                column.add(messages[0]);
                return column.Controls.Cast<HistoryItem>().OrderBy(c => c.Top).Select(c => c.Message.id).ToArray();
            });
            Assert.Equal(messages.Select(m => m.id).OrderByDescending(id => id), ids);
        }

        [Fact]
        public void The_queue_is_kept_in_SQLite_and_a_new_start_loads_it_without_deleted_messages()
        {
            // A uid the gateway never issued is untraceable, so its message is dropped.
            Message ghost = new Message(Message.MessageStatus.DELIVERY, new Contact("Ghost", "00491999999999"), "ghost") { uid = "never-issued-" + Guid.NewGuid().ToString("N") };
            Message kept = new Message(Message.MessageStatus.READY, new Contact("Clara Weiss", "00491533456789"), "kept");
            // Refused while its first save runs: the row must end as FAIL too, or a new start sends it again.
            Message refused = new Message(Message.MessageStatus.READY, new Contact("Kurz", "12"), "refused");
            f.Ui(() => { ZalvoBex.Sender.create(refused); ZalvoBex.Sender.create(ghost); ZalvoBex.Sender.create(kept); });
            // Waits until the queue is settled: each message is saved and none is still READY or
            // DELIVERY.
            WaitUntil(() => f.Ui(() => ghost.status == Message.MessageStatus.DELETE && kept.status == Message.MessageStatus.SENT && refused.status == Message.MessageStatus.FAIL
                && ZalvoBex.Sender.get().All(m => m.saved && m.status != Message.MessageStatus.READY && m.status != Message.MessageStatus.DELIVERY)));
            Message[] before = f.Ui(() => ZalvoBex.Sender.get().ToArray());

            // A new handler loads the saved rows; it is created on the UI thread like the add-in's
            // own handler.
            MessageHandler restarted = f.Ui(() => new MessageHandler());
            // Asked while the rows are still loading on another thread.
            int loadedSent = before.Count(m => m.status == Message.MessageStatus.SENT);
            DateTime end = DateTime.Now.AddSeconds(20);
            // Spins without sleeping so the calls overlap the loading; it fails after 20 seconds.
            while (restarted.get(Message.MessageStatus.SENT).Count < loadedSent)
                Assert.True(DateTime.Now < end);
            // updateTimer is static, so this stops the class's one timer whichever handler started
            // it, and no tick runs during the comparison below.
            f.Ui(() => ((DispatcherTimer)typeof(MessageHandler).GetField("updateTimer", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static).GetValue(null)).Stop());
            // Every saved field, with the date to the millisecond, must survive the round trip
            // through SQLite.
            Func<Message, string> row = m => m.id + " " + m.uid + " " + m.status + " " + m.mode + " " + m.Contact.name + " " + m.Contact.number + " " + m.message + " " + m.Date.ToString("yyyy-MM-dd HH:mm:ss.fff");
            string[] expected = before.Where(m => m.status != Message.MessageStatus.DELETE).Select(row).OrderBy(r => r).ToArray();
            WaitUntil(() => f.Ui(() => restarted.get().Count) == expected.Length);
            Assert.Equal(expected, f.Ui(() => restarted.get().Select(row).OrderBy(r => r).ToArray()));
            // A DELETE row is not loaded again, so its uid is unknown to the new handler.
            Assert.Null(restarted.getUID(ghost.uid));
            Assert.NotNull(restarted.getUID(kept.uid));
        }

        [Fact]
        public void A_refused_number_an_unreachable_number_and_a_wrong_password_end_as_FAIL_and_the_log_says_so()
        {
            // A three-digit number and an unreachable number are both expected to end as FAIL.
            Message refused = new Message(Message.MessageStatus.READY, new Contact("Kurz", "123"), "refused");
            Message unreachable = new Message(Message.MessageStatus.READY, new Contact("Nobody", "00490000000000"), "unreachable");
            f.Ui(() => { ZalvoBex.Sender.create(refused); ZalvoBex.Sender.create(unreachable); });
            WaitUntil(() => f.Ui(() => refused.status == Message.MessageStatus.FAIL && unreachable.status == Message.MessageStatus.FAIL));
            Assert.Contains("WARNING Message to 'Kurz' has Failed", LogMessages());
            // The unreachable message reached DELIVERY with a uid before failing.
            Assert.Contains("INFO type='message' action='update status' uid='" + unreachable.uid + "' status.old='delivery' status.new='fail'", LogMessages());

            SMSGatewayAPI gateway = ZalvoBex.SMSGateway;
            try
            {
                f.Ui(() => gateway.changeConnectData(f.Host, "demo", "wrong", false));
                // Checked right after the call, with no wait.
                Assert.Equal(SMSGatewayAPI.LoginStatus.INCORRECT, gateway.getLoginStatus());
                Message wrongLogin = new Message(Message.MessageStatus.READY, new Contact("Ohne Login", "00491511234567"), "wrong password");
                f.Ui(() => ZalvoBex.Sender.create(wrongLogin));
                WaitUntil(() => f.Ui(() => wrongLogin.status == Message.MessageStatus.FAIL));
                Assert.Contains("WARNING Message to 'Ohne Login' has Failed", LogMessages());
            }
            finally
            {
                // The correct login is restored even when an assertion fails, since later tests
                // rely on it.
                f.Ui(() => gateway.changeConnectData(f.Host, "demo", "demo", false));
            }
        }
    }
}
