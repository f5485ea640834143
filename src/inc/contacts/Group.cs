/*
 * Plain holder that pairs a group name with its list of contacts; the list is kept by reference.
 */
using System.Collections.Generic;

namespace ZalvoBex.inc.contacts
{
    public class Group
    {
        public string name { get; set; }
        public List<Contact> contacts { get; set; }

        public Group(string name, List<Contact> contacts)
        {
            this.name = name;
            this.contacts = contacts;
        }
    }
}
