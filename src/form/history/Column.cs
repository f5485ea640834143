/*
 * Shows history messages as a vertical stack of HistoryItem controls, newest first. add, set and
 * remove change the children and then call sortItems, which orders the items and lays them out.
 * The resize handler keeps every item as wide as the column.
 */
using ZalvoBex.inc.message;
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Message = ZalvoBex.inc.message.Message;

namespace ZalvoBex.form.history
{
    public partial class Column : UserControl
    {

        public Column()
        {
            InitializeComponent();

        }

        public void add(Message message)
        {
            // Duplicates are detected by Message.Equals, so adding the same message twice keeps
            // one row.
            if (!this.contains(message))
            {
                HistoryItem hi = new HistoryItem(message);
                hi.Width = this.Width;
                this.Controls.Add(hi);
                this.sortItems();
            }
        }

        public bool contains(Message message)
        {
            for (int i = 0; i < this.Controls.Count; i++)
            {
                Control c = this.Controls[i];
                if (c.GetType() == typeof(HistoryItem))
                {
                    if (((HistoryItem)c).Message.Equals(message))
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        public void set(List<Message> messages)
        {
            // set replaces all rows and does not check the given list for duplicates. The old rows
            // are disposed, as remove does.
            for (int i = this.Controls.Count - 1; i >= 0; i--)
                this.Controls[i].Dispose();
            this.Controls.Clear();

            foreach (Message message in messages)
            {
                HistoryItem hi = new HistoryItem(message);
                hi.Width = this.Width;
                this.Controls.Add(hi);

            }
            this.sortItems();
        } 

        public void remove(Message message)
        {
            for (int i = 0; i < this.Controls.Count; i++)
            {
                Control c = this.Controls[i];
                if(c.GetType() == typeof(HistoryItem))
                {
                    if (((HistoryItem)c).Message.Equals(message))
                    {
                        // Only the first matching row is removed and disposed before the loop
                        // returns.
                        this.Controls.RemoveAt(i);
                        c.Dispose();
                        this.sortItems();
                        return;
                    }
                }
            }
        }

        private void sortItems()
        {
            List<HistoryItem> items = new List<HistoryItem>();
            foreach(Control control in this.Controls)
            {
                // Every child must be a HistoryItem; any other control added to the column would
                // make this cast throw.
                items.Add((HistoryItem)control);
            }

            // The second id is compared with the first, so ids sort descending: 3, 7, 5 become
            // 7, 5, 3.
            items.Sort((HistoryItem x, HistoryItem y) => y.Message.id.CompareTo(x.Message.id));

            int h = 0;

           foreach (HistoryItem c in items)
            {
               
                c.Location = new System.Drawing.Point(0, h);
                // Rows are stacked with a 1 pixel gap and the column height is their total, so
                // three 40 pixel rows sit at 0, 41 and 82 and the column becomes 123 high.
                h += (c.Height + 1);
            }
            this.Height = h ;
        }

        private void onColumnResizeEvent(object sender, EventArgs e)
        {
            for (int i = 0; i < this.Controls.Count; i++)
            {
                Control c = this.Controls[i];
                if (c.GetType() == typeof(HistoryItem))
                {
                    c.Width = this.Width;
                }
            }
        }
    }
}
