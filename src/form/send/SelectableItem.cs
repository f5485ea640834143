/*
 * Describes a recipient that can be chosen, a contact or a group with its contacts, and turns it
 * into a fresh ReceiverItem for the recipient list.
 */
using System.Collections.Generic;
using ZalvoBex.inc.contacts;

namespace ZalvoBex.form.send
{
    public class SelectableItem
    {
        public static List<SelectableItem> items = new List<SelectableItem>();

        private List<Contact> contacts;
        public ReceiverItem.Type type { get; }

        public string display { get; set; } = "";
        public string name { get; set; } = "";

        public SelectableItem(ReceiverItem.Type type, string name, List<Contact> contacts)
        {
            this.name = name;
            this.type = type;
            this.contacts = contacts;
            this.display = name;
            // Only groups show their size in display, for example "Team (4 Kontakte)";
            // createViewItem uses the plain name instead.
            if (this.type == ReceiverItem.Type.SMSGATEWAY_GROUP)
                this.display += " (" + contacts.Count + " Kontakte)";
        }

        public ReceiverItem createViewItem()
        {
            ReceiverItem vi = new ReceiverItem(this.type);
            vi.display = this.name;      
            if (this.type != ReceiverItem.Type.SMSGATEWAY_GROUP && this.contacts.Count == 1)
                vi.label = this.contacts[0].number;            

            // Contacts are copied one by one into the new item's own list, so removing members
            // there leaves this item's list intact, and addContact refreshes the label.
            foreach(Contact c in this.contacts)
            {
                vi.addContact(c);
            }

            return vi;
        }

    }
}
