/*
 * Gateway settings dialog: the constructor shows the connection status, and the Load handler fills
 * localized captions plus saved gateway and retention values. The apply button's caption doubles
 * as a state flag. Editing a credential field or the SSL box turns the caption to apply. Clicking
 * apply then saves the fields, hands them to the gateway and re-runs the status check. Clicking
 * again closes the form. The retention spinners and the contact-cache button skip that flag and
 * save settings at once.
 */
using ZalvoBex.inc.gateway;
using ZalvoBex.inc.log;
using ZalvoBex.Properties;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace ZalvoBex
{
    public partial class SettingsForm : Form
    {
        private Log log;

        public SettingsForm()
        {
            this.log = ZalvoBex.Log("SettingsForm");
            this.InitializeComponent();
            // Runs before Load, so the status label and icon are already set when the form first
            // appears; it queries the gateway synchronously on the UI thread.
            this.updateConnectionStatus();
        }

        private void SettingsForm_LoadEvent(object sender, EventArgs e)
        {
            this.Text = ZalvoBex.getLanguageText("settingsform_title");
            this.button_delete_contacts.Text = ZalvoBex.getLanguageText("settingsform_button_delete_contacts");
            // The caption starts as close; applyButton_Click compares against this exact text to
            // decide between closing and applying.
            this.applyButton.Text = ZalvoBex.getLanguageText("global_close");
            this.label_log_1.Text = ZalvoBex.getLanguageText("settingsform_label_log_1");
            this.label_log_2.Text = ZalvoBex.getLanguageText("settingsform_label_log_2");
            this.label_message_1.Text = ZalvoBex.getLanguageText("settingsform_label_message_1");
            this.label_message_2.Text = ZalvoBex.getLanguageText("settingsform_label_message_2");
            this.label_title_log.Text = ZalvoBex.getLanguageText("settingsform_label_title_log");
            this.label_title_contacts.Text = ZalvoBex.getLanguageText("settingsform_label_title_contacts");
            this.label_title_message.Text = ZalvoBex.getLanguageText("settingsform_label_title_message");
            this.tabPage_cache.Text = ZalvoBex.getLanguageText("settingsform_cache_tab");
            this.tabPage_settings.Text = ZalvoBex.getLanguageText("settingsform_settings_tab");

            this.settings_ip_label.Text = ZalvoBex.getLanguageText("settingsform_ip_label");
            this.settings_user_label.Text = ZalvoBex.getLanguageText("settingsform_user_label");
            this.settings_password_label.Text = ZalvoBex.getLanguageText("settingsform_password_label");
            this.settings_use_ssl_checkbox.Text = ZalvoBex.getLanguageText("settingsform_use_ssl_label");

            // Assigning text raises each textbox's TextChanged when the value differs from the
            // current text, and those handlers switch the button caption to apply, so the caption
            // is set back to close afterwards: saved values are nothing to apply.
            this.settings_ip_textbox.Text = ZalvoBex.Settings.gw_ip;
            this.settings_user_textbox.Text = ZalvoBex.Settings.gw_user;
            this.settings_password_textbox.Text = ZalvoBex.Settings.gw_password;
            this.settings_use_ssl_checkbox.Checked = ZalvoBex.Settings.gw_use_ssl;
            this.applyButton.Text = ZalvoBex.getLanguageText("global_close");

            // Saved values must lie within the designer range of 1 to 999, or NumericUpDown
            // throws; a value other than the designer default of 30 raises ValueChanged, which
            // saves settings again.
            this.numericUpDown_log.Value = ZalvoBex.Settings.log_remove_after_days;
            this.numericUpDown_message.Value = ZalvoBex.Settings.message_remove_after_days;
        }

        /// <summary>
        /// Switching the caption is what makes the next button click save and reconnect instead of
        /// closing.
        /// </summary>
        private void settings_ip_textbox_TextChanged(object sender, EventArgs e)
        {
            this.applyButton.Text = ZalvoBex.getLanguageText("global_apply");
        }

        private void settings_user_textbox_TextChanged(object sender, EventArgs e)
        {
            this.applyButton.Text = ZalvoBex.getLanguageText("global_apply");
        }

        private void settings_password_textbox_TextChanged(object sender, EventArgs e)
        {
            this.applyButton.Text = ZalvoBex.getLanguageText("global_apply");
        }

        private void settings_use_ssl_checkbox_CheckedChanged(object sender, EventArgs e)
        {
            this.applyButton.Text = ZalvoBex.getLanguageText("global_apply");
        }

        /// <summary>
        /// Clicking the password label also switches the caption, the same as editing a field.
        /// </summary>
        private void settings_password_label_Click(object sender, EventArgs e)
        {
            this.applyButton.Text = ZalvoBex.getLanguageText("global_apply");
        }

        /// <summary>
        /// Checks run in order: connection, then login, then licence. The first failure shows its
        /// warning and returns false, so later checks are skipped. For example, connection OK with
        /// login FORBIDDEN shows the forbidden text, and the licence is never queried. Only when
        /// all three pass does the OK icon appear.
        /// </summary>
        private bool updateConnectionStatus()
        {
            switch (ZalvoBex.SMSGateway.getConnectionStatus())
            {
                case SMSGatewayAPI.ConnectionStatus.OK:
                    break;
                case SMSGatewayAPI.ConnectionStatus.NOAPI:
                    this.connectionMessage(ConnectionMessageIcon.WARNING, ZalvoBex.getLanguageText("settings_connection_window_connection_failed_noapi"));
                    return false;
                case SMSGatewayAPI.ConnectionStatus.TIMEOUT:
                    this.connectionMessage(ConnectionMessageIcon.WARNING, ZalvoBex.getLanguageText("settingsform_connection_window_connection_failed_content"));
                    return false;
                case SMSGatewayAPI.ConnectionStatus.NO_CONNECTION:
                    this.connectionMessage(ConnectionMessageIcon.WARNING, ZalvoBex.getLanguageText("settingsform_connection_window_connection_failed_error"));
                    return false;
                default:
                    this.connectionMessage(ConnectionMessageIcon.WARNING, ZalvoBex.getLanguageText("settingsform_connection_window_connection_failed_content"));
                    return false;
            }

            // Reached only when the connection status was OK.
            switch (ZalvoBex.SMSGateway.getLoginStatus())
            {
                case SMSGatewayAPI.LoginStatus.SUCCESFUL:
                    break;
                case SMSGatewayAPI.LoginStatus.INCORRECT:
                    this.connectionMessage(ConnectionMessageIcon.WARNING, ZalvoBex.getLanguageText("settings_connection_window_connection_incorrect_content"));
                    return false;
                case SMSGatewayAPI.LoginStatus.FORBIDDEN:
                    this.connectionMessage(ConnectionMessageIcon.WARNING, ZalvoBex.getLanguageText("settingsform_connection_window_connection_forbidden_content"));
                    return false;
                default:
                    this.connectionMessage(ConnectionMessageIcon.WARNING, ZalvoBex.getLanguageText("settingsform_connection_window_connection_failed_content"));
                    return false;
            }

            // The licence is looked up under the key outlook.
            if (!ZalvoBex.SMSGateway.hasLicense("outlook"))
            {
                this.connectionMessage(ConnectionMessageIcon.WARNING, ZalvoBex.getLanguageText("settingsform_connection_window_connection_license_missing"));
                return false;
            }

            this.connectionMessage(ConnectionMessageIcon.OK, ZalvoBex.getLanguageText("settingsform_connection_window_connection_ok"));
            return true;
        }

        private void connectionMessage(ConnectionMessageIcon icon, String message)
        {
            // When the text equals the current label, neither icon nor text changes, so the same
            // message with a different icon keeps the old image.
            if (!this.connectionMessageText.Text.Equals(message))
            {
                if(icon == ConnectionMessageIcon.OK)
                {
                    this.connectionMessageIcon.Image = Resources.CheckBox_48x;
                }
                else if (icon == ConnectionMessageIcon.WARNING)
                {
                    this.connectionMessageIcon.Image = Resources.WarningBox_48x;
                }
                else if (icon == ConnectionMessageIcon.LOAD)
                {
                    this.connectionMessageIcon.Image = Resources.Loading_Blue_32x;
                }

                this.connectionMessageText.Text = message;
            }
        }

        /// <summary>
        /// DEBUG has no image branch in connectionMessage, so passing it updates only the text.
        /// </summary>
        private enum ConnectionMessageIcon
        {
            OK,
            WARNING,
            LOAD,
            DEBUG,
        }

        /// <summary>
        /// Saved on every value change, independently of the apply button.
        /// </summary>
        private void onMessageNumericUpDownValueChangedEvent(object sender, EventArgs e)
        {
            ZalvoBex.Settings.message_remove_after_days = Convert.ToInt32(this.numericUpDown_message.Value);
            ZalvoBex.Settings.Save();
        }

        private void onLogNumericUpDownValueChangedEvent(object sender, EventArgs e)
        {
            ZalvoBex.Settings.log_remove_after_days = Convert.ToInt32(this.numericUpDown_log.Value);
            ZalvoBex.Settings.Save();
        }

        private void button_delete_contacts_Click(object sender, EventArgs e)
        {
            // The cache is replaced with an empty list rather than cleared in place, then saved.
            // The button stays disabled for the rest of this form instance.
            ZalvoBex.Settings.number_cache = new List<String>();
            ZalvoBex.Settings.Save();
            this.button_delete_contacts.Enabled = false;
        }

        private void applyButton_Click(object sender, EventArgs e)
        {
            // The caption is the only state: close means nothing is pending.
            if(this.applyButton.Text == ZalvoBex.getLanguageText("global_close"))
            {
                this.Close();
                return;
            }

            // The button is disabled and reset to close before saving, so after a successful apply
            // the next click closes the form.
            this.applyButton.Enabled = false;
            this.applyButton.Text = ZalvoBex.getLanguageText("global_close");

            ZalvoBex.Settings.gw_ip = this.settings_ip_textbox.Text;
            if (this.settings_ip_textbox.Text.StartsWith("http://"))
            {
                ZalvoBex.Settings.gw_ip = this.settings_ip_textbox.Text.Remove(0, 7);
            }
            else if (this.settings_ip_textbox.Text.StartsWith("https://"))
            {
                ZalvoBex.Settings.gw_ip = this.settings_ip_textbox.Text.Remove(0, 8);
            }
            ZalvoBex.Settings.gw_user = this.settings_user_textbox.Text;
            ZalvoBex.Settings.gw_password = this.settings_password_textbox.Text;
            ZalvoBex.Settings.gw_use_ssl = this.settings_use_ssl_checkbox.Checked;
            ZalvoBex.Settings.Save();

            // The gateway receives the stored, prefix-stripped values, and the status check that
            // follows uses them.
            ZalvoBex.SMSGateway.changeConnectData(ZalvoBex.Settings.gw_ip, ZalvoBex.Settings.gw_user, ZalvoBex.Settings.gw_password, ZalvoBex.Settings.gw_use_ssl);

            this.updateConnectionStatus();
            this.applyButton.Enabled = true;

            return;
        }
    }
}
