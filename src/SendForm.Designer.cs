namespace ZalvoBex
{
    partial class SendForm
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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SendForm));
            this.contacts_groupBox = new System.Windows.Forms.GroupBox();
            this.contact_add_button = new System.Windows.Forms.PictureBox();
            this.contact_search_comboBox = new System.Windows.Forms.ComboBox();
            this.contact_panel = new System.Windows.Forms.Panel();
            this.message_groupBox = new System.Windows.Forms.GroupBox();
            this.Message_textBox = new System.Windows.Forms.TextBox();
            this.send_button = new System.Windows.Forms.Button();
            this.update_contacts_timer = new System.Windows.Forms.Timer(this.components);
            this.pictureBox2 = new System.Windows.Forms.PictureBox();
            this.telegramPictureBox = new System.Windows.Forms.PictureBox();
            this.smsPictureBox = new System.Windows.Forms.PictureBox();
            this.contacts_groupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.contact_add_button)).BeginInit();
            this.message_groupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.telegramPictureBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.smsPictureBox)).BeginInit();
            this.SuspendLayout();
            // 
            // contacts_groupBox
            // 
            this.contacts_groupBox.Controls.Add(this.contact_add_button);
            this.contacts_groupBox.Controls.Add(this.contact_search_comboBox);
            this.contacts_groupBox.Controls.Add(this.contact_panel);
            resources.ApplyResources(this.contacts_groupBox, "contacts_groupBox");
            this.contacts_groupBox.Name = "contacts_groupBox";
            this.contacts_groupBox.TabStop = false;
            // 
            // contact_add_button
            // 
            this.contact_add_button.Image = global::ZalvoBex.Properties.Resources.plus_over_16x16;
            resources.ApplyResources(this.contact_add_button, "contact_add_button");
            this.contact_add_button.Name = "contact_add_button";
            this.contact_add_button.TabStop = false;
            this.contact_add_button.Click += new System.EventHandler(this.contact_add_button_Click);
            this.contact_add_button.MouseDown += new System.Windows.Forms.MouseEventHandler(this.contact_add_button_MouseDown);
            this.contact_add_button.MouseLeave += new System.EventHandler(this.contact_add_button_MouseLeave);
            this.contact_add_button.MouseHover += new System.EventHandler(this.contact_add_button_MouseHover);
            this.contact_add_button.MouseUp += new System.Windows.Forms.MouseEventHandler(this.contact_add_button_MouseUp);
            // 
            // contact_search_comboBox
            // 
            this.contact_search_comboBox.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.SuggestAppend;
            this.contact_search_comboBox.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.ListItems;
            this.contact_search_comboBox.CausesValidation = false;
            this.contact_search_comboBox.DropDownWidth = 155;
            resources.ApplyResources(this.contact_search_comboBox, "contact_search_comboBox");
            this.contact_search_comboBox.Name = "contact_search_comboBox";
            this.contact_search_comboBox.Enter += new System.EventHandler(this.contact_search_comboBox_Enter);
            this.contact_search_comboBox.KeyDown += new System.Windows.Forms.KeyEventHandler(this.contact_search_comboBox_KeyDown);
            this.contact_search_comboBox.Leave += new System.EventHandler(this.contact_search_comboBox_Leave);
            // 
            // contact_panel
            // 
            this.contact_panel.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(this.contact_panel, "contact_panel");
            this.contact_panel.Name = "contact_panel";
            // 
            // message_groupBox
            // 
            this.message_groupBox.Controls.Add(this.Message_textBox);
            resources.ApplyResources(this.message_groupBox, "message_groupBox");
            this.message_groupBox.Name = "message_groupBox";
            this.message_groupBox.TabStop = false;
            // 
            // Message_textBox
            // 
            this.Message_textBox.BackColor = System.Drawing.Color.White;
            this.Message_textBox.BorderStyle = System.Windows.Forms.BorderStyle.None;
            resources.ApplyResources(this.Message_textBox, "Message_textBox");
            this.Message_textBox.Name = "Message_textBox";
            this.Message_textBox.TextChanged += new System.EventHandler(this.Message_textBox_TextChanged);
            // 
            // send_button
            // 
            resources.ApplyResources(this.send_button, "send_button");
            this.send_button.Name = "send_button";
            this.send_button.UseVisualStyleBackColor = true;
            this.send_button.Click += new System.EventHandler(this.send_button_ClickEvent);
            // 
            // update_contacts_timer
            // 
            this.update_contacts_timer.Enabled = true;
            this.update_contacts_timer.Tick += new System.EventHandler(this.update_contacts_timer_Tick);
            // 
            // pictureBox2
            // 
            resources.ApplyResources(this.pictureBox2, "pictureBox2");
            this.pictureBox2.Image = global::ZalvoBex.Properties.Resources.logo_zalvobex_black;
            this.pictureBox2.Name = "pictureBox2";
            this.pictureBox2.TabStop = false;
            // 
            // telegramPictureBox
            // 
            resources.ApplyResources(this.telegramPictureBox, "telegramPictureBox");
            this.telegramPictureBox.Image = global::ZalvoBex.Properties.Resources.telegram_inactive;
            this.telegramPictureBox.Name = "telegramPictureBox";
            this.telegramPictureBox.TabStop = false;
            this.telegramPictureBox.Click += new System.EventHandler(this.telegramPictureBox_Click);
            // 
            // smsPictureBox
            // 
            resources.ApplyResources(this.smsPictureBox, "smsPictureBox");
            this.smsPictureBox.Image = global::ZalvoBex.Properties.Resources.sms_inactive;
            this.smsPictureBox.Name = "smsPictureBox";
            this.smsPictureBox.TabStop = false;
            this.smsPictureBox.Click += new System.EventHandler(this.smsPictureBox_Click);
            // 
            // SendForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.smsPictureBox);
            this.Controls.Add(this.telegramPictureBox);
            this.Controls.Add(this.send_button);
            this.Controls.Add(this.pictureBox2);
            this.Controls.Add(this.message_groupBox);
            this.Controls.Add(this.contacts_groupBox);
            this.Name = "SendForm";
            this.ShowIcon = false;
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.SendForm_KeyDown);
            this.Resize += new System.EventHandler(this.SendForm_Resize);
            this.contacts_groupBox.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.contact_add_button)).EndInit();
            this.message_groupBox.ResumeLayout(false);
            this.message_groupBox.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.telegramPictureBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.smsPictureBox)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.GroupBox contacts_groupBox;
        private System.Windows.Forms.GroupBox message_groupBox;
        private System.Windows.Forms.Panel contact_panel;
        private System.Windows.Forms.ComboBox contact_search_comboBox;
        private System.Windows.Forms.PictureBox contact_add_button;
        private System.Windows.Forms.PictureBox pictureBox2;
        private System.Windows.Forms.Button send_button;
        private System.Windows.Forms.TextBox Message_textBox;
        private System.Windows.Forms.Timer update_contacts_timer;
        private System.Windows.Forms.PictureBox telegramPictureBox;
        private System.Windows.Forms.PictureBox smsPictureBox;
    }
}
