namespace ZalvoBex
{
    partial class SettingsForm
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SettingsForm));
            this.connectionMessageText = new System.Windows.Forms.Label();
            this.settings_tabControl = new System.Windows.Forms.TabControl();
            this.tabPage_settings = new System.Windows.Forms.TabPage();
            this.settings_use_ssl_checkbox = new System.Windows.Forms.CheckBox();
            this.applyButton = new System.Windows.Forms.Button();
            this.connectionMessageIcon = new System.Windows.Forms.PictureBox();
            this.settings_password_textbox = new System.Windows.Forms.TextBox();
            this.settings_user_textbox = new System.Windows.Forms.TextBox();
            this.settings_ip_textbox = new System.Windows.Forms.TextBox();
            this.settings_password_label = new System.Windows.Forms.Label();
            this.settings_user_label = new System.Windows.Forms.Label();
            this.settings_ip_label = new System.Windows.Forms.Label();
            this.tabPage_cache = new System.Windows.Forms.TabPage();
            this.button_delete_contacts = new System.Windows.Forms.Button();
            this.label_title_contacts = new System.Windows.Forms.Label();
            this.numericUpDown_log = new System.Windows.Forms.NumericUpDown();
            this.label_log_2 = new System.Windows.Forms.Label();
            this.label_log_1 = new System.Windows.Forms.Label();
            this.label_title_log = new System.Windows.Forms.Label();
            this.numericUpDown_message = new System.Windows.Forms.NumericUpDown();
            this.label_message_2 = new System.Windows.Forms.Label();
            this.label_message_1 = new System.Windows.Forms.Label();
            this.label_title_message = new System.Windows.Forms.Label();
            this.label_2 = new System.Windows.Forms.Label();
            this.label_1 = new System.Windows.Forms.Label();
            this.settings_tabControl.SuspendLayout();
            this.tabPage_settings.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.connectionMessageIcon)).BeginInit();
            this.tabPage_cache.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_log)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_message)).BeginInit();
            this.SuspendLayout();
            // 
            // connectionMessageText
            // 
            resources.ApplyResources(this.connectionMessageText, "connectionMessageText");
            this.connectionMessageText.Name = "connectionMessageText";
            // 
            // settings_tabControl
            // 
            this.settings_tabControl.Controls.Add(this.tabPage_settings);
            this.settings_tabControl.Controls.Add(this.tabPage_cache);
            resources.ApplyResources(this.settings_tabControl, "settings_tabControl");
            this.settings_tabControl.Name = "settings_tabControl";
            this.settings_tabControl.SelectedIndex = 0;
            // 
            // tabPage_settings
            // 
            this.tabPage_settings.Controls.Add(this.settings_use_ssl_checkbox);
            this.tabPage_settings.Controls.Add(this.applyButton);
            this.tabPage_settings.Controls.Add(this.connectionMessageIcon);
            this.tabPage_settings.Controls.Add(this.settings_password_textbox);
            this.tabPage_settings.Controls.Add(this.settings_user_textbox);
            this.tabPage_settings.Controls.Add(this.settings_ip_textbox);
            this.tabPage_settings.Controls.Add(this.settings_password_label);
            this.tabPage_settings.Controls.Add(this.settings_user_label);
            this.tabPage_settings.Controls.Add(this.settings_ip_label);
            this.tabPage_settings.Controls.Add(this.connectionMessageText);
            resources.ApplyResources(this.tabPage_settings, "tabPage_settings");
            this.tabPage_settings.Name = "tabPage_settings";
            this.tabPage_settings.UseVisualStyleBackColor = true;
            // 
            // settings_use_ssl_checkbox
            // 
            resources.ApplyResources(this.settings_use_ssl_checkbox, "settings_use_ssl_checkbox");
            this.settings_use_ssl_checkbox.Name = "settings_use_ssl_checkbox";
            this.settings_use_ssl_checkbox.UseVisualStyleBackColor = true;
            this.settings_use_ssl_checkbox.CheckedChanged += new System.EventHandler(this.settings_use_ssl_checkbox_CheckedChanged);
            // 
            // applyButton
            // 
            resources.ApplyResources(this.applyButton, "applyButton");
            this.applyButton.Name = "applyButton";
            this.applyButton.UseVisualStyleBackColor = true;
            this.applyButton.Click += new System.EventHandler(this.applyButton_Click);
            // 
            // connectionMessageIcon
            // 
            this.connectionMessageIcon.Image = global::ZalvoBex.Properties.Resources.Loading_Blue_32x;
            resources.ApplyResources(this.connectionMessageIcon, "connectionMessageIcon");
            this.connectionMessageIcon.Name = "connectionMessageIcon";
            this.connectionMessageIcon.TabStop = false;
            // 
            // settings_password_textbox
            // 
            resources.ApplyResources(this.settings_password_textbox, "settings_password_textbox");
            this.settings_password_textbox.Name = "settings_password_textbox";
            this.settings_password_textbox.UseSystemPasswordChar = true;
            this.settings_password_textbox.TextChanged += new System.EventHandler(this.settings_password_textbox_TextChanged);
            // 
            // settings_user_textbox
            // 
            resources.ApplyResources(this.settings_user_textbox, "settings_user_textbox");
            this.settings_user_textbox.Name = "settings_user_textbox";
            this.settings_user_textbox.TextChanged += new System.EventHandler(this.settings_user_textbox_TextChanged);
            // 
            // settings_ip_textbox
            // 
            this.settings_ip_textbox.BackColor = System.Drawing.SystemColors.Window;
            resources.ApplyResources(this.settings_ip_textbox, "settings_ip_textbox");
            this.settings_ip_textbox.Name = "settings_ip_textbox";
            this.settings_ip_textbox.TextChanged += new System.EventHandler(this.settings_ip_textbox_TextChanged);
            // 
            // settings_password_label
            // 
            resources.ApplyResources(this.settings_password_label, "settings_password_label");
            this.settings_password_label.Name = "settings_password_label";
            this.settings_password_label.Click += new System.EventHandler(this.settings_password_label_Click);
            // 
            // settings_user_label
            // 
            resources.ApplyResources(this.settings_user_label, "settings_user_label");
            this.settings_user_label.Name = "settings_user_label";
            // 
            // settings_ip_label
            // 
            resources.ApplyResources(this.settings_ip_label, "settings_ip_label");
            this.settings_ip_label.Name = "settings_ip_label";
            // 
            // tabPage_cache
            // 
            this.tabPage_cache.Controls.Add(this.button_delete_contacts);
            this.tabPage_cache.Controls.Add(this.label_title_contacts);
            this.tabPage_cache.Controls.Add(this.numericUpDown_log);
            this.tabPage_cache.Controls.Add(this.label_log_2);
            this.tabPage_cache.Controls.Add(this.label_log_1);
            this.tabPage_cache.Controls.Add(this.label_title_log);
            this.tabPage_cache.Controls.Add(this.numericUpDown_message);
            this.tabPage_cache.Controls.Add(this.label_message_2);
            this.tabPage_cache.Controls.Add(this.label_message_1);
            this.tabPage_cache.Controls.Add(this.label_title_message);
            this.tabPage_cache.Controls.Add(this.label_2);
            this.tabPage_cache.Controls.Add(this.label_1);
            resources.ApplyResources(this.tabPage_cache, "tabPage_cache");
            this.tabPage_cache.Name = "tabPage_cache";
            this.tabPage_cache.UseVisualStyleBackColor = true;
            // 
            // button_delete_contacts
            // 
            resources.ApplyResources(this.button_delete_contacts, "button_delete_contacts");
            this.button_delete_contacts.Name = "button_delete_contacts";
            this.button_delete_contacts.UseVisualStyleBackColor = true;
            this.button_delete_contacts.Click += new System.EventHandler(this.button_delete_contacts_Click);
            // 
            // label_title_contacts
            // 
            resources.ApplyResources(this.label_title_contacts, "label_title_contacts");
            this.label_title_contacts.Name = "label_title_contacts";
            // 
            // numericUpDown_log
            // 
            resources.ApplyResources(this.numericUpDown_log, "numericUpDown_log");
            this.numericUpDown_log.Maximum = new decimal(new int[] { 999, 0, 0, 0 });
            this.numericUpDown_log.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.numericUpDown_log.Name = "numericUpDown_log";
            this.numericUpDown_log.Value = new decimal(new int[] { 30, 0, 0, 0 });
            this.numericUpDown_log.ValueChanged += new System.EventHandler(this.onLogNumericUpDownValueChangedEvent);
            // 
            // label_log_2
            // 
            resources.ApplyResources(this.label_log_2, "label_log_2");
            this.label_log_2.Name = "label_log_2";
            // 
            // label_log_1
            // 
            resources.ApplyResources(this.label_log_1, "label_log_1");
            this.label_log_1.Name = "label_log_1";
            // 
            // label_title_log
            // 
            resources.ApplyResources(this.label_title_log, "label_title_log");
            this.label_title_log.Name = "label_title_log";
            // 
            // numericUpDown_message
            // 
            resources.ApplyResources(this.numericUpDown_message, "numericUpDown_message");
            this.numericUpDown_message.Maximum = new decimal(new int[] { 999, 0, 0, 0 });
            this.numericUpDown_message.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.numericUpDown_message.Name = "numericUpDown_message";
            this.numericUpDown_message.Value = new decimal(new int[] { 30, 0, 0, 0 });
            this.numericUpDown_message.ValueChanged += new System.EventHandler(this.onMessageNumericUpDownValueChangedEvent);
            // 
            // label_message_2
            // 
            resources.ApplyResources(this.label_message_2, "label_message_2");
            this.label_message_2.Name = "label_message_2";
            // 
            // label_message_1
            // 
            resources.ApplyResources(this.label_message_1, "label_message_1");
            this.label_message_1.Name = "label_message_1";
            // 
            // label_title_message
            // 
            resources.ApplyResources(this.label_title_message, "label_title_message");
            this.label_title_message.Name = "label_title_message";
            // 
            // label_2
            // 
            this.label_2.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            resources.ApplyResources(this.label_2, "label_2");
            this.label_2.Name = "label_2";
            // 
            // label_1
            // 
            this.label_1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            resources.ApplyResources(this.label_1, "label_1");
            this.label_1.Name = "label_1";
            // 
            // SettingsForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.settings_tabControl);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SettingsForm";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Load += new System.EventHandler(this.SettingsForm_LoadEvent);
            this.settings_tabControl.ResumeLayout(false);
            this.tabPage_settings.ResumeLayout(false);
            this.tabPage_settings.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.connectionMessageIcon)).EndInit();
            this.tabPage_cache.ResumeLayout(false);
            this.tabPage_cache.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_log)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_message)).EndInit();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.Label connectionMessageText;
        private System.Windows.Forms.TabControl settings_tabControl;
        private System.Windows.Forms.TabPage tabPage_settings;
        private System.Windows.Forms.TextBox settings_password_textbox;
        private System.Windows.Forms.TextBox settings_user_textbox;
        private System.Windows.Forms.TextBox settings_ip_textbox;
        private System.Windows.Forms.CheckBox settings_use_ssl_checkbox;
        private System.Windows.Forms.Label settings_password_label;
        private System.Windows.Forms.Label settings_user_label;
        private System.Windows.Forms.Label settings_ip_label;
        private System.Windows.Forms.PictureBox connectionMessageIcon;
        private System.Windows.Forms.TabPage tabPage_cache;
        private System.Windows.Forms.Label label_title_message;
        private System.Windows.Forms.NumericUpDown numericUpDown_message;
        private System.Windows.Forms.Label label_message_2;
        private System.Windows.Forms.Label label_message_1;
        private System.Windows.Forms.NumericUpDown numericUpDown_log;
        private System.Windows.Forms.Label label_log_2;
        private System.Windows.Forms.Label label_log_1;
        private System.Windows.Forms.Label label_title_log;
        private System.Windows.Forms.Button button_delete_contacts;
        private System.Windows.Forms.Label label_title_contacts;
        private System.Windows.Forms.Label label_2;
        private System.Windows.Forms.Label label_1;
        private System.Windows.Forms.Button applyButton;
    }
}
