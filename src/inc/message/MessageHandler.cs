/*
 * Keeps the in-memory list of messages and drives them through the gateway on a one-second timer.
 * Each tick sends at most one READY message, or else checks the delivery of one DELIVERY message
 * in turn, then writes unsaved messages to SQLite. The list is filled from the database on a
 * background thread at start-up, and the methods that walk or change it lock on the list itself.
 */
using ZalvoBex.inc.gateway;
using ZalvoBex.inc.log;
using Microsoft.Data.Sqlite;
using System;
using System.Collections.Generic;
using System.Windows.Threading;

namespace ZalvoBex.inc.message
{
	public class MessageHandler
	{
		private List<Message> messages;
		private static DispatcherTimer updateTimer;
		private Log log;
		private SMSGatewayAPI gateway;
		private Database database;
		/// <summary>
		/// Position of the next DELIVERY message to check; it is reset to 0 once it passes the end
		/// of that list.
		/// </summary>
		private int deliveryIndex;

		public MessageHandler()
		{
			this.messages = new List<Message>();

			this.deliveryIndex = 0;
			this.log = ZalvoBex.Log(this.GetType().ToString());
			this.gateway = ZalvoBex.SMSGateway;
			this.database = ZalvoBex.Database;

			if (this.database.isOpen)
			{
				// Created before the timer and loader start, so both find the table in place.
				SqliteCommand cmdMessageTBL = this.database.command("CREATE TABLE IF NOT EXISTS 'message' ( `id` INTEGER PRIMARY KEY AUTOINCREMENT, `uid` varchar ( 32 ) UNIQUE, `date` datetime, `status` varchar ( 16 ), `mode` varchar ( 32 ), `contact` varchar ( 32 ), `number` varchar ( 32 ), `message` text )");
				cmdMessageTBL.ExecuteNonQuery();
			}

			updateTimer = new DispatcherTimer(DispatcherPriority.SystemIdle);
			updateTimer.Tick += new EventHandler(this.onTickEvent);
			updateTimer.Interval = TimeSpan.FromMilliseconds(1000);
			updateTimer.Start();

			System.Threading.Thread thread = new System.Threading.Thread(() => {
				this.loadMessagesFromSQLite();
			});
			thread.Start();
		}
		//Message callback
		private void onCheckMessageStatusEvent(Message message, SMSGatewayAPI.CheckMessageStatus status)
		{
			// Runs on a gateway worker thread. WAIT and UNKNOW leave the status as it was, so the
			// message is checked again on a later pass; UNTRACEABLE marks it DELETE, which the
			// loader skips on the next start.
			Message.MessageStatus oldStatus = message.status;

			if (status == SMSGatewayAPI.CheckMessageStatus.SENT)
			{
				message.status = Message.MessageStatus.SENT;
			}
			else if (status == SMSGatewayAPI.CheckMessageStatus.FAIL)
			{
				message.status = Message.MessageStatus.FAIL;
			}
			else if (status == SMSGatewayAPI.CheckMessageStatus.UNTRACEABLE)
			{
				message.status = Message.MessageStatus.DELETE;
			}

			if (oldStatus != message.status)
			{
				log.info("type='message' action='update status' uid='" + message.uid + "' status.old='" + oldStatus.ToString().ToLower() + "' status.new='" + message.status.ToString().ToLower() + "'");
			}
		}
		internal void onDeliveryMessageEvent(Message message, bool delivery)
		{
			// On failure nothing changes here: sendMessage has already set FAIL on a rejected
			// send, and without any reply the message stays READY and is sent again on a later
			// tick.
			if (delivery)
			{
				message.status = Message.MessageStatus.DELIVERY;
			}
		}
		//tickEvent
		private void onTickEvent(object sender, EventArgs e)
		{
			if (this.gateway.getConnectionStatus() == SMSGatewayAPI.ConnectionStatus.OK)
			{
				//READY
				if (this.get(Message.MessageStatus.READY).Count > 0)
				{
					// Only the first READY message goes out per tick, and deliveries are not
					// checked while any message waits to be sent.
					this.gateway.sendMessageAsync(this.get(Message.MessageStatus.READY)[0], this.onDeliveryMessageEvent);
				}
				//DELIVERY CHECK
				else if (this.get(Message.MessageStatus.DELIVERY).Count > 0)
				{

					// Round-robin over DELIVERY messages: with three of them, ticks check indices
					// 0, 1 and 2, the fourth tick resets to 0 without checking, and the fifth
					// checks index 0 again.
					if (this.get(Message.MessageStatus.DELIVERY).Count > this.deliveryIndex)
					{
						this.gateway.checkMessageStatusAsync(this.get(Message.MessageStatus.DELIVERY)[this.deliveryIndex++], this.onCheckMessageStatusEvent);
					}
					else
					{
						this.deliveryIndex = 0;
					}
				}
				else
				{
					this.deliveryIndex = 0;
				}
			}

			//SQLITE
			if (this.database.isOpen)
			{
				// The same lock as the background load, which also uses the connection.
				lock (this.messages)
				{
					// get() returns the live list, so only the surrounding lock keeps this
					// iteration consistent.
					foreach (Message element in this.get())
					{
						if (element != null && !element.saved)
						{
							element.save(this.database);
						}
					}
				}
			}
		}

		public void create(Message message)
		{
			if (message == null)
			{
				throw new ArgumentNullException();
			}

			lock (this.messages)
				this.messages.Add(message);
			this.log.info("type='message' action='create' uid='" + message.uid + "'");
		}
		public List<Message> get(Message.MessageStatus status)
		{
			// A fresh list, so callers may iterate it while messages are added.
			List<Message> messages = new List<Message>();

			lock (this.messages)
			{
				foreach (Message message in this.messages)
				{
					if (message.status == status)
					{
						messages.Add(message);
					}
				}
			}

			return messages;
		}
		/// <summary>
		/// Hands out the live list itself; callers that iterate it must lock on it as the timer
		/// tick does.
		/// </summary>
		public List<Message> get()
		{
			return this.messages;
		}

		public Message getUID(string uid)
		{
			lock (this.messages)
			{
				foreach(Message message in this.messages)
				{
					// First match wins; null when no message carries this uid.
					if (message.uid.Equals(uid))
					{
						return message;
					}
				}
			}

			return null;
		}

		//SQLITE
		private void loadMessagesFromSQLite()
		{
			if (database.isOpen)
			{
				// Held while reading, so the timer tick neither walks the list nor saves over the
				// connection meanwhile.
				lock (this.messages)
				{
					using SqliteCommand cmd = database.command("SELECT * FROM message WHERE NOT status='" + Message.MessageStatus.DELETE.ToString() + "'");
					using SqliteDataReader reader = cmd.ExecuteReader();

					while (reader.Read())
					{
						try
						{
							Message message = new Message(reader);
							this.messages.Add(message);
						}
						catch (Exception ex)
						{
							this.log.error("Cannot load Message from Database: " + ex.Message);
						}
					}
				}
			}
			else
			{
				this.log.error("Cannot open Database");
			}
		}
	}
}
