/*
 * One row of a history column: the message's contact name, number and date on the first line and
 * its text on the second.
 */
using System.Windows.Forms;
using Message = ZalvoBex.inc.message.Message;

namespace ZalvoBex.form.history
{
    public partial class HistoryItem : UserControl
    {
        public Message Message { get; }

        public HistoryItem(Message message)
        {
            InitializeComponent();

            this.Message = message;
            this.contactLabel.Text = message.Contact.name + " (" + message.Contact.number + ")";
            this.dateLabel.Text = message.Date.ToString("g");
            this.messageLabel.Text = message.message;
        }
    }
}
