/*
 * The add-in itself (VSTO's ThisAddIn). Startup creates the shared parts in the order they need
 * each other: the log handler, the language, the database, the SMS gateway, the message handler
 * and the windows. Every class reaches them through the static members below.
 */
using System;
using System.Globalization;
using System.IO;
using ZalvoBex.form;
using ZalvoBex.inc.gateway;
using ZalvoBex.inc.language;
using ZalvoBex.inc.log;
using ZalvoBex.inc.message;
using Office = Microsoft.Office.Core;
using Outlook = Microsoft.Office.Interop.Outlook;

namespace ZalvoBex
{
    public sealed partial class ZalvoBex : Microsoft.Office.Tools.Outlook.OutlookAddInBase
    {
        /// <summary>
        /// This is the host Outlook application, taken from the VSTO host in the constructor. App()
        /// returns it through Globals.
        /// </summary>
        internal Outlook.Application Application;

        /// <summary>
        /// These are static, so every form and class shares one instance of each. They stay null
        /// until Startup runs, and the accessors below return them unchanged, so a call made
        /// earlier gets null.
        /// </summary>
        private static LogHandler logHandler;
        private static Language language;
        private static SMSGatewayAPI smsGateway;
        private static Database database;
        private static MessageHandler messageHandler;
        private static Forms forms;

        public ZalvoBex(Microsoft.Office.Tools.Outlook.Factory factory, IServiceProvider serviceProvider) : base(factory, serviceProvider)
        {
            // Globals is set before Startup so that App() and other Globals users work from the
            // first event on.
            Globals.Factory = factory;
            Globals.ZalvoBex = this;
            this.Application = this.GetHostItem<Outlook.Application>();

            this.Startup += new EventHandler(ZalvoBex_Startup);
        }

        private void ZalvoBex_Startup(object sender, EventArgs e)
        {
            // This is the per-user roaming application data folder plus "ZalvoBex". The log files
            // go into its "log" subfolder, and the SQLite database file sits directly in it.
            string dataDirectory = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "ZalvoBex");

            logHandler = new LogHandler(Path.Combine(dataDirectory, "log"));
            logHandler.deleteOldLogFiles();

            // "de-DE" gives the resource de_DE; a culture without its own file gets English.
            try
            {
                language = new Language(CultureInfo.CurrentUICulture.Name.Replace("-", "_"));
            }
            catch (LanguageFileNotFoundException)
            {
                // The fallback is not guarded. If the English file is missing too, the exception
                // leaves Startup, and the gateway, message handler and forms are never created.
                language = new Language("en_EN");
            }

            database = new Database(dataDirectory, "ZalvoBex.sqlite");

            smsGateway = new SMSGatewayAPI();
            // This starts the connection with the stored address, user, password and SSL flag.
            // Nothing here waits for it, so the message handler and forms are created while it may
            // still be connecting.
            smsGateway.changeConnectDataAsync(Settings.gw_ip, Settings.gw_user, Settings.gw_password, Settings.gw_use_ssl);

            messageHandler = new MessageHandler();
            forms = new Forms();
        }

        protected override Office.IRibbonExtensibility CreateRibbonExtensibilityObject()
        {
            return new Ribbon();
        }

        /// <summary>
        /// Each call creates a new Log that writes through the one shared handler under the given
        /// object name.
        /// </summary>
        public static inc.log.Log Log(string objectName)
        {
            return new inc.log.Log(logHandler, objectName);
        }

        internal static Properties.Settings Settings
        {
            get { return Properties.Settings.Default; }
        }

        public static SMSGatewayAPI SMSGateway
        {
            get { return smsGateway; }
        }

        internal static Database Database
        {
            get { return database; }
        }

        public static MessageHandler Sender
        {
            get { return messageHandler; }
        }

        internal static Forms Forms
        {
            get { return forms; }
        }

        /// <summary>
        /// This delegates to the language chosen at Startup; calling it before Startup has set the
        /// language throws a NullReferenceException.
        /// </summary>
        public static string getLanguageText(string id)
        {
            return language.get(id);
        }

        public static Outlook.Application App()
        {
            return Globals.ZalvoBex.Application;
        }
    }
}
