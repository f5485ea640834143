/*
 * Shows the add-in's messages in three side-by-side columns (queue, sent, failed) under matching
 * headers, filling them from the sender's message list and loading more as the user scrolls near
 * the bottom. Status changes arrive through a static message event and are only buffered; a
 * Windows Forms timer later moves each buffered message into the column that matches its current
 * status. The two resize handlers share one width formula, so the headers and columns stay
 * aligned.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

using ZalvoBex.form.history;
using ZalvoBex.inc.message;
using ZalvoBex.inc.language;
using ZalvoBex.inc.log;

using Message = ZalvoBex.inc.message.Message;

namespace ZalvoBex {
	public class HistoryForm : Form {
		private enum ColumnType { SEND, FAIL, WAIT };

		/// <summary>
		/// Holds one Column per ColumnType, all created in the constructor; the resize, fill and
		/// sync code index every key directly.
		/// </summary>
		private Dictionary<ColumnType, Column> column = new Dictionary<ColumnType, Column>();
		/// <summary>
		/// Filled by the status-change handler and emptied on each timer tick, so column changes
		/// only happen inside the tick handler.
		/// </summary>
		private List<Message> messagesToSync = new List<Message>();
		private Log log = ZalvoBex.Log("HistoryForm");

		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.Panel waitHeader;
		private System.Windows.Forms.Panel sendHeader;
		private System.Windows.Forms.PictureBox sendHeaderImage;
		private System.Windows.Forms.Label sendHeaderLabel;
		private System.Windows.Forms.Panel failHeader;
		private System.Windows.Forms.PictureBox failHeaderImage;
		private System.Windows.Forms.Label failHeaderLabel;
		private System.Windows.Forms.PictureBox waitHeaderImage;
		private System.Windows.Forms.Label waitHeaderLabel;
		private System.Windows.Forms.Panel head;
		private System.Windows.Forms.Timer syncMessageStatusTimer;
		private System.Windows.Forms.Panel body;


		public HistoryForm() {
			InitializeComponent();

			Text = ZalvoBex.getLanguageText("Historyform_title");
			waitHeaderLabel.Text = ZalvoBex.getLanguageText("Historyform_waitHeaderLabel");
			sendHeaderLabel.Text = ZalvoBex.getLanguageText("Historyform_sendHeaderLabel");
			failHeaderLabel.Text = ZalvoBex.getLanguageText("Historyform_failHeaderLabel");

			// The event is raised with the changed Message as sender, which the handler casts
			// back.
			Message.StatusChangedEvent += new EventHandler(onMessageStatusChangeEvent);

			foreach(ColumnType type in Enum.GetValues(typeof(ColumnType))) {
				Column _column = new Column();
				body.Controls.Add(_column);
				column.Add(type, _column);
			}

			VerticalScroll.Visible = false;

			// The number of messages loaded at first is the body height divided by 40, e.g. a
			// 361-pixel body loads 9.
			fillColumns(body.Height / 40);

			this.body.MouseWheel += new System.Windows.Forms.MouseEventHandler(onMouseWheelEvent);

			// Resize events fire only on later size changes, so both handlers are called once here
			// to give the headers and columns their first widths and positions.
			onHistoryFormResizeEvent(this, new System.EventArgs());
			onBodyResizeEvent(this, new System.EventArgs());
		}

		private void onMessageStatusChangeEvent(object sender, EventArgs e) {
			Message message = (Message)sender;

			lock(messagesToSync)
				messagesToSync.Add(message);
		}

		private void onHistoryFormResizeEvent(object sender, EventArgs e) {
			// Subtracting 20 leaves two 10-pixel gaps between three equal widths: a width of 840
			// gives (840 - 20) / 3 = 273, with x positions 0, 283 and 566.
			int width = (body.ClientSize.Width - 20) / 3;

			waitHeader.Width = width;
			sendHeader.Width = width;
			failHeader.Width = width;

			waitHeader.Location = new System.Drawing.Point(0, 0);
			sendHeader.Location = new System.Drawing.Point(width + 10, 0);
			failHeader.Location = new System.Drawing.Point((width + 10) * 2, 0);
		}

		private void onBodyResizeEvent(object sender, EventArgs e) {
			// Auto-scaling inside InitializeComponent resizes the body before the columns exist.
			if(column.Count == 0)
				return;

			int width = (body.ClientSize.Width - 20) / 3;

			column[ColumnType.SEND   ].Width = width;
			column[ColumnType.FAIL   ].Width = width;
			column[ColumnType.WAIT   ].Width = width;

			// The left-to-right order is WAIT, SEND, FAIL, matching the header positions.
			column[ColumnType.WAIT   ].Location = new System.Drawing.Point(0, 0);
			column[ColumnType.SEND   ].Location = new System.Drawing.Point(width + 10, 0);
			column[ColumnType.FAIL   ].Location = new System.Drawing.Point((width + 10) * 2, 0);
		}

		/// <summary>
		/// Walks the sender's list from last to first and adds up to length messages that their
		/// column does not yet hold. Messages already shown do not count, so repeated calls reach
		/// further back. Null entries and other statuses are skipped, and the method returns as
		/// soon as length reaches zero.
		/// </summary>
		private void fillColumns(int length) {
			List<Message> messages = ZalvoBex.Sender.get();

			for(int i = messages.Count - 1; i >= 0 ; i--) {
				if(length < 1)
					return;

				Message message = messages[i];

				if(message != null) {
					switch(message.status) {
						case Message.MessageStatus.READY:
						case Message.MessageStatus.DELIVERY:
							if(!column[ColumnType.WAIT].contains(message)) {
								column[ColumnType.WAIT].add(message);
								length--;
							}

							break;
						case Message.MessageStatus.SENT:
							if(!column[ColumnType.SEND].contains(message)) {
								column[ColumnType.SEND].add(message);
								length--;
							}

							break;
						case Message.MessageStatus.FAIL:
							if(!column[ColumnType.FAIL].contains(message)) {
								column[ColumnType.FAIL].add(message);
								length--;
							}

							break;
					}
				}
			}
		}

		private void syncMessageStatusTimer_Tick(object sender, EventArgs e) {
			lock(messagesToSync) {
				// For each buffered message, the first three checks remove it from columns whose
				// status no longer matches, and the last three add it where it now belongs.
				foreach(Message message in messagesToSync) {
					if(column[ColumnType.SEND].contains(message) && message.status != Message.MessageStatus.SENT) {
						column[ColumnType.SEND].remove(message);
					}

					if(column[ColumnType.FAIL].contains(message) && message.status != Message.MessageStatus.FAIL) {
						column[ColumnType.FAIL].remove(message);
					}

					if(column[ColumnType.WAIT].contains(message) && (message.status != Message.MessageStatus.READY && message.status != Message.MessageStatus.DELIVERY)) {
						column[ColumnType.WAIT].remove(message);
					}

					if(message.status == Message.MessageStatus.SENT && !column[ColumnType.SEND].contains(message)) {
						column[ColumnType.SEND].add(message);
					}

					if(message.status == Message.MessageStatus.FAIL && !column[ColumnType.FAIL].contains(message)) {
						column[ColumnType.FAIL].add(message);
					}

					if((message.status == Message.MessageStatus.READY || message.status == Message.MessageStatus.DELIVERY)) {
						column[ColumnType.WAIT].add(message);
					}
				}

				// Clearing the buffer makes each buffered change apply on a single tick only.
				messagesToSync.Clear();
			}
		}

		private void onBodyScrollEvent(object sender, System.Windows.Forms.ScrollEventArgs e) {
			onScroll();
		}

		private void onMouseWheelEvent(object sender, System.Windows.Forms.MouseEventArgs e) {

			onScroll();
		}

		private void onScroll() {
			int VSV = body.VerticalScroll.Value;
			// Loads one more message when the scroll value is within one LargeChange of the
			// maximum. The saved value is written back because adding a message can move the
			// scroll position.
			if ( body.VerticalScroll.Value >= body.VerticalScroll.Maximum - body.VerticalScroll.LargeChange) {
				fillColumns(1);
				body.VerticalScroll.Value = VSV;
			}
		}

		protected override void Dispose(bool disposing) {
			if(disposing && (components != null)) {
				components.Dispose();
			}
			// The static event would keep the closed window alive and filling the buffer.
			Message.StatusChangedEvent -= new EventHandler(onMessageStatusChangeEvent);
			base.Dispose(disposing);
		}

		private void InitializeComponent() {
			this.components = new System.ComponentModel.Container();
			this.waitHeaderImage = new System.Windows.Forms.PictureBox();
			this.waitHeaderLabel = new System.Windows.Forms.Label();
			this.waitHeader = new System.Windows.Forms.Panel();
			this.sendHeader = new System.Windows.Forms.Panel();
			this.sendHeaderImage = new System.Windows.Forms.PictureBox();
			this.sendHeaderLabel = new System.Windows.Forms.Label();
			this.failHeader = new System.Windows.Forms.Panel();
			this.failHeaderImage = new System.Windows.Forms.PictureBox();
			this.failHeaderLabel = new System.Windows.Forms.Label();
			this.head = new System.Windows.Forms.Panel();
			this.syncMessageStatusTimer = new System.Windows.Forms.Timer(this.components);
			this.body = new System.Windows.Forms.Panel();
			((System.ComponentModel.ISupportInitialize)(this.waitHeaderImage)).BeginInit();
			this.waitHeader.SuspendLayout();
			this.sendHeader.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.sendHeaderImage)).BeginInit();
			this.failHeader.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.failHeaderImage)).BeginInit();
			this.head.SuspendLayout();
			this.SuspendLayout();
			// 
			// waitHeaderImage
			// 
			this.waitHeaderImage.Image = global::ZalvoBex.Properties.Resources.WaitingBox_48;
			this.waitHeaderImage.Location = new System.Drawing.Point(1, 7);
			this.waitHeaderImage.Margin = new System.Windows.Forms.Padding(0);
			this.waitHeaderImage.Name = "waitHeaderImage";
			this.waitHeaderImage.Size = new System.Drawing.Size(30, 30);
			this.waitHeaderImage.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
			this.waitHeaderImage.TabIndex = 0;
			this.waitHeaderImage.TabStop = false;
			// 
			// waitHeaderLabel
			// 
			this.waitHeaderLabel.AutoSize = true;
			this.waitHeaderLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold);
			this.waitHeaderLabel.ForeColor = System.Drawing.Color.FromArgb(56, 188, 199);
			this.waitHeaderLabel.Location = new System.Drawing.Point(34, 10);
			this.waitHeaderLabel.Name = "waitHeaderLabel";
			this.waitHeaderLabel.Size = new System.Drawing.Size(62, 20);
			this.waitHeaderLabel.TabIndex = 1;
			this.waitHeaderLabel.Text = "Queue";
			this.waitHeaderLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// waitHeader
			// 
			this.waitHeader.Anchor = System.Windows.Forms.AnchorStyles.Top;
			this.waitHeader.BackColor = System.Drawing.Color.Transparent;
			this.waitHeader.Controls.Add(this.waitHeaderImage);
			this.waitHeader.Controls.Add(this.waitHeaderLabel);
			this.waitHeader.ForeColor = System.Drawing.Color.FromArgb(51, 204, 102);
			this.waitHeader.Location = new System.Drawing.Point(13, 0);
			this.waitHeader.Margin = new System.Windows.Forms.Padding(0);
			this.waitHeader.Name = "waitHeader";
			this.waitHeader.Size = new System.Drawing.Size(250, 44);
			this.waitHeader.TabIndex = 3;
			// 
			// sendHeader
			// 
			this.sendHeader.Anchor = System.Windows.Forms.AnchorStyles.Top;
			this.sendHeader.BackColor = System.Drawing.Color.Transparent;
			this.sendHeader.Controls.Add(this.sendHeaderImage);
			this.sendHeader.Controls.Add(this.sendHeaderLabel);
			this.sendHeader.ForeColor = System.Drawing.Color.FromArgb(51, 204, 102);
			this.sendHeader.Location = new System.Drawing.Point(273, 0);
			this.sendHeader.Margin = new System.Windows.Forms.Padding(0);
			this.sendHeader.Name = "sendHeader";
			this.sendHeader.Size = new System.Drawing.Size(250, 44);
			this.sendHeader.TabIndex = 4;
			// 
			// sendHeaderImage
			// 
			this.sendHeaderImage.Image = global::ZalvoBex.Properties.Resources.CheckBox_48x;
			this.sendHeaderImage.Location = new System.Drawing.Point(1, 7);
			this.sendHeaderImage.Margin = new System.Windows.Forms.Padding(0);
			this.sendHeaderImage.Name = "sendHeaderImage";
			this.sendHeaderImage.Size = new System.Drawing.Size(30, 30);
			this.sendHeaderImage.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
			this.sendHeaderImage.TabIndex = 0;
			this.sendHeaderImage.TabStop = false;
			// 
			// sendHeaderLabel
			// 
			this.sendHeaderLabel.AutoSize = true;
			this.sendHeaderLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold);
			this.sendHeaderLabel.Location = new System.Drawing.Point(34, 10);
			this.sendHeaderLabel.Name = "sendHeaderLabel";
			this.sendHeaderLabel.Size = new System.Drawing.Size(47, 20);
			this.sendHeaderLabel.TabIndex = 1;
			this.sendHeaderLabel.Text = "Sent";
			this.sendHeaderLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// failHeader
			// 
			this.failHeader.Anchor = System.Windows.Forms.AnchorStyles.Top;
			this.failHeader.BackColor = System.Drawing.Color.Transparent;
			this.failHeader.Controls.Add(this.failHeaderImage);
			this.failHeader.Controls.Add(this.failHeaderLabel);
			this.failHeader.ForeColor = System.Drawing.Color.FromArgb(51, 204, 102);
			this.failHeader.Location = new System.Drawing.Point(533, 0);
			this.failHeader.Margin = new System.Windows.Forms.Padding(0);
			this.failHeader.Name = "failHeader";
			this.failHeader.Size = new System.Drawing.Size(250, 44);
			this.failHeader.TabIndex = 5;
			// 
			// failHeaderImage
			// 
			this.failHeaderImage.Image = global::ZalvoBex.Properties.Resources.WarningBox_48x;
			this.failHeaderImage.Location = new System.Drawing.Point(1, 7);
			this.failHeaderImage.Margin = new System.Windows.Forms.Padding(0);
			this.failHeaderImage.Name = "failHeaderImage";
			this.failHeaderImage.Size = new System.Drawing.Size(30, 30);
			this.failHeaderImage.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
			this.failHeaderImage.TabIndex = 0;
			this.failHeaderImage.TabStop = false;
			// 
			// failHeaderLabel
			// 
			this.failHeaderLabel.AutoSize = true;
			this.failHeaderLabel.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold);
			this.failHeaderLabel.ForeColor = System.Drawing.Color.FromArgb(255, 153, 0);
			this.failHeaderLabel.Location = new System.Drawing.Point(34, 10);
			this.failHeaderLabel.Name = "failHeaderLabel";
			this.failHeaderLabel.Size = new System.Drawing.Size(58, 20);
			this.failHeaderLabel.TabIndex = 1;
			this.failHeaderLabel.Text = "Failed";
			this.failHeaderLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			// 
			// head
			// 
			this.head.BackColor = System.Drawing.SystemColors.ButtonHighlight;
			this.head.Controls.Add(this.waitHeader);
			this.head.Controls.Add(this.failHeader);
			this.head.Controls.Add(this.sendHeader);
			this.head.Dock = System.Windows.Forms.DockStyle.Top;
			this.head.Location = new System.Drawing.Point(0, 0);
			this.head.Name = "head";
			this.head.Size = new System.Drawing.Size(840, 44);
			this.head.TabIndex = 6;
			// 
			// syncMessageStatusTimer
			// 
			this.syncMessageStatusTimer.Enabled = true;
			this.syncMessageStatusTimer.Tick += new System.EventHandler(this.syncMessageStatusTimer_Tick);
			// 
			// body
			// 
			this.body.AutoScroll = true;
			this.body.AutoSize = true;
			this.body.BackColor = System.Drawing.SystemColors.ControlLightLight;
			this.body.Dock = System.Windows.Forms.DockStyle.Fill;
			this.body.Location = new System.Drawing.Point(0, 44);
			this.body.Name = "body";
			this.body.Size = new System.Drawing.Size(840, 361);
			this.body.TabIndex = 8;
			this.body.Scroll += new System.Windows.Forms.ScrollEventHandler(this.onBodyScrollEvent);
			this.body.Resize += new System.EventHandler(this.onBodyResizeEvent);
			// 
			// HistoryForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.SystemColors.ControlLightLight;
			this.ClientSize = new System.Drawing.Size(840, 405);
			this.Controls.Add(this.body);
			this.Controls.Add(this.head);
			this.MinimumSize = new System.Drawing.Size(750, 250);
			this.Name = "HistoryForm";
			this.ShowIcon = false;
			this.Text = "History";
			this.Resize += new System.EventHandler(this.onHistoryFormResizeEvent);
			((System.ComponentModel.ISupportInitialize)(this.waitHeaderImage)).EndInit();
			this.waitHeader.ResumeLayout(false);
			this.waitHeader.PerformLayout();
			this.sendHeader.ResumeLayout(false);
			this.sendHeader.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.sendHeaderImage)).EndInit();
			this.failHeader.ResumeLayout(false);
			this.failHeader.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.failHeaderImage)).EndInit();
			this.head.ResumeLayout(false);
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
