/*
 * Opens the add-in's windows while keeping at most one of each kind. Each open method creates and
 * shows a new form when none exists or the last one was closed, and otherwise brings the existing
 * one forward.
 */
using System.Windows.Forms;
using ZalvoBex.inc.gateway;
using ZalvoBex.inc.language;

namespace ZalvoBex.form
{
    class Forms
    {
        private SettingsForm settings;
        private InfoForm info;
        private SendForm send;
        /// <summary>
        /// Static, unlike the other form fields, so the log and history windows stay single across
        /// all Forms instances.
        /// </summary>
        private static LogForm log;
        private static HistoryForm history;

        public void openSettings()
        {           
            // A disposed or never-created window is rebuilt and shown; an open one is only brought
            // to the front.
            if (settings == null || settings.IsDisposed)
            {
                settings = new SettingsForm();
                settings.Show();
            }
            else
            {
                settings.BringToFront();
            }
        }

        public void openInfo()
        {
            if(this.info == null || this.info.IsDisposed)
            {
                this.info = new InfoForm();
                this.info.Show();
            } else
            {
                this.info.BringToFront();
            }
            
        }

        /// <summary>
        /// Returns the send window only when the gateway reports an OK connection. Otherwise it
        /// offers to open settings and returns null, so callers must check the result.
        /// </summary>
        public SendForm openSend()
        {
            if (ZalvoBex.SMSGateway.getConnectionStatus() == SMSGatewayAPI.ConnectionStatus.OK)
            {
                if (this.send == null || this.send.IsDisposed)
                {
                    this.send = new SendForm();
                    this.send.Show();
                }
                else
                {
                    this.send.BringToFront();
                }
                return this.send;

            } else
            {
                DialogResult dr = MessageBox.Show(ZalvoBex.getLanguageText("Sendform_messagebox_noconnection"), "SMS Gateway", MessageBoxButtons.OKCancel);
                if(dr == DialogResult.OK)      
                {
                    this.openSettings();
                }
            }

            return null;
        }

        public void openHistory()
        {
            if (Forms.history == null || Forms.history.IsDisposed)
            {
                Forms.history = new HistoryForm();
                Forms.history.Show();
            }
            else
            {
                Forms.history.BringToFront();
            }
        }

        public void openLog()
        {
            if (Forms.log == null || Forms.log.IsDisposed)
            {
                Forms.log = new LogForm();
                Forms.log.Show();
            }
            else
            {
                Forms.log.BringToFront();
            }
        }

    }
}
