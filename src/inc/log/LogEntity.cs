/*
 * Holds one log record as four text fields.
 */
namespace ZalvoBex.inc.log
{
	public class LogEntity
	{
		public string TimeStamp { get; set; }
		public string Level { get; set; }
		public string Object { get; set; }
		public string Message { get; set; }
	}
}
