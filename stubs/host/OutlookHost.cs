/*
 * Stand-in for Outlook, which can't run here. It does Outlook's part for the add-in and no more:
 * creates it with a stand-in Application whose Contacts folder holds the contacts of a text file
 * ("name;mobile" a line), raises Startup, shows a button for each button of the add-in's Ribbon
 * XML and the contact list (its selection is the active explorer's Selection), runs the Windows
 * Forms message loop while pumping the WPF dispatcher as Outlook's loop does on Windows, and raises
 * Shutdown and ends the process when its window closes.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Windows.Threading;
using System.Xml.Linq;
using Microsoft.Office.Interop.Outlook;
using Office = Microsoft.Office.Core;

namespace OutlookHost
{
    public class HostWindow : Form, IServiceProvider
    {
        public Microsoft.Office.Interop.Outlook.Application Application { get; } = new Microsoft.Office.Interop.Outlook.Application();
        public ZalvoBex.ZalvoBex AddIn { get; }
        public FlowLayoutPanel Buttons { get; } = new FlowLayoutPanel();
        public ListBox Contacts { get; } = new ListBox();
        private readonly Office.IRibbonExtensibility ribbon;

        public HostWindow(string contactsFile)
        {
            Text = "Outlook (stand-in)";
            ClientSize = new System.Drawing.Size(420, 300);

            MAPIFolder contactsFolder = new MAPIFolder();
            if (contactsFile != null)
            {
                foreach (string line in File.ReadAllLines(contactsFile).Where(l => l.Trim().Length > 0))
                {
                    string[] parts = line.Split(';');
                    contactsFolder.Items.Add(new ContactItem { FullName = parts[0].Trim(), MobileTelephoneNumber = parts.Length > 1 && parts[1].Trim().Length > 0 ? parts[1].Trim() : null });
                }
            }
            NameSpace session = new NameSpace();
            session.Folders[OlDefaultFolders.olFolderContacts] = contactsFolder;
            Application.Version = "16.0.0.0";
            Application.Explorer = new Explorer { Session = session };

            AddIn = new ZalvoBex.ZalvoBex(new Microsoft.Office.Tools.Outlook.Factory(), this);
            AddIn.OnStartup();
            ribbon = AddIn.RequestRibbon();

            Buttons.Dock = DockStyle.Top;
            Buttons.Height = 40;
            foreach (XElement button in XDocument.Parse(ribbon.GetCustomUI("Microsoft.Outlook.Explorer")).Descendants().Where(e => e.Name.LocalName == "button"))
            {
                Button b = new Button { Text = (string)button.Attribute("label"), Name = (string)button.Attribute("id"), AutoSize = true };
                string onAction = (string)button.Attribute("onAction");
                b.Click += (s, e) =>
                {
                    // Like Office, an error in a ribbon callback is reported, not fatal.
                    try { ribbon.GetType().GetMethod(onAction).Invoke(ribbon, new object[] { new RibbonControl(b.Name) }); }
                    catch (System.Reflection.TargetInvocationException ex) { Console.Error.WriteLine(ex.InnerException); }
                };
                Buttons.Controls.Add(b);
            }

            Contacts.Dock = DockStyle.Fill;
            Contacts.SelectionMode = SelectionMode.MultiExtended;
            Contacts.DisplayMember = "FullName";
            Contacts.Items.AddRange(contactsFolder.Items.ToArray());
            Contacts.SelectedIndexChanged += (s, e) =>
            {
                Application.Explorer.Selection.Clear();
                Application.Explorer.Selection.AddRange(Contacts.SelectedItems.Cast<object>());
            };
            Controls.Add(Contacts);
            Controls.Add(Buttons);

            // Outlook's message loop also runs the dispatcher of its thread; Mono's does not.
            Timer dispatcherPump = new Timer { Interval = 100, Enabled = true };
            dispatcherPump.Tick += (s, e) =>
            {
                DispatcherFrame frame = new DispatcherFrame();
                Dispatcher.CurrentDispatcher.BeginInvoke(DispatcherPriority.SystemIdle, new Action(() => frame.Continue = false));
                Dispatcher.PushFrame(frame);
            };
            FormClosed += (s, e) => AddIn.OnShutdown();
        }

        public object GetService(Type serviceType)
        {
            return serviceType == typeof(Microsoft.Office.Interop.Outlook.Application) ? Application : null;
        }

        [STAThread]
        public static void Main(string[] args)
        {
            System.Windows.Forms.Application.Run(new HostWindow(args.Length > 0 ? args[0] : null));
            // The add-in's gateway polling thread never ends by itself.
            Environment.Exit(0);
        }
    }

    class RibbonControl : Office.IRibbonControl
    {
        public RibbonControl(string id)
        {
            Id = id;
        }

        public string Id { get; }
    }
}
