/*
 * Maps the gateway's JSON reply; Newtonsoft.Json fills whichever fields a reply carries and leaves
 * the rest null, while version keeps "0.0.1" when the reply omits it.
 */
using System.Collections.Generic;

namespace ZalvoBex.inc.gateway
{
	public class APImessage
	{
		public string api { get; set; }
		public string login { get; set; }
		public string check { get; set; }

		public Dictionary<string, bool> license { get; set; }

		public SendStatus send { get; set; }

		public Dictionary<int, Group> groups { get; set; }

		public List<Contact> contacts { get; set; }

		public string version { get; set; } = "0.0.1";

		public APImessage() { }

		public class Group
		{
			public string name { get; set; }
			public string id { get; set; }
			public Dictionary<int, Contact> contacts { get; set; }
		}

		public class Contact
		{
			public string id { get; set; }
			public string name { get; set; }
			public string number { get; set; }
			public string email { get; set; }
		}
		public class SendStatus
		{
			public string uid { get; set; }
			public string type { get; set; }
			public bool number { get; set; }
			public bool message { get; set; }
		}
	}
}
