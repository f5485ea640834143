/*
 * Draws the list of message recipients into a scrolling panel and keeps the surrounding group box
 * title showing how many distinct numbers will receive the message. Items are held in items2send.
 * Adding an item, removing one, removing a group member and selecting an item all end in update,
 * which discards every row and rebuilds the rows from the list. Selection is the static
 * ReceiverItem.selectItem, so clicking a row marks it globally, and a selected group row grows to
 * list its members, each with its own remove icon.
 */
using ZalvoBex.inc.contacts;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace ZalvoBex.form.send
{
    class ReceiverControl
    {
        private Control.ControlCollection controls;
        private Panel panel;
        private GroupBox contacts_groupBox;

        /// <summary>
        /// Order here is display order; add does not check for duplicates, so an item added twice
        /// gets two rows.
        /// </summary>
        private List<ReceiverItem> items2send = new List<ReceiverItem>();

        public ReceiverControl(Panel panel, GroupBox contacts_groupBox)
        {
            this.contacts_groupBox = contacts_groupBox;
            this.controls = panel.Controls;
            this.panel = panel;
            this.panel.VerticalScroll.Enabled = true;
            this.panel.VerticalScroll.Visible = true;
            // The panel starts empty; rows appear only after the first add or update.
            this.controls.Clear();

        }

        public void add(ReceiverItem vi)
        {
            this.items2send.Add(vi);
            this.update();
        }

        public void remove(ReceiverItem vi)
        {
            this.items2send.Remove(vi);
            this.update();
        }

        public List<ReceiverItem>  getContacts()
        {
            return this.items2send;
        }

        public void update()
        {
            // Disposed, not only removed, so the old rows give back their window handles.
            for (int i = this.controls.Count - 1; i >= 0; i--)
                this.controls[i].Dispose();
            this.controls.Clear();

            foreach (ReceiverItem vi in items2send)
            {

                // Each row goes under the rows already added in this pass: y is the sum of their
                // heights plus a 2 pixel gap each, so with two 32 pixel rows above, the next row
                // starts at 68.
                int y = 0;
                foreach (Control c in controls)
                {
                    y += (c.Size.Height + 2);
                }

                Panel p = new Panel();
                // Selected rows get the slightly darker background.
                p.BackColor = ColorTranslator.FromHtml(vi.isSelected() ? "#eeeeee": "#f5f5f5");
                p.Size = new Size(155, 32);
                p.Location = new Point(0, y);

                // The labels and the avatar register the same handler because clicks on child
                // controls do not reach this panel.
                p.MouseClick += (object s, MouseEventArgs e) => {
                    this.toggle(vi);
                };


                p.Controls.Add(createInfoLabel(vi));
                p.Controls.Add(createNameLabel(vi));
                p.Controls.Add(createAvatar(vi));
             
                p.Controls.Add(createRemoveButton(vi));
                // Only a selected group expands; every other row stays a single 32 pixel line.
                if (vi.isSelected() && vi.type == ReceiverItem.Type.SMSGATEWAY_GROUP)
                {
                    // One 32 pixel line for the group header plus one per member, so a group of 3
                    // becomes 128 pixels high.
                    p.Size = new Size(155, (vi.contacts.Count +1) * 32);
                    for(int i = 0; i < vi.contacts.Count; i++)
                    {
                        Contact c = vi.contacts[i];
                        // An offset of 9 with the 14 pixel icon size centers the member's remove
                        // icon inside that member's 32 pixel avatar square.
                        p.Controls.Add(createRemoveButton(vi,c, new Point(9, 32 * (i+1) + 9)));
                        // The last member gets list_group_last instead of list_group as its image.
                        p.Controls.Add(createAvatar(c, new Point(0, (i + 1) * 32), (i+1) == vi.contacts.Count ?  global::ZalvoBex.Properties.Resources.list_group_last: global::ZalvoBex.Properties.Resources.list_group));
                        p.Controls.Add(createNameLabel(c, new Point(36, (i + 1) * 32)));
                        p.Controls.Add(createInfoLabel(c, new Point(36, ((i + 1) * 32) + 16)));
                    }
                }
                
                this.controls.Add(p);
            }

            this.panel.VerticalScroll.Enabled = true;
            this.panel.VerticalScroll.Visible = true;
            this.panel.Update();

            // The title is rebuilt on every update from the distinct number count.
            this.contacts_groupBox.Text = "Empfänger (" + countContacts2Send() + ")";
        }

        private PictureBox createRemoveButton(ReceiverItem vi)
        {
            PictureBox delIcon = new PictureBox();
            delIcon.Image = global::ZalvoBex.Properties.Resources.remove_14x14_inactive;
            delIcon.Size = new Size(14, 14);
            // Top right corner of the 155 pixel wide row: 139 plus the 14 pixel icon leaves 2
            // pixels of margin.
            delIcon.Location = new Point(139, 2);

            delIcon.MouseHover += (object s, EventArgs e) => {
                delIcon.Image = global::ZalvoBex.Properties.Resources.remove_14x14_active;      
            };
            delIcon.MouseLeave += (object s, EventArgs e) => {
                delIcon.Image = global::ZalvoBex.Properties.Resources.remove_14x14_inactive; 
            };

            delIcon.MouseClick += (object s, MouseEventArgs e) =>
            {
                this.remove(vi);
            };

            return delIcon;
        }

        private PictureBox createRemoveButton(ReceiverItem vi, Contact contact, Point point)
        {
            PictureBox delIcon = new PictureBox();
            delIcon.Image = global::ZalvoBex.Properties.Resources.remove_14x14_inactive;
            delIcon.Size = new Size(14, 14);
            delIcon.Location = point;

            delIcon.MouseHover += (object s, EventArgs e) => {
                delIcon.Image = global::ZalvoBex.Properties.Resources.remove_14x14_active;
            };
            delIcon.MouseLeave += (object s, EventArgs e) => {
                delIcon.Image = global::ZalvoBex.Properties.Resources.remove_14x14_inactive;
            };

            delIcon.MouseClick += (object s, MouseEventArgs e) =>
            {             
                // Removes the contact only from this item's own list, then redraws so the row
                // height and the title count follow.
                vi.removeContact(contact);
                this.update();
            };

            return delIcon;
        }

        private Label createNameLabel(Contact contact, Point point)
        {
            Label l = new Label();
            l.Text = contact.name;
            l.AutoSize = false;
            l.Size = new Size(100, 12);
            
            l.Location = point;

            return l;
        }

        private Label createNameLabel(ReceiverItem vi)
        {
            Label l = new Label();
            l.Text = vi.display;
            l.AutoSize = false;
            l.Size = new Size(100, 12);
            l.Location = new Point(32, 2);

            l.MouseClick += (object s, MouseEventArgs e) => {
                this.toggle(vi);
            };

            return l;
        }

        private Label createInfoLabel(Contact contact, Point point)
        {
            Label l = new Label();
            l.Text = contact.number;
            l.Size = new System.Drawing.Size(100, 10);
            l.AutoSize = false;
            // The number and label lines use a 7 point gray font under the 12 pixel high name
            // line.
            l.Font = new Font(l.Font.FontFamily, 7);
            l.ForeColor = System.Drawing.Color.Gray;
            l.Location = point;
            return l;
        }

        private Label createInfoLabel(ReceiverItem vi)
        {
            Label l = new Label();
            l.Text = vi.label;
            l.Size = new System.Drawing.Size(100, 10);
            l.AutoSize = false;
            l.Font = new Font(l.Font.FontFamily, 7);
            l.ForeColor = System.Drawing.Color.Gray;
            l.Location = new Point(32, 18);

            l.MouseClick += (object s, MouseEventArgs e) => {
                this.toggle(vi);
            };


            return l;
        }

        private PictureBox createAvatar(Contact contact, Point point, Image image)
        {
            PictureBox pb = new PictureBox();
            pb.Image = image;
            pb.Size = new Size(32, 32);
            pb.Location = point;
            return pb;
        }

        private PictureBox createAvatar(ReceiverItem vi)
        {
            PictureBox pb = new PictureBox();

            if (vi.type == ReceiverItem.Type.SMSGATEWAY_CONTACT)
                pb.Image = global::ZalvoBex.Properties.Resources.galvibex_contact_30x30;
            else if (vi.type == ReceiverItem.Type.OUTLOOK)
                pb.Image = global::ZalvoBex.Properties.Resources.outlook_contact_30x30;
            else if (vi.type == ReceiverItem.Type.SMSGATEWAY_GROUP)
                pb.Image = global::ZalvoBex.Properties.Resources.galvibex_group_30x30;
            else
                pb.Image = global::ZalvoBex.Properties.Resources.contact_history_30x30;

            // The 30 pixel icon at (1,1) leaves a one pixel border inside the 32 pixel row square.
            pb.Size = new Size(30, 30);
            pb.Location = new Point(1, 1);

            pb.MouseClick += (object s, MouseEventArgs e) => {
                this.toggle(vi);
            };

            return pb;
        }


        /// <summary>
        /// Clicking never deselects: an item that is already selected is left alone and no redraw
        /// happens.
        /// </summary>
        private void toggle(ReceiverItem vi)
        {
            if (!vi.isSelected())
            {
                vi.select();
                this.update();
            }
        }

        /// <summary>
        /// Counts distinct numbers over all items, so a contact in two groups counts once; groups
        /// holding numbers A,B and B,C give 3.
        /// </summary>
        private int countContacts2Send()
        {
            List<string> count = new List<string>();
            foreach (ReceiverItem vi in this.items2send)
            {
                foreach (Contact c in vi.contacts)
                {
                    if (!count.Contains(c.number))
                        count.Add(c.number);
                }
            }



            return count.Count;
        }
    }
}
