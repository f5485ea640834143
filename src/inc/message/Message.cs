/*
 * Represents one outgoing message and persists it to an SQLite table. A saved flag ties the two
 * sides: each setter clears it, and save writes the row and sets it, inserting while no row id is
 * known and updating that row afterwards. Static events announce creation, status changes and mode
 * changes.
 */
using ZalvoBex.inc.log;
using Microsoft.Data.Sqlite;
using System;

namespace ZalvoBex.inc.message
{
	public class Message
	{
		public enum MessageStatus
		{
			DELETE,
			READY,
			SENT,
			FAIL,
			DELIVERY
		}
		public enum MessageMode
		{
			TELEGRAM,
			SMS,
			SLACK
		}

		private MessageMode _mode = MessageMode.SMS;
		private contacts.Contact _contact;
		private string _message;
		private MessageStatus _status;
		private DateTime _date;
		private string _uid;
		/// <summary>
		/// Zero means no row yet; save inserts first and stores SQLite's rowid, after which saves
		/// update by id.
		/// </summary>
		private long _id = 0;
		internal bool saved = false;

		public static event EventHandler MessageCreateEvent;
		public static event EventHandler StatusChangedEvent;
		public static event EventHandler ModeChangedEvent;

		public Message(MessageStatus status, contacts.Contact contact, string message)
		{
			this._contact = contact;
			this._message = message;
			this._status = status;
			// A local uid until a successful send replaces it with the gateway's uid.
			this._uid = "op-" + Guid.NewGuid().ToString();
			this._date = DateTime.Now;

			// The event is static, so one subscription hears about every message constructed this
			// way.
			if (MessageCreateEvent != null)
			{
				MessageCreateEvent(this, new EventArgs());
			}
		}

		internal Message(SqliteDataReader reader)
		{
			try
			{
				this._uid = Convert.ToString(reader["uid"]);
				this._contact = new contacts.Contact(Convert.ToString(reader["contact"]), Convert.ToString(reader["number"]));
				this._message = Convert.ToString(reader["message"]);
				// Mode and status are parsed by enum name, matching the ToString values save
				// writes; an unknown name throws.
				this._mode = (MessageMode)Enum.Parse(typeof(MessageMode), Convert.ToString(reader["mode"]));
				this._status = (MessageStatus)Enum.Parse(typeof(MessageStatus), Convert.ToString(reader["status"]));
				this._date = DateTime.Parse(Convert.ToString(reader["date"]));
				this._id = Convert.ToInt64(reader["id"]);
				// A row just read already matches the database, so it is not written back.
				this.saved = true;
			}
			catch (Exception ex)
			{
				// Rethrown with only the message text; the loader catches it, logs it and skips
				// the row.
				throw new Exception(ex.Message);
			}
		}

		internal void save(Database database)
		{
			if (!this.saved)
			{
				// Marked before writing, so a change made on another thread while the row is
				// written marks the message unsaved again and the next save writes it.
				this.saved = true;
				try
				{
					if (this._id == 0)
					{
						using SqliteCommand cmd = database.command("INSERT INTO message (uid, status, mode, message, contact, number, date) VALUES (@uid, @status, @mode, @message, @contact, @number, @date)");
						cmd.Prepare();

						cmd.Parameters.AddWithValue("@uid", this._uid);
						cmd.Parameters.AddWithValue("@status", this._status.ToString());
						cmd.Parameters.AddWithValue("@mode", this._mode.ToString());
						cmd.Parameters.AddWithValue("@contact", this._contact.name);
						cmd.Parameters.AddWithValue("@message", this._message);
						cmd.Parameters.AddWithValue("@number", this._contact.number);
						// Milliseconds are kept so DateTime.Parse reads back the same instant.
						cmd.Parameters.AddWithValue("@date", this._date.ToString("yyyy-MM-dd HH:mm:ss.fff"));

						cmd.ExecuteNonQuery();

						using SqliteCommand cmdLastInsert = database.command("SELECT last_insert_rowid();");
						object ID = cmdLastInsert.ExecuteScalar();
						// A missing or non-positive rowid leaves _id at 0 and the message unsaved,
						// so the next save takes the insert path again.
						if (ID != null && (long)ID > 0)
						{
							this._id = (long)ID;
						}
						else
						{
							this.saved = false;
						}
					}
					else
					{
						using SqliteCommand cmd = database.command("UPDATE message SET uid = @uid, status = @status, mode = @mode, contact = @contact, message = @message, number = @number, date = @date WHERE id = @id");
						cmd.Prepare();

						cmd.Parameters.AddWithValue("@uid", this._uid);
						cmd.Parameters.AddWithValue("@status", this._status.ToString());
						cmd.Parameters.AddWithValue("@mode", this._mode.ToString());
						cmd.Parameters.AddWithValue("@contact", this._contact.name);
						cmd.Parameters.AddWithValue("@message", this._message);
						cmd.Parameters.AddWithValue("@number", this._contact.number);
						cmd.Parameters.AddWithValue("@date", this._date.ToString("yyyy-MM-dd HH:mm:ss.fff"));
						cmd.Parameters.AddWithValue("@id", this._id);

						cmd.ExecuteNonQuery();
					}
				}
				catch (Exception)
				{
					// Any database error leaves the message unsaved, so the handler's next tick
					// tries again.
					this.saved = false;
				}
			}
		}

		public long id
		{
			get { return this._id; }
		}

		public string uid
		{
			get
			{
				return this._uid;
			}
			set
			{
				// Null throws; any other value, even an unchanged one, marks the message for
				// saving.
				if (value != null)
				{
					this._uid = value;
					this.saved = false;
				}
				else
				{
					throw new ArgumentNullException();
				}
			}
		}

		public contacts.Contact Contact
		{
			get
			{
				return this._contact;
			}
			set
			{
				if (value != null)
				{
					this._contact = value;
					this.saved = false;
				}
				else
				{
					throw new ArgumentNullException();
				}
			}
		}

		public string message
		{
			get
			{
				return this._message;
			}
			set
			{
				if (value != null)
				{
					this._message = value;
					this.saved = false;
				}
				else
				{
					throw new ArgumentNullException();
				}
			}
		}
		public DateTime Date
		{
			get
			{
				return this._date;
			}
			set
			{
				this._date = value;
				this.saved = false;
			}
		}
		public MessageMode mode
		{
			get
			{
				return this._mode;
			}
			set
			{
				this._mode = value;

				if (ModeChangedEvent != null)
				{
					ModeChangedEvent(this, new EventArgs());
				}

				this.saved = false;
			}
		}
		public MessageStatus status
		{
			get
			{
				return this._status;
			}
			set
			{
				this._status = value;

				// Raised on whichever thread sets the status, including gateway worker threads
				// from the handler's callbacks, and also when the value did not change.
				if (StatusChangedEvent != null)
				{
					StatusChangedEvent(this, new EventArgs());
				}

				this.saved = false;
			}
		}
	}
}
