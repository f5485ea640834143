/*
 * Represents one entry in the recipient list with its type, display name, secondary label and
 * contacts, plus a static record of which entry is selected.
 */
using ZalvoBex.inc.contacts;
using System;
using System.Collections.Generic;

namespace ZalvoBex.form.send
{
    public class ReceiverItem
    {
        public enum Type
        {
            OUTLOOK, SMSGATEWAY_CONTACT, CACHE, SMSGATEWAY_GROUP
        }
        /// <summary>
        /// One selection shared by all items; select replaces it, so at most one item is selected
        /// at a time.
        /// </summary>
        public static ReceiverItem selectItem;

        public static List<ReceiverItem> items = new List<ReceiverItem>();
        public Type type { get; }
        public string display { get; set; } = "";
        public string label { get; set; } = "";
        public List<Contact> contacts { get; set; } = new List<Contact>();

        public void removeContact(Contact contact)
        {
            this.contacts.Remove(contact);
            this.updateLabel();
        }

        public void addContact(Contact contact)
        {
            this.contacts.Add(contact);
            this.updateLabel();
        }

        public bool isSelected()
        {
            return selectItem == this;
        }

        /// <summary>
        /// Groups show their member count, so removing one of 3 members gives "2 Kontakte". Other
        /// types show the number only when exactly one contact remains, and otherwise keep their
        /// previous label.
        /// </summary>
        private void updateLabel()
        {
            if (type == Type.SMSGATEWAY_GROUP)
            {
                this.label = contacts.Count + " Kontakte";
            } else if(this.contacts.Count == 1)
            {
                this.label = this.contacts[0].number;
            }
        }

        public void select()
        {
            selectItem = this;
        }

        public ReceiverItem(Type t)
        {
            this.type = t;
        }
    }
}
