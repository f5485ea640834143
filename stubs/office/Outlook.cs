/*
 * Stand-in for Outlook's interop types (Microsoft.Office.Interop.Outlook), which need a running
 * Outlook. Only the members the add-in calls; the host stand-in (stubs/host) fills them.
 */
using System.Collections.Generic;

namespace Microsoft.Office.Interop.Outlook
{
    public enum OlDefaultFolders
    {
        olFolderContacts = 10
    }

    public class Application
    {
        public string Version { get; set; }
        public Explorer Explorer { get; set; }

        public Explorer ActiveExplorer()
        {
            return Explorer;
        }
    }

    public class Explorer
    {
        public NameSpace Session { get; set; }
        public Selection Selection { get; } = new Selection();
    }

    public class Inspector
    {
    }

    public class Selection : List<object>
    {
    }

    public class NameSpace
    {
        public Dictionary<OlDefaultFolders, MAPIFolder> Folders { get; } = new Dictionary<OlDefaultFolders, MAPIFolder>();

        public MAPIFolder GetDefaultFolder(OlDefaultFolders folder)
        {
            return Folders[folder];
        }
    }

    public class MAPIFolder
    {
        public Items Items { get; } = new Items();
    }

    public class Items : List<object>
    {
    }

    public class ContactItem
    {
        public string FullName { get; set; }
        public string MobileTelephoneNumber { get; set; }
        // The host's contacts have no company.
        public string FullNameAndCompany
        {
            get { return FullName; }
        }
    }
}
