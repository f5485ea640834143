/*
 * Runs the add-in window where the user picks receivers and writes one text to send by SMS or
 * Telegram. The constructor fills the shared static SelectableItem.items list from four sources:
 * mail-client contacts, cached typed numbers, and gateway contacts and groups that arrive through
 * callbacks. Each loader first removes its own type from the list and then sets updateContacts.
 * The timer tick then rebinds the search combo box and sets whether the send button is enabled.
 * Sending turns every chosen receiver into one queued message per unique number, opens the history
 * and closes the window.
 */
using Microsoft.Office.Interop.Outlook;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Message = ZalvoBex.inc.message.Message;

namespace ZalvoBex
{
    public partial class SendForm : Form
    {
        /// <summary>
        /// Set by every loader and read by the timer tick, so the combo box is rebound once per
        /// change rather than inside each loader.
        /// </summary>
        private bool updateContacts = false;
        /// <summary>
        /// Holds the receivers the user has picked and draws them in contact_panel; sending empties
        /// it one entry at a time.
        /// </summary>
        private form.send.ReceiverControl receiver;

        private inc.log.Log log;

        /// <summary>
        /// The parameterless constructor has already applied the saved default mode; this call
        /// replaces it with the given mode, and updateSendMode saves that mode as the new default.
        /// </summary>
        public SendForm(ContactItem contact, Message.MessageMode mode) : this()
        {
            updateSendMode(mode);
        }

        public SendForm()
        {
            InitializeComponent();

            //set lanagage
            send_button.Text = ZalvoBex.getLanguageText("global_send");
            contacts_groupBox.Text = ZalvoBex.getLanguageText("Sendform_contacts_groupBox");
            contact_search_comboBox.Text = ZalvoBex.getLanguageText("Sendform_contact_search_comboBox");
            message_groupBox.Text = ZalvoBex.getLanguageText("Sendform_message_groupBox");
            // Called by hand so the message title shows its counts at once; this replaces the raw
            // title text set just above, which still holds the %m and %c placeholders.
            Message_textBox_TextChanged(null, null);

            //size form
            loadFormSize();
            //setup logging
            log = ZalvoBex.Log("SendForm");
            //setup cache
            if (ZalvoBex.Settings.number_cache == null)
            {
                // Must run before loadCache, which reads the cache count, and before any number
                // typed by the user is stored.
                ZalvoBex.Settings.number_cache = new System.Collections.Generic.List<string>();
            }

            // A saved Telegram mode without a licence is switched back to SMS here, and the notice
            // box appears each time the window opens.
            updateSendMode((Message.MessageMode)ZalvoBex.Settings.default_mode);

            // Lets SendForm_KeyDown see Ctrl+Enter even while a child control such as the message
            // box has focus.
            this.KeyPreview = true;

            //setup contact panel scrolling
            contact_panel.VerticalScroll.Visible = true;
            contact_panel.AutoScroll = true;

            // Created before the loaders and before the first timer tick, both of which rely on
            // it.
            receiver = new form.send.ReceiverControl(contact_panel, contacts_groupBox);

            //load SMS Gateway contacts
            ZalvoBex.SMSGateway.getGatewayContactsAsync(loadGatewayContacts);
            //load SMS Gateway groups
            ZalvoBex.SMSGateway.getGatewayGroupsAsync(loadGatewayGroups);

            //load outlook contacts
            loadOutlookContacts();
            //load number cache
            loadCache();

            //sort by name
            log.debug("Sort contacts by Name");
            // Sorts the shared list in place by display text. The combo box index maps straight
            // into this list, so the order must match the order used at bind time.
            lock (form.send.SelectableItem.items)
                form.send.SelectableItem.items.Sort(delegate (form.send.SelectableItem x, form.send.SelectableItem y) { return x.display.CompareTo(y.display); });
        }

        private void loadOutlookContacts()
        {
            // Removes earlier Outlook entries first, so reloading does not add each contact twice.
            clearByType(form.send.ReceiverItem.Type.OUTLOOK);

            try
            {
                // A failure here, such as no active explorer, goes to the outer catch. It is
                // logged, and the Outlook entries stay cleared.
                MAPIFolder mfld = ZalvoBex.App().ActiveExplorer().Session.GetDefaultFolder(OlDefaultFolders.olFolderContacts);
                int j = 0;
                foreach (ContactItem contact in mfld.Items)
                {
                    try
                    {
                        // Only contacts with a mobile number become entries; each one is a
                        // single-contact item named by the full name.
                        if (contact != null && contact.MobileTelephoneNumber != null)
                        {
                            List<inc.contacts.Contact> l = new List<inc.contacts.Contact>();
                            l.Add(new inc.contacts.Contact(contact.FullName, contact.MobileTelephoneNumber));
                            lock (form.send.SelectableItem.items)
                                form.send.SelectableItem.items.Add(new form.send.SelectableItem(form.send.ReceiverItem.Type.OUTLOOK, contact.FullName, l));
                            j++;
                        }
                    }
                    catch (System.Exception e)
                    {
                        // One broken contact is logged and skipped, and the rest still load.
                        log.error("Contact " + contact.FullNameAndCompany + " cannot be loaded:" + e.Message);
                    }
                }
                log.debug("load " + j + " contacts from outlook");
            }
            catch (System.Exception e)
            {
                log.error("Cannot load outlook contacts:\n" + e.Message);
            }
        }

        private void loadCache()
        {
            log.debug("load " + ZalvoBex.Settings.number_cache.Count + " numbers from cache");
            clearByType(form.send.ReceiverItem.Type.CACHE);

            foreach (String number in ZalvoBex.Settings.number_cache)
            {
                List<inc.contacts.Contact> l = new List<inc.contacts.Contact>();
                // A cached number has no name, so the number serves as both name and number.
                l.Add(new inc.contacts.Contact(number, number));
                lock (form.send.SelectableItem.items)
                    form.send.SelectableItem.items.Add(new form.send.SelectableItem(form.send.ReceiverItem.Type.CACHE, number, l));
            }

            // Raises the flag so a number added at run time also shows in the drop-down on the
            // next tick.
            updateContacts = true;
        }

        private void loadGatewayGroups(List<inc.contacts.Group> groups)
        {
            log.debug("load " + groups.Count + " groups from SMS Gateway");

            clearByType(form.send.ReceiverItem.Type.SMSGATEWAY_GROUP);
            foreach (inc.contacts.Group g in groups)
            {
                List<inc.contacts.Contact> l = new List<inc.contacts.Contact>();
                // Copies each member into a new Contact, so the item holds the whole group under
                // the group name.
                foreach (inc.contacts.Contact con in g.contacts)
                {
                    l.Add(new inc.contacts.Contact(con.name, con.number));
                }
                lock (form.send.SelectableItem.items)
                    form.send.SelectableItem.items.Add(new form.send.SelectableItem(form.send.ReceiverItem.Type.SMSGATEWAY_GROUP, g.name, l));
            }
            updateContacts = true;
        }

        private void loadGatewayContacts(List<inc.contacts.Contact> contacts)
        {
            log.debug("load " + contacts.Count + " contacts from SMS Gateway");

            clearByType(form.send.ReceiverItem.Type.SMSGATEWAY_CONTACT);

            foreach (inc.contacts.Contact contact in contacts)
            {
                // Each gateway contact becomes its own single-contact item.
                lock (form.send.SelectableItem.items)
                    form.send.SelectableItem.items.Add(new form.send.SelectableItem(form.send.ReceiverItem.Type.SMSGATEWAY_CONTACT, contact.name, new List<inc.contacts.Contact>() { contact }));
            }

            updateContacts = true;
        }

        private void clearByType(form.send.ReceiverItem.Type type)
        {
            log.debug("Clear selectable Items by type: " + type);
            // Walks over a copy made by ToList, so removing from the live list does not break the
            // enumeration. The gateway's callbacks run on threads of their own, so every change of
            // the shared list takes its lock.
            lock (form.send.SelectableItem.items)
            {
                foreach (form.send.SelectableItem si in form.send.SelectableItem.items.ToList())
                {
                    if (si.type == type)
                    {
                        form.send.SelectableItem.items.Remove(si);
                    }
                }
            }
        }

        /// <summary>
        /// Adds an Outlook contact straight to the receiver panel, bypassing the combo box; the
        /// label is its mobile number.
        /// </summary>
        public void addReceiver(ContactItem contact)
        {
            form.send.ReceiverItem re = new form.send.ReceiverItem(form.send.ReceiverItem.Type.OUTLOOK);
            //set name to display
            re.display = contact.FullName;
            //create contact
            re.contacts.Add(new inc.contacts.Contact(contact.FullName, contact.MobileTelephoneNumber));
            //set label 
            re.label = re.contacts[0].number;

            this.receiver.add(re);
        }

        private void contact_add_button_Click(object sender, EventArgs e)
        {
            addContactFromComboBox();
        }

        private void contact_search_comboBox_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                // Marks the key as handled so Enter only adds the receiver and the combo box does
                // not act on the key as well.
                e.Handled = true;
                e.SuppressKeyPress = true;
                addContactFromComboBox();
            }
        }

        private void addContactFromComboBox()
        {
            if (contact_search_comboBox.Text.Length > 0)
            {
                form.send.ReceiverItem re;

                //check if item was selected
                if (contact_search_comboBox.SelectedIndex >= 0)
                {
                    // Relies on the combo box holding the same items in the same order as
                    // SelectableItem.items, which the timer tick ensures when it binds.
                    re = form.send.SelectableItem.items.ElementAt(contact_search_comboBox.SelectedIndex).createViewItem();
                }
                else // convert number
                {
                    long nr;
                    // Free text counts as a number only if its converted form parses as a long;
                    // names that match no entry end up in the else branch.
                    if (long.TryParse(inc.contacts.Contact.convertNumber(contact_search_comboBox.Text), out nr))
                    {
                        re = new form.send.ReceiverItem(form.send.ReceiverItem.Type.CACHE);
                        //set name to display
                        re.display = contact_search_comboBox.Text;
                        //create contact
                        re.contacts.Add(new inc.contacts.Contact(contact_search_comboBox.Text, contact_search_comboBox.Text));
                        //set label 
                        re.label = re.contacts[0].number;
                        //save numbers to cache
                        if (re.type == form.send.ReceiverItem.Type.CACHE)
                        {
                            // The receiver keeps the text as typed, but the cache stores the
                            // converted form. Contains therefore compares converted strings, so
                            // the same number typed twice is saved once.
                            if (!ZalvoBex.Settings.number_cache.Contains(inc.contacts.Contact.convertNumber(contact_search_comboBox.Text)))
                            {
                                ZalvoBex.Settings.number_cache.Add(inc.contacts.Contact.convertNumber(contact_search_comboBox.Text));
                                ZalvoBex.Settings.Save();

                                // Rebuilds the CACHE entries and raises the flag, so the new
                                // number appears in the drop-down on the next tick.
                                loadCache();
                            }
                        }
                    }
                    else
                    {//no valid 
                        // Puts the placeholder back and moves focus to the message box; no
                        // receiver is added.
                        contact_search_comboBox.Text = ZalvoBex.getLanguageText("Sendform_contact_search_comboBox");
                        Message_textBox.Select();
                        return;
                    }
                }

                this.receiver.add(re);
            }
        }

        private void contact_search_comboBox_Enter(object sender, EventArgs e)
        {
            // Clears the placeholder on focus so the user types into an empty box; Leave restores
            // it if nothing was typed.
            if (contact_search_comboBox.Text.Equals(ZalvoBex.getLanguageText("Sendform_contact_search_comboBox")))
            {
                contact_search_comboBox.Text = "";
            }
        }

        private void contact_search_comboBox_Leave(object sender, EventArgs e)
        {
            if (contact_search_comboBox.Text.Equals(""))
            {
                contact_search_comboBox.Text = ZalvoBex.getLanguageText("Sendform_contact_search_comboBox");
            }
        }

        /// <summary>
        /// Runs on the form's timer, so loader callbacks only set the flag and the rebinding
        /// happens here. The send button is enabled only while there is message text and at least
        /// one receiver.
        /// </summary>
        private void update_contacts_timer_Tick(object sender, EventArgs e)
        {
            //update contact combobox
            if (updateContacts)
            {
                // Cleared before rebinding, so a loader that sets it again causes one more rebind
                // on a later tick.
                updateContacts = false;

                contact_search_comboBox.DisplayMember = "display";
                contact_search_comboBox.ValueMember = "name";
                // Binds a copy of the list, so the drop-down changes only when the flag is raised
                // again.
                lock (form.send.SelectableItem.items)
                    contact_search_comboBox.DataSource = form.send.SelectableItem.items.ToArray();
                // Clears the selection, so a later free-text entry is not taken as a pick by
                // index.
                contact_search_comboBox.SelectedIndex = -1;
            }

            //enable send button
            send_button.Enabled = Message_textBox.Text.Length != 0 && receiver.getContacts().Count != 0;
        }

        /// <summary>
        /// These four handlers swap the plus icon for hover, leave, press and release, making the
        /// picture box act like a button.
        /// </summary>
        private void contact_add_button_MouseHover(object sender, EventArgs e)
        {
            this.contact_add_button.Image = global::ZalvoBex.Properties.Resources.plus_light_16x16;
        }

        private void contact_add_button_MouseLeave(object sender, EventArgs e)
        {
            this.contact_add_button.Image = global::ZalvoBex.Properties.Resources.plus_over_16x16;
        }

        private void contact_add_button_MouseDown(object sender, MouseEventArgs e)
        {
            this.contact_add_button.Image = global::ZalvoBex.Properties.Resources.plus_click_16x16;
        }

        private void contact_add_button_MouseUp(object sender, MouseEventArgs e)
        {
            this.contact_add_button.Image = global::ZalvoBex.Properties.Resources.plus_over_16x16;
        }

        private void Message_textBox_TextChanged(object sender, EventArgs e)
        {
            // The title template holds %m for the message count and %c for the characters in the
            // last part. For example, 170 characters gives 169/160+1 = 2 messages and 169%160+1 = 10
            // characters, and 160 characters give one full message.
            string title = ZalvoBex.getLanguageText("Sendform_message_groupBox");
            //write the message count and the characters of the last SMS paket to the group box title.
            message_groupBox.Text = title.Replace("%m", Convert.ToString((Message_textBox.Text.Length - 1) / 160 + 1)).Replace("%c", Convert.ToString((Message_textBox.Text.Length - 1) % 160 + 1));
        }

        private void send_button_ClickEvent(object sender, EventArgs e)
        {
            // Repeats the timer's enable rule, so an early click or key press sends nothing
            // without text and receivers.
            if (Message_textBox.Text.Length == 0)
            {
                return;
            }

            if (receiver.getContacts().Count == 0)
            {
                return;
            }

            send_button.Enabled = false;

            List<string> numbers_arr = new List<string>();

            // Always takes the first receiver and then removes it, so the loop ends once the panel
            // is empty.
            while (receiver.getContacts().Count > 0)
            {
                form.send.ReceiverItem re = receiver.getContacts()[0];

                foreach (inc.contacts.Contact con in re.contacts)
                {
                    // Shared numbers are sent once. If a group and a single contact both hold the
                    // same number, only the first one met queues a message.
                    if (!numbers_arr.Contains(con.number))
                    {
                        numbers_arr.Add(con.number);
                        inc.message.Message msg = new inc.message.Message(inc.message.Message.MessageStatus.READY, con, Message_textBox.Text);
                        // Uses the saved default mode, which updateSendMode keeps equal to the
                        // icon the user last picked.
                        msg.mode = (Message.MessageMode)ZalvoBex.Settings.default_mode;
                        msg.status = inc.message.Message.MessageStatus.READY;

                        ZalvoBex.Sender.create(msg);
                    }
                }

                receiver.remove(re);
            }

            send_button.Enabled = true;

            // The history window opens before this window closes, so the queued messages can be
            // followed there.
            ZalvoBex.Forms.openHistory();
            Close();
        }

        private void SendForm_KeyDown(object sender, KeyEventArgs e)
        {
            // Fires only for Control alone with Enter; Ctrl+Shift+Enter does not send.
            if (e.KeyCode == Keys.Return && ModifierKeys == Keys.Control)
            {
                e.SuppressKeyPress = true;
                send_button.PerformClick();
            }
        }

        private void smsPictureBox_Click(object sender, EventArgs e)
        {
            updateSendMode(Message.MessageMode.SMS);
        }

        private void telegramPictureBox_Click(object sender, EventArgs e)
        {
            updateSendMode(Message.MessageMode.TELEGRAM);
        }

        public void updateSendMode(Message.MessageMode mode)
        {
            // Without a Telegram licence from the gateway, the mode falls back to SMS, and a
            // notice box tells the user.
            if (mode == Message.MessageMode.TELEGRAM && !ZalvoBex.SMSGateway.hasLicense("telegram"))
            {
                mode = Message.MessageMode.SMS;
                System.Windows.Forms.MessageBox.Show("Telegram Lizenz ist nicht vorhanden.");
            }

            if (mode == Message.MessageMode.SMS)
            {
                this.smsPictureBox.Image = global::ZalvoBex.Properties.Resources.sms;
                this.telegramPictureBox.Image = global::ZalvoBex.Properties.Resources.telegram_inactive;
            }
            else
            {
                this.smsPictureBox.Image = global::ZalvoBex.Properties.Resources.sms_inactive;
                this.telegramPictureBox.Image = global::ZalvoBex.Properties.Resources.telegram;
            }

            // Every mode change, including the fallback, is saved as the default for the next
            // window and for sending.
            ZalvoBex.Settings.default_mode = (int)mode;
            ZalvoBex.Settings.Save();
        }

        private void SendForm_Resize(object sender, EventArgs e)
        {
            //resize element sizes
            message_groupBox.Size = new System.Drawing.Size(this.Width - message_groupBox.Location.X - 24, this.Height - message_groupBox.Location.Y - 77);
            Message_textBox.Size = new System.Drawing.Size(message_groupBox.Size.Width - 12, message_groupBox.Size.Height - 20);

            contacts_groupBox.Size = new System.Drawing.Size(contacts_groupBox.Size.Width, this.Height - contacts_groupBox.Location.Y - 77);
            contact_panel.Size = new System.Drawing.Size(contact_panel.Size.Width, contacts_groupBox.Size.Height - 52);

            // The size and maximized state are saved on every resize event, so the last size is
            // restored by loadFormSize.
            ZalvoBex.Settings.sendform_maximized = this.WindowState == FormWindowState.Maximized;
            ZalvoBex.Settings.sendform_height = this.Height;
            ZalvoBex.Settings.sendform_width = this.Width;
            ZalvoBex.Settings.Save();
        }

        private void loadFormSize()
        {
            // Setting Size here fires the Resize handler, which lays out the boxes and saves the
            // same values straight back.
            this.Size = new System.Drawing.Size(ZalvoBex.Settings.sendform_width, ZalvoBex.Settings.sendform_height);

            if (ZalvoBex.Settings.sendform_maximized)
            {
                this.WindowState = FormWindowState.Maximized;
            }
        }
    }
}
