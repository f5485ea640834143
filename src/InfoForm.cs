/*
 * Shows a fixed-size info window that reports the gateway connection, the stored user and its
 * login state, three licensed features, message counts per status and version numbers. The
 * constructor builds the controls and puts localized captions on them. The Load handler then fills
 * each status label by replacing its "n/a" placeholder with a value read from the add-in's shared
 * gateway, settings and message handler. A value that is not known leaves "n/a" in place. The
 * buttons open a web address, open the log window or close the form.
 */
using System;

namespace ZalvoBex
{
    public class InfoForm : System.Windows.Forms.Form
    {
        private System.ComponentModel.IContainer components = null;

        public InfoForm()
        {
            // This must run first, because it creates every control the lines below write to and
            // subscribes the Load and Click handlers; without it each assignment would hit a null
            // field.
            InitializeComponent();

            user_box.Text           =   ZalvoBex.getLanguageText("Infoform_user_box");
            license_Box.Text        =   ZalvoBex.getLanguageText("Infoform_license_Box");
            message_box.Text        =   ZalvoBex.getLanguageText("Infoform_message_box");
            version_box.Text        =   ZalvoBex.getLanguageText("Infoform_version_box");
            connection_box.Text     =   ZalvoBex.getLanguageText("Infoform_connection_box");
            LogButton.Text          =   ZalvoBex.getLanguageText("global_log");
            helpButton.Text         =   ZalvoBex.getLanguageText("global_help");
            closeButton.Text        =   ZalvoBex.getLanguageText("global_close");
            // The four message labels take their whole text from the language file here.
            // setMessageContent can only insert a count if that localized text still contains
            // "n/a". The other status labels keep their designer text, such as "Host: n/a".
            message_sent.Text       =   ZalvoBex.getLanguageText("Infoform_message_sent");
            message_failed.Text     =   ZalvoBex.getLanguageText("Infoform_message_failed");
            message_waiting.Text    =   ZalvoBex.getLanguageText("Infoform_message_waiting");
            message_delivery.Text   =   ZalvoBex.getLanguageText("Infoform_message_delivery");
        }

        /// <summary>
        /// Load fires after the constructor, so every label already holds its final caption when
        /// the set methods run. Each method uses Replace, which changes every occurrence, so a
        /// caption holding "n/a" twice would show the value twice.
        /// </summary>
        void onInfoFormLoadEvent(object sender, EventArgs e)
        {
            setConnectionContent();
            setUserContent();
            setLicenseContent();
            setMessageContent();
            setVersionContent();
        }

        private void onHelpButtonClickEvent(object sender, EventArgs e)
        {
            // Process.Start with a web address hands it to the shell, which opens it with the
            // default handler. The logo's click handler below opens the same address.
            System.Diagnostics.Process.Start("https://sms-gateway.example");
        }

        private void onLogButtonClickEvent(object sender, EventArgs e)
        {
            ZalvoBex.Forms.openLog();
        }

        private void onCloseButtonClickEvent(object sender, EventArgs e)
        {
            Close();
        }

        private void onGalvibexLogoClickEvent(object sender, EventArgs e)
        {
            System.Diagnostics.Process.Start("https://sms-gateway.example");
        }

        /// <summary>
        /// Check connection status and set status
        /// </summary>
        private void setConnectionContent() {

            // Add host
            if(ZalvoBex.Settings.gw_ip.Length > 0) connection_host.Text = connection_host.Text.Replace("n/a", ZalvoBex.Settings.gw_ip);

            // An empty gateway address leaves "Host: n/a". Only these four statuses map to a word,
            // and any other value leaves "Status: n/a". For example, TIMEOUT turns "Status: n/a"
            // into "Status: Timeout".
            switch (ZalvoBex.SMSGateway.getConnectionStatus()) {

                case inc.gateway.SMSGatewayAPI.ConnectionStatus.OK:
                    connection_status.Text = connection_status.Text.Replace("n/a", "Connected");
                    break;

                case inc.gateway.SMSGatewayAPI.ConnectionStatus.TIMEOUT:
                    connection_status.Text = connection_status.Text.Replace("n/a", "Timeout");
                    break;

                case inc.gateway.SMSGatewayAPI.ConnectionStatus.NOAPI:
                    connection_status.Text = connection_status.Text.Replace("n/a", "Unsuitable");
                    break;

                case inc.gateway.SMSGatewayAPI.ConnectionStatus.NO_CONNECTION:
                    connection_status.Text = connection_status.Text.Replace("n/a", "Disconnected");
                    break;
            }
        }

        private void setUserContent() {

            // Add name
            if (ZalvoBex.Settings.gw_user.Length > 0) user_name.Text = user_name.Text.Replace("n/a", ZalvoBex.Settings.gw_user);

            // Own status
            switch (ZalvoBex.SMSGateway.getLoginStatus()) {

                // Only these three login states are mapped, and any other value keeps "Status:
                // n/a". The name above is inserted only when the settings hold a non-empty user.
                case inc.gateway.SMSGatewayAPI.LoginStatus.SUCCESFUL:
                    user_status.Text = user_status.Text.Replace("n/a", "Logged in");
                    break;

                case inc.gateway.SMSGatewayAPI.LoginStatus.FORBIDDEN:
                    user_status.Text = user_status.Text.Replace("n/a", "Forbidden");
                    break;

                case inc.gateway.SMSGatewayAPI.LoginStatus.INCORRECT:
                    user_status.Text = user_status.Text.Replace("n/a", "Incorrect");
                    break;
            }
        }

        private void setLicenseContent()
        {
            // Each feature shows a check mark when hasLicense returns true for its key and a cross
            // otherwise, for example "Outlook: ✔".
            license_outook.Text = license_outook.Text.Replace("n/a", ZalvoBex.SMSGateway.hasLicense("outlook") ? "✔" : "✖");
            license_telegram.Text = license_telegram.Text.Replace("n/a", ZalvoBex.SMSGateway.hasLicense("telegram") ? "✔" : "✖");
            license_email2sms.Text = license_email2sms.Text.Replace("n/a", ZalvoBex.SMSGateway.hasLicense("email2sms") ? "✔" : "✖");
        }

        private void setMessageContent()
        {
            // Each count is the Count of the collection Sender.get returns for one status. For
            // example, three READY messages turn a caption "Waiting: n/a" into "Waiting: 3".
            message_waiting.Text    =   message_waiting.Text.Replace("n/a",     ZalvoBex.Sender.get(inc.message.Message.MessageStatus.READY).Count.ToString());
            message_delivery.Text   =   message_delivery.Text.Replace("n/a",    ZalvoBex.Sender.get(inc.message.Message.MessageStatus.DELIVERY).Count.ToString());
            message_sent.Text       =   message_sent.Text.Replace("n/a",        ZalvoBex.Sender.get(inc.message.Message.MessageStatus.SENT).Count.ToString());
            message_failed.Text     =   message_failed.Text.Replace("n/a",      ZalvoBex.Sender.get(inc.message.Message.MessageStatus.FAIL).Count.ToString());
        }

        private void setVersionContent() {

            // Local version, plugin
            if(System.Deployment.Application.ApplicationDeployment.IsNetworkDeployed) {
                version_plugin.Text     =   version_plugin.Text.Replace("n/a",  System.Deployment.Application.ApplicationDeployment.CurrentDeployment.CurrentVersion.ToString(4));
            }
            // Gateway version only when connected
            if (ZalvoBex.SMSGateway.getConnectionStatus() == inc.gateway.SMSGatewayAPI.ConnectionStatus.OK)
                version_gateway.Text    =   version_gateway.Text.Replace("n/a",
                                                                         ZalvoBex.SMSGateway.getVersion().ToString());

            // This line is always filled from the host Outlook application's Version string,
            // reached through Globals.
            version_outlook.Text = version_outlook.Text.Replace("n/a", Globals.ZalvoBex.Application.Version);
        }

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // The managed container is released only on an explicit Dispose, not from a finalizer;
            // the base call then disposes the form and its child controls.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(InfoForm));
            this.zalvoBexLogo = new System.Windows.Forms.PictureBox();
            this.connection_box = new System.Windows.Forms.GroupBox();
            this.connection_status = new System.Windows.Forms.Label();
            this.connection_host = new System.Windows.Forms.Label();
            this.license_telegram = new System.Windows.Forms.Label();
            this.license_outook = new System.Windows.Forms.Label();
            this.version_gateway = new System.Windows.Forms.Label();
            this.version_box = new System.Windows.Forms.GroupBox();
            this.version_outlook = new System.Windows.Forms.Label();
            this.version_plugin = new System.Windows.Forms.Label();
            this.helpButton = new System.Windows.Forms.Button();
            this.LogButton = new System.Windows.Forms.Button();
            this.closeButton = new System.Windows.Forms.Button();
            this.license_Box = new System.Windows.Forms.GroupBox();
            this.license_email2sms = new System.Windows.Forms.Label();
            this.user_box = new System.Windows.Forms.GroupBox();
            this.user_status = new System.Windows.Forms.Label();
            this.user_name = new System.Windows.Forms.Label();
            this.message_box = new System.Windows.Forms.GroupBox();
            this.message_failed = new System.Windows.Forms.Label();
            this.message_sent = new System.Windows.Forms.Label();
            this.message_delivery = new System.Windows.Forms.Label();
            this.message_waiting = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.zalvoBexLogo)).BeginInit();
            this.connection_box.SuspendLayout();
            this.version_box.SuspendLayout();
            this.license_Box.SuspendLayout();
            this.user_box.SuspendLayout();
            this.message_box.SuspendLayout();
            this.SuspendLayout();
            // 
            // zalvoBexLogo
            // 
            this.zalvoBexLogo.Cursor = System.Windows.Forms.Cursors.Hand;
            this.zalvoBexLogo.Image = global::ZalvoBex.Properties.Resources.logo_zalvobex_black;
            resources.ApplyResources(this.zalvoBexLogo, "zalvoBexLogo");
            this.zalvoBexLogo.Name = "zalvoBexLogo";
            this.zalvoBexLogo.TabStop = false;
            this.zalvoBexLogo.Click += new System.EventHandler(this.onGalvibexLogoClickEvent);
            // 
            // connection_box
            // 
            this.connection_box.AutoSize = true;
            this.connection_box.Controls.Add(this.connection_status);
            this.connection_box.Controls.Add(this.connection_host);
            this.connection_box.Location = new System.Drawing.Point(15, 65);
            this.connection_box.Name = "connection_box";
            this.connection_box.Size = new System.Drawing.Size(170, 64);
            this.connection_box.TabIndex = 9;
            this.connection_box.TabStop = false;
            this.connection_box.Text = "-Connection";
            // 
            // connection_status
            // 
            this.connection_status.AutoSize = true;
            this.connection_status.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.connection_status.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.connection_status.Location = new System.Drawing.Point(10, 35);
            this.connection_status.Name = "connection_status";
            this.connection_status.Size = new System.Drawing.Size(60, 13);
            this.connection_status.TabIndex = 1;
            this.connection_status.Text = "Status: n/a";
            // 
            // connection_host
            // 
            this.connection_host.AutoSize = true;
            this.connection_host.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.connection_host.Location = new System.Drawing.Point(10, 20);
            this.connection_host.Name = "connection_host";
            this.connection_host.Size = new System.Drawing.Size(52, 13);
            this.connection_host.TabIndex = 0;
            this.connection_host.Text = "Host: n/a";
            // 
            // license_telegram
            // 
            this.license_telegram.AutoSize = true;
            this.license_telegram.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.license_telegram.Location = new System.Drawing.Point(10, 35);
            this.license_telegram.Name = "license_telegram";
            this.license_telegram.Size = new System.Drawing.Size(74, 13);
            this.license_telegram.TabIndex = 3;
            this.license_telegram.Text = "Telegram: n/a";
            // 
            // license_outook
            // 
            this.license_outook.AutoSize = true;
            this.license_outook.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.license_outook.Location = new System.Drawing.Point(10, 22);
            this.license_outook.Name = "license_outook";
            this.license_outook.Size = new System.Drawing.Size(67, 13);
            this.license_outook.TabIndex = 2;
            this.license_outook.Text = "Outlook: n/a";
            // 
            // version_gateway
            // 
            this.version_gateway.AutoSize = true;
            this.version_gateway.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.version_gateway.Location = new System.Drawing.Point(10, 50);
            this.version_gateway.Name = "version_gateway";
            this.version_gateway.Size = new System.Drawing.Size(72, 13);
            this.version_gateway.TabIndex = 1;
            this.version_gateway.Text = "Gateway: n/a";
            // 
            // version_box
            // 
            this.version_box.AutoSize = true;
            this.version_box.Controls.Add(this.version_outlook);
            this.version_box.Controls.Add(this.version_gateway);
            this.version_box.Controls.Add(this.version_plugin);
            this.version_box.Location = new System.Drawing.Point(196, 165);
            this.version_box.Name = "version_box";
            this.version_box.Size = new System.Drawing.Size(170, 79);
            this.version_box.TabIndex = 10;
            this.version_box.TabStop = false;
            this.version_box.Text = "-Version";
            // 
            // version_outlook
            // 
            this.version_outlook.AutoSize = true;
            this.version_outlook.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.version_outlook.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.version_outlook.Location = new System.Drawing.Point(10, 20);
            this.version_outlook.Name = "version_outlook";
            this.version_outlook.Size = new System.Drawing.Size(67, 13);
            this.version_outlook.TabIndex = 2;
            this.version_outlook.Text = "Outlook: n/a";
            // 
            // version_plugin
            // 
            this.version_plugin.AutoSize = true;
            this.version_plugin.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.version_plugin.Location = new System.Drawing.Point(10, 35);
            this.version_plugin.Name = "version_plugin";
            this.version_plugin.Size = new System.Drawing.Size(59, 13);
            this.version_plugin.TabIndex = 1;
            this.version_plugin.Text = "Plugin: n/a";
            // 
            // helpButton
            // 
            this.helpButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.helpButton.AutoSize = true;
            this.helpButton.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.helpButton.Location = new System.Drawing.Point(15, 292);
            this.helpButton.Name = "helpButton";
            this.helpButton.Size = new System.Drawing.Size(60, 23);
            this.helpButton.TabIndex = 11;
            this.helpButton.Text = "-Help";
            this.helpButton.UseVisualStyleBackColor = false;
            this.helpButton.Click += new System.EventHandler(this.onHelpButtonClickEvent);
            // 
            // LogButton
            // 
            this.LogButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.LogButton.AutoSize = true;
            this.LogButton.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.LogButton.Location = new System.Drawing.Point(81, 292);
            this.LogButton.Name = "LogButton";
            this.LogButton.Size = new System.Drawing.Size(60, 23);
            this.LogButton.TabIndex = 12;
            this.LogButton.Text = "-Log";
            this.LogButton.UseVisualStyleBackColor = false;
            this.LogButton.Click += new System.EventHandler(this.onLogButtonClickEvent);
            // 
            // closeButton
            // 
            this.closeButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.closeButton.AutoSize = true;
            this.closeButton.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.closeButton.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.closeButton.ImageKey = "(Keine)";
            this.closeButton.Location = new System.Drawing.Point(305, 294);
            this.closeButton.Name = "closeButton";
            this.closeButton.Size = new System.Drawing.Size(64, 23);
            this.closeButton.TabIndex = 13;
            this.closeButton.Text = "-Close";
            this.closeButton.UseVisualStyleBackColor = false;
            this.closeButton.Click += new System.EventHandler(this.onCloseButtonClickEvent);
            // 
            // license_Box
            // 
            this.license_Box.AutoSize = true;
            this.license_Box.Controls.Add(this.license_email2sms);
            this.license_Box.Controls.Add(this.license_telegram);
            this.license_Box.Controls.Add(this.license_outook);
            this.license_Box.Location = new System.Drawing.Point(15, 204);
            this.license_Box.Name = "license_Box";
            this.license_Box.Size = new System.Drawing.Size(170, 77);
            this.license_Box.TabIndex = 14;
            this.license_Box.TabStop = false;
            this.license_Box.Text = "-License";
            // 
            // license_email2sms
            // 
            this.license_email2sms.AutoSize = true;
            this.license_email2sms.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.license_email2sms.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.license_email2sms.Location = new System.Drawing.Point(10, 48);
            this.license_email2sms.Name = "license_email2sms";
            this.license_email2sms.Size = new System.Drawing.Size(99, 13);
            this.license_email2sms.TabIndex = 4;
            this.license_email2sms.Text = "E-Mail zu SMS: n/a";
            // 
            // user_box
            // 
            this.user_box.AutoSize = true;
            this.user_box.Controls.Add(this.user_status);
            this.user_box.Controls.Add(this.user_name);
            this.user_box.Location = new System.Drawing.Point(15, 134);
            this.user_box.Name = "user_box";
            this.user_box.Size = new System.Drawing.Size(170, 64);
            this.user_box.TabIndex = 15;
            this.user_box.TabStop = false;
            this.user_box.Text = "-User";
            // 
            // user_status
            // 
            this.user_status.AutoSize = true;
            this.user_status.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.user_status.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.user_status.Location = new System.Drawing.Point(10, 35);
            this.user_status.Name = "user_status";
            this.user_status.Size = new System.Drawing.Size(60, 13);
            this.user_status.TabIndex = 4;
            this.user_status.Text = "Status: n/a";
            // 
            // user_name
            // 
            this.user_name.AutoSize = true;
            this.user_name.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.user_name.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.user_name.Location = new System.Drawing.Point(10, 20);
            this.user_name.Name = "user_name";
            this.user_name.Size = new System.Drawing.Size(58, 13);
            this.user_name.TabIndex = 1;
            this.user_name.Text = "Name: n/a";
            // 
            // message_box
            // 
            this.message_box.AutoSize = true;
            this.message_box.Controls.Add(this.message_failed);
            this.message_box.Controls.Add(this.message_sent);
            this.message_box.Controls.Add(this.message_delivery);
            this.message_box.Controls.Add(this.message_waiting);
            this.message_box.Location = new System.Drawing.Point(196, 65);
            this.message_box.Name = "message_box";
            this.message_box.Size = new System.Drawing.Size(170, 94);
            this.message_box.TabIndex = 16;
            this.message_box.TabStop = false;
            this.message_box.Text = "-Message";
            // 
            // message_failed
            // 
            this.message_failed.AutoSize = true;
            this.message_failed.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.message_failed.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.message_failed.Location = new System.Drawing.Point(10, 65);
            this.message_failed.Name = "message_failed";
            this.message_failed.Size = new System.Drawing.Size(58, 13);
            this.message_failed.TabIndex = 4;
            this.message_failed.Text = "Failed: n/a";
            // 
            // message_sent
            // 
            this.message_sent.AutoSize = true;
            this.message_sent.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.message_sent.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.message_sent.Location = new System.Drawing.Point(10, 50);
            this.message_sent.Name = "message_sent";
            this.message_sent.Size = new System.Drawing.Size(52, 13);
            this.message_sent.TabIndex = 3;
            this.message_sent.Text = "Sent: n/a";
            // 
            // message_delivery
            // 
            this.message_delivery.AutoSize = true;
            this.message_delivery.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.message_delivery.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.message_delivery.Location = new System.Drawing.Point(10, 35);
            this.message_delivery.Name = "message_delivery";
            this.message_delivery.Size = new System.Drawing.Size(68, 13);
            this.message_delivery.TabIndex = 2;
            this.message_delivery.Text = "Delivery: n/a";
            // 
            // message_waiting
            // 
            this.message_waiting.AutoSize = true;
            this.message_waiting.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.message_waiting.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.message_waiting.Location = new System.Drawing.Point(10, 20);
            this.message_waiting.Name = "message_waiting";
            this.message_waiting.Size = new System.Drawing.Size(66, 13);
            this.message_waiting.TabIndex = 1;
            this.message_waiting.Text = "Waiting: n/a";
            // 
            // InfoForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.ClientSize = new System.Drawing.Size(381, 327);
            this.Controls.Add(this.message_box);
            this.Controls.Add(this.user_box);
            this.Controls.Add(this.license_Box);
            this.Controls.Add(this.closeButton);
            this.Controls.Add(this.LogButton);
            this.Controls.Add(this.helpButton);
            this.Controls.Add(this.version_box);
            this.Controls.Add(this.connection_box);
            this.Controls.Add(this.zalvoBexLogo);
            this.MaximizeBox = false;
            this.MaximumSize = new System.Drawing.Size(397, 366);
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(397, 366);
            this.Name = "InfoForm";
            this.ShowIcon = false;
            this.Text = "Info";
            this.Load += new System.EventHandler(this.onInfoFormLoadEvent);
            ((System.ComponentModel.ISupportInitialize)(this.zalvoBexLogo)).EndInit();
            this.connection_box.ResumeLayout(false);
            this.connection_box.PerformLayout();
            this.version_box.ResumeLayout(false);
            this.version_box.PerformLayout();
            this.license_Box.ResumeLayout(false);
            this.license_Box.PerformLayout();
            this.user_box.ResumeLayout(false);
            this.user_box.PerformLayout();
            this.message_box.ResumeLayout(false);
            this.message_box.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        /// <summary>
        /// The controls are created in InitializeComponent. Each status label keeps its "n/a"
        /// placeholder until the Load handler replaces it.
        /// </summary>
        private System.Windows.Forms.PictureBox zalvoBexLogo;
        private System.Windows.Forms.GroupBox connection_box;
        private System.Windows.Forms.GroupBox version_box;
        private System.Windows.Forms.Button helpButton;
        private System.Windows.Forms.Button LogButton;
        private System.Windows.Forms.Button closeButton;
        private System.Windows.Forms.Label license_telegram;
        private System.Windows.Forms.Label license_outook;
        private System.Windows.Forms.Label version_gateway;
        private System.Windows.Forms.Label connection_host;
        private System.Windows.Forms.Label version_plugin;
        private System.Windows.Forms.GroupBox license_Box;
        private System.Windows.Forms.GroupBox user_box;
        private System.Windows.Forms.Label user_status;
        private System.Windows.Forms.Label user_name;
        private System.Windows.Forms.GroupBox message_box;
        private System.Windows.Forms.Label message_delivery;
        private System.Windows.Forms.Label message_waiting;
        private System.Windows.Forms.Label version_outlook;
        private System.Windows.Forms.Label connection_status;
        private System.Windows.Forms.Label message_failed;
        private System.Windows.Forms.Label message_sent;
        private System.Windows.Forms.Label license_email2sms;
    }
}
