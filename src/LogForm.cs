/*
 * Lists log entries in a read-only grid. The constructor adds the entries the handler already
 * holds, and entries logged later are buffered through a static event and added on each timer
 * tick. Debug-level entries are skipped unless debugging is switched on in the settings.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using ZalvoBex.inc.log;

namespace ZalvoBex {
	internal class LogForm : Form {
		/// <summary>
		/// Static, so it is shared by every LogForm instance, and whichever form's timer ticks
		/// first adds and clears its entries.
		/// </summary>
		static List<LogEntity> newlogs = new List<LogEntity>();
        Log log = ZalvoBex.Log("LogForm");

		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.Timer updateTimer;
		private System.Windows.Forms.DataGridView LogDataGridView;
		private System.Windows.Forms.DataGridViewTextBoxColumn TimeStamp;
		private System.Windows.Forms.DataGridViewTextBoxColumn Level;
		private System.Windows.Forms.DataGridViewTextBoxColumn objectName;
		private System.Windows.Forms.DataGridViewTextBoxColumn Message;

        public LogForm() {
			InitializeComponent();

            LogDataGridView.AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.AllCells;

			// The handler's list below already holds what a closed window left buffered.
			lock(newlogs)
				newlogs.Clear();
			LogHandler.LogEntityAddEvent += new System.EventHandler(onLogEntityAddEvent);

			lock(log.getHandler().getLogs()) {
				foreach(LogEntity _log in log.getHandler().getLogs()) {
	                // Level is compared as a string with the name of the DEBUG enum value. The debug
	                // setting is read for each entry, so switching it changes only rows added
	                // afterwards.
	                if(!_log.Level.Equals(Log.LogType.DEBUG.ToString()) || ZalvoBex.Settings.debug)
						LogDataGridView.Rows.Add(new object[] { _log.TimeStamp, _log.Level, _log.Object, _log.Message });
				}
			}
		}

		private void onLogEntityAddEvent(object sender, EventArgs e) {
			LogEntity log = (LogEntity)sender;

			lock(newlogs)
				newlogs.Add(log);
		}

		private void onUpdateTimerTickEvent(object sender, EventArgs e) {
			lock(newlogs) {
				foreach(LogEntity _log in newlogs) {
	                if (!_log.Level.Equals(Log.LogType.DEBUG.ToString()) || ZalvoBex.Settings.debug)
	                    LogDataGridView.Rows.Add(new object[] { _log.TimeStamp, _log.Level, _log.Object, _log.Message });
				}

				// Clearing after the loop makes each buffered entry go into the grid on a single tick
				// only.
				newlogs.Clear();
			}
		}

		protected override void Dispose(bool disposing) {
			if(disposing && (components != null)) {
				components.Dispose();
			}
			// The static event would keep the closed window alive and filling the buffer.
			LogHandler.LogEntityAddEvent -= new System.EventHandler(onLogEntityAddEvent);
			base.Dispose(disposing);
		}

		private void InitializeComponent() {
			this.components = new System.ComponentModel.Container();
			System.Windows.Forms.DataGridViewCellStyle timeStampCellStyle = new System.Windows.Forms.DataGridViewCellStyle();
			System.Windows.Forms.DataGridViewCellStyle messageCellStyle = new System.Windows.Forms.DataGridViewCellStyle();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(LogForm));
			this.updateTimer = new System.Windows.Forms.Timer(this.components);
			this.LogDataGridView = new System.Windows.Forms.DataGridView();
			this.TimeStamp = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.Level = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.objectName = new System.Windows.Forms.DataGridViewTextBoxColumn();
			this.Message = new System.Windows.Forms.DataGridViewTextBoxColumn();
			((System.ComponentModel.ISupportInitialize)(this.LogDataGridView)).BeginInit();
			this.SuspendLayout();
			// 
			// updateTimer
			// 
			this.updateTimer.Enabled = true;
			this.updateTimer.Tick += new System.EventHandler(this.onUpdateTimerTickEvent);
			// 
			// LogDataGridView
			// 
			this.LogDataGridView.AllowUserToAddRows = false;
			this.LogDataGridView.AllowUserToDeleteRows = false;
			this.LogDataGridView.AllowUserToOrderColumns = true;
			this.LogDataGridView.BackgroundColor = System.Drawing.SystemColors.ControlLightLight;
			this.LogDataGridView.BorderStyle = System.Windows.Forms.BorderStyle.None;
			this.LogDataGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.LogDataGridView.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
				this.TimeStamp,
				this.Level,
				this.objectName,
				this.Message});
			this.LogDataGridView.Dock = System.Windows.Forms.DockStyle.Fill;
			this.LogDataGridView.GridColor = System.Drawing.SystemColors.Control;
			this.LogDataGridView.Location = new System.Drawing.Point(0, 0);
			this.LogDataGridView.Margin = new System.Windows.Forms.Padding(0);
			this.LogDataGridView.Name = "LogDataGridView";
			this.LogDataGridView.ReadOnly = true;
			this.LogDataGridView.RowHeadersVisible = false;
			this.LogDataGridView.RowTemplate.DefaultCellStyle.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
			this.LogDataGridView.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
			this.LogDataGridView.Size = new System.Drawing.Size(638, 425);
			this.LogDataGridView.TabIndex = 0;
			// 
			// TimeStamp
			// 
			this.TimeStamp.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
			timeStampCellStyle.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
			this.TimeStamp.DefaultCellStyle = timeStampCellStyle;
			this.TimeStamp.FillWeight = 160F;
			this.TimeStamp.HeaderText = "Date & Time";
			this.TimeStamp.Name = "TimeStamp";
			this.TimeStamp.ReadOnly = true;
			this.TimeStamp.Width = 140;
			// 
			// Level
			// 
			this.Level.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
			this.Level.FillWeight = 80F;
			this.Level.HeaderText = "Level";
			this.Level.Name = "Level";
			this.Level.ReadOnly = true;
			// 
			// objectName
			// 
			this.objectName.HeaderText = "Class";
			this.objectName.Name = "objectName";
			this.objectName.ReadOnly = true;
			// 
			// Message
			// 
			this.Message.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
			messageCellStyle.Padding = new System.Windows.Forms.Padding(0, 0, 0, 5);
			messageCellStyle.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
			this.Message.DefaultCellStyle = messageCellStyle;
			this.Message.HeaderText = "Message";
			this.Message.Name = "Message";
			this.Message.ReadOnly = true;
			// 
			// LogForm
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(638, 425);
			this.Controls.Add(this.LogDataGridView);
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.Name = "LogForm";
			this.ShowIcon = false;
			this.Text = "Log";
			((System.ComponentModel.ISupportInitialize)(this.LogDataGridView)).EndInit();
			this.ResumeLayout(false);
		}
	}
}
