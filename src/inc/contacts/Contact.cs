/*
 * Holds a contact's name, id and phone number, and normalizes every assigned number to digits
 * only.
 */
using System.Collections.Generic;
using System.Text.RegularExpressions;

namespace ZalvoBex.inc.contacts
{
    public class Contact
    {
        public static Dictionary<string, Contact> contacts = new Dictionary<string, Contact>();

        private string _number;

        public string name { get; set; }
        public string id { get; set; }

        public Contact(string name,  string number)
        {
            this.name = name;
            this.number = number;
        }

        public string number
        {
            get
            {
                return this._number;
            }
            set
            {
                this._number = convertNumber(value);
            }
        }

        public static string convertNumber(string number)
        {
            // A plus becomes 00 before all non-digits are stripped, so "+1 (234) 5" gives
            // "0012345". The number must not be null, since Replace is called on it.
            number = number.Replace("+", "00");
            number = Regex.Replace(number, @"[^0-9]", "");

            return number;
        }



    }
}
