/*
 * Talks to an HTTP gateway by GET requests whose query carries the credentials and an api action,
 * and turns each JSON reply into connection status, login status, licenses and version. Each
 * network call goes through webRequest, which refreshes that shared state, so the status getters
 * report the outcome of the latest request of any kind. A background thread repeats an empty
 * request when ten seconds pass without one. Each Async method runs its synchronous twin on a new
 * thread and invokes the callback on that thread, not the caller's.
 */
using ZalvoBex.inc.contacts;
using ZalvoBex.inc.log;
using ZalvoBex.inc.message;
using Newtonsoft.Json;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data.SqlTypes;
using System.IO;
using System.Net;
using System.Net.Security;
using System.Security.Cryptography.X509Certificates;
using System.Threading;
using System.Web;

namespace ZalvoBex.inc.gateway
{
	public class SMSGatewayAPI
	{
		public enum SendMessageStatus
		{
			MESSAGE_FAIL,
			NUMBER_FAIL,
			OK,
			UNKNOW
		}

		public enum CheckMessageStatus
		{
			SENT,
			FAIL,
			WAIT,
			UNTRACEABLE,
			UNKNOW
		}
		public enum ConnectionStatus
		{
			OK,
			NOAPI,
			TIMEOUT,
			NO_CONNECTION
		}
		public enum LoginStatus
		{
			SUCCESFUL,
			FORBIDDEN,
			INCORRECT,
			NO_CONNECTION
		}

		private string host;
		private string username;
		private string password;
		private bool useSSL;
		/// <summary>
		/// Set by webRequest before each attempt; the keep-alive thread reads it to decide when to
		/// poll.
		/// </summary>
		private DateTime lastRequestTime;
		private Log log;
		private Dictionary<string, bool> license;
		/// <summary>
		/// The gateway's reported version, or null after a reply whose version string fails to
		/// parse.
		/// </summary>
		private Version version;
		private LoginStatus loginStatus;
		private ConnectionStatus connectionStatus;
		private List<Contact> contacts;
		private List<Group> groups;

		public SMSGatewayAPI()
		{
			this.lastRequestTime = DateTime.Now;
			this.license = new Dictionary<string, bool>();
			this.version = new Version("0.0.0.1");

			this.loginStatus = LoginStatus.NO_CONNECTION;
			this.connectionStatus = ConnectionStatus.NO_CONNECTION;

			this.contacts = new List<Contact>();
			this.groups = new List<Group>();

			this.log = ZalvoBex.Log(this.GetType().ToString());

			// The keep-alive starts at once, but its first request waits ten seconds because
			// lastRequestTime was just set to now.
			this.updateConnection();
		}

		private void updateConnection()
		{
			Thread thread = new Thread(() =>
			{
				while (this != null)
				{
					// Negative once the last request is more than 10000 ms old: after a request at
					// t = 0 s, the next poll comes at the first check past t = 10 s, and any other
					// call in between pushes it back.
					int flagConnection = DateTime.Compare(this.lastRequestTime.AddMilliseconds(10000), DateTime.Now);

					if (flagConnection == -1)
					{
						// An empty table still gets the credentials, so this poll refreshes login
						// status and licenses too.
						this.webRequest(new Hashtable());
					}

					Thread.Sleep(1000);
				}
			});
			thread.SetApartmentState(ApartmentState.STA);
			// A background thread, so the polling ends with the application.
			thread.IsBackground = true;
			thread.Start();
		}

		/// <summary>
		/// Keys the gateway did not send and keys it reported as false both give false; a null name
		/// throws on ToUpper.
		/// </summary>
		public bool hasLicense(string license)
		{
			license = license.ToUpper();
			return (this.license.ContainsKey(license) && this.license[license]);
		}

		public Version getVersion()
		{
			return this.version;
		}

		public void changeConnectData(string host, string username, string password, bool useSSL)
		{
			this.host = host;
			this.username = username;
			this.password = password;
			this.useSSL = useSSL;

			// All four values are set before this single request, so its result reflects host and
			// credentials together.
			this.webRequest(new Hashtable());
		}
		public void changeConnectDataAsync(string host, string username, string password, bool useSSL)
		{

			Thread thread = new Thread(() =>
			{
				this.changeConnectData(host, username, password, useSSL);
			});
			thread.Start();
		}
		public ConnectionStatus connect(string host)
		{
			this.host = host;
			// Only the host changes; earlier credentials are still sent, so the connection can be
			// OK while login is not SUCCESFUL.
			this.webRequest(new Hashtable());

			if (this.connectionStatus == ConnectionStatus.OK)
			{
				this.log.info("Connected to " + host);
			}

			return this.connectionStatus;
		}
		public void connectAsync(string host, Action<ConnectionStatus> callback)
		{
			Thread thread = new Thread(() =>
			{
				ConnectionStatus status = this.connect(host);

				if (callback != null)
				{
					callback(status);
				}
			});
			thread.Start();
		}
		public LoginStatus login(string username, string password)
		{
			this.username = username;
			this.password = password;
			this.webRequest(new Hashtable());
			return this.loginStatus;
		}
		public void loginAsync(string username, string password, Action<LoginStatus> callback)
		{
			Thread thread = new Thread(() =>
			{
				LoginStatus status = this.login(username, password);

				if (callback != null)
				{
					callback(status);
				}
			});
			thread.Start();
		}

		public ConnectionStatus getConnectionStatus()
		{
			return this.connectionStatus;
		}

		public LoginStatus getLoginStatus()
		{
			return this.loginStatus;
		}

		public bool sendMessage(Message message)
		{
			Hashtable args = new Hashtable();
			args["api"] = "send";
			// The mode goes in lower case, so MessageMode.SMS becomes "sms".
			args["mode"] = message.mode.ToString().ToLower();
			args["number"] = message.Contact.number;
			args["message"] = HttpUtility.UrlEncode(message.message);

			APImessage results = this.webRequest(args);

			// When the request fails outright the message status is left untouched; only an actual
			// reply counts as success or failure.
			if (results != null)
			{
				// A missing uid or the literal "false" means the send was rejected; otherwise the
				// gateway's uid replaces the local one so checkMessageStatus can find it.
				if (results.send.uid != null && !results.send.uid.Equals("false"))
				{
					message.status = Message.MessageStatus.DELIVERY;
					message.uid = results.send.uid;
					this.log.info("Message to '" + message.Contact.name + "' has been transmitted");
					return true;
				}
				else
				{
					message.status = Message.MessageStatus.FAIL;
					this.log.warning("Message to '" + message.Contact.name + "' has Failed");
				}
			}
			return false;
		}
		public void sendMessageAsync(Message message, Action<Message, bool> callback)
		{
			Thread thread = new Thread(() =>
			{
				bool sendCorrect = this.sendMessage(message);

				if (callback != null)
				{
					callback(message, sendCorrect);
				}
			});
			thread.Start();
		}

		public CheckMessageStatus checkMessageStatus(Message message)
		{
			Hashtable args = new Hashtable();
			args["api"] = "check";
			args["uid"] = message.uid;

			APImessage results = this.webRequest(args);

			// Any reply outside the four known words, or no reply at all, yields UNKNOW.
			if (results != null && results.check != null)
			{
				if (results.check.Equals("sent")) return CheckMessageStatus.SENT;
				else if (results.check.Equals("fail")) return CheckMessageStatus.FAIL;
				else if (results.check.Equals("wait")) return CheckMessageStatus.WAIT;
				else if (results.check.Equals("untraceable")) return CheckMessageStatus.UNTRACEABLE;
			}

			return CheckMessageStatus.UNKNOW;
		}
		public void checkMessageStatusAsync(Message message, Action<Message, CheckMessageStatus> callback)
		{
			Thread thread = new Thread(() =>
			{
				CheckMessageStatus checkMessageStatus = this.checkMessageStatus(message);

				if (callback != null)
				{
					callback(message, checkMessageStatus);
				}
			});
			thread.Start();
		}
		public List<Group> getGatewayGroups()
		{
			List<Group> groups = new List<Group>();

			Hashtable args = new Hashtable();
			args["api"] = "groups";

			APImessage results = this.webRequest(args);

			if (results != null && results.groups != null)
			{
				// Group names and each member's name and number are kept; ids and emails are
				// dropped, and a failed request gives an empty list.
				foreach (APImessage.Group apiGroup in results.groups.Values)
				{
					List<Contact> contacts = new List<Contact>();

					foreach (APImessage.Contact apiContact in apiGroup.contacts.Values)
					{
						contacts.Add(new Contact(apiContact.name, apiContact.number));
					}

					groups.Add(new Group(apiGroup.name, contacts));
				}
			}

			return groups;
		}
		public void getGatewayGroupsAsync(Action<List<Group>> callback)
		{
			Thread thread = new Thread(() =>
			{
				callback(this.getGatewayGroups());
			});
			thread.Start();
		}
		public List<Contact> getGatewayContacts()
		{
			List<Contact> contacts = new List<Contact>();

			Hashtable args = new Hashtable();
			args["api"] = "contacts";

			APImessage results = this.webRequest(args);

			if (results != null && results.contacts != null)
			{
				foreach (APImessage.Contact apiContact in results.contacts)
				{
					contacts.Add(new Contact(apiContact.name, apiContact.number));
				}
			}

			return contacts;
		}
		public void getGatewayContactsAsync(Action<List<Contact>> callback)
		{
			Thread thread = new Thread(() =>
			{
				callback(this.getGatewayContacts());
			});
			thread.Start();
		}
		/// <summary>
		/// Any login word other than the three known ones maps to NO_CONNECTION.
		/// </summary>
		private void updateVariables(APImessage message)
		{
			if (message.login.Equals("successful"))
			{
				this.loginStatus = LoginStatus.SUCCESFUL;
			}
			else if (message.login.Equals("forbidden"))
			{
				this.loginStatus = LoginStatus.FORBIDDEN;
			}
			else if (message.login.Equals("incorrect"))
			{
				this.loginStatus = LoginStatus.INCORRECT;
			}
			else
			{
				this.loginStatus = LoginStatus.NO_CONNECTION;
			}

			// Licenses are replaced, not merged. Two keys differing only in case make Add throw,
			// which webRequest reports as NOAPI.
			this.license.Clear();
			foreach (KeyValuePair<string, bool> entry in message.license)
			{
				this.license.Add(entry.Key.ToUpper(), entry.Value);
			}

			// TryParse writes null on failure, replacing the previous version; an omitted version
			// parses the default "0.0.1".
			Version.TryParse(message.version, out this.version);
		}

		private APImessage webRequest(Hashtable args)
		{
			args["username"] = HttpUtility.UrlEncode(this.username);
			args["password"] = HttpUtility.UrlEncode(this.password);

			string protocol = "http://";
			if (useSSL)
			{
				protocol = "https://";
			}

			String connect = protocol + host + "/outlook.php";
			int flag = 0;
			foreach (DictionaryEntry arg in args)
			{
				// Joined in the hashtable's unspecified enumeration order, the first with "?" and
				// the rest with "&", e.g. ?api=check&uid=..&username=..&password=.. in any order.
				connect += (flag++ == 0 ? "?" : "&") + arg.Key + "=" + arg.Value;
			}

			try
			{
				// Set before the call, so even a failed attempt delays the next keep-alive poll by
				// ten seconds.
				this.lastRequestTime = DateTime.Now;

				HttpWebRequest request = (HttpWebRequest)WebRequest.Create(connect);
				request.Timeout = 1000;
				request.Credentials = CredentialCache.DefaultCredentials;
				request.ServerCertificateValidationCallback = new RemoteCertificateValidationCallback(ValidateServerCertificate);

				HttpWebResponse response = (HttpWebResponse)request.GetResponse();
				Stream dataStream = response.GetResponseStream();

				StreamReader reader = new StreamReader(dataStream);
				string content = reader.ReadToEnd();
				// Closing the response frees its connection for the next request.
				response.Close();
				APImessage message;

				try
				{
					// Invalid JSON, or a reply updateVariables cannot process, lands in the catch
					// below: the server answered, but not as the API.
					message = JsonConvert.DeserializeObject<APImessage>(content);
					this.connectionStatus = ConnectionStatus.OK;
					this.updateVariables(message);
					return message;

				}
				catch (Exception ex)
				{
					this.log.warning("JSON DeserializeObject: " + ex.Message);
					this.connectionStatus = ConnectionStatus.NOAPI;
					this.loginStatus = LoginStatus.NO_CONNECTION;
				}
			}
			catch (WebException ex)
			{
				// GetResponse also throws WebException for HTTP error statuses, so those fall into
				// the NO_CONNECTION branch.
				if (ex.Status == WebExceptionStatus.Timeout)
				{
					this.log.warning("Http request timeout exception: " + ex.Message);
					this.connectionStatus = ConnectionStatus.TIMEOUT;
					this.loginStatus = LoginStatus.NO_CONNECTION;
				}
				else
				{
					this.log.warning("GET Exception: " + ex.Message);
					this.connectionStatus = ConnectionStatus.NO_CONNECTION;
					this.loginStatus = LoginStatus.NO_CONNECTION;
				}
			}
			catch (Exception ex)
			{
				this.log.error("GET Exception: " + ex.Message);
				this.connectionStatus = ConnectionStatus.NO_CONNECTION;
				this.loginStatus = LoginStatus.NO_CONNECTION;
			}

			return null;
		}

		/// <summary>
		/// A certificate is accepted only when no policy errors were reported, so an untrusted or
		/// mismatched certificate fails the HTTPS request.
		/// </summary>
		public static bool ValidateServerCertificate(object sender, X509Certificate certificate, X509Chain chain, SslPolicyErrors sslPolicyErrors)
		{
			return sslPolicyErrors == SslPolicyErrors.None;
		}
	}
}
