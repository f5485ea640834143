/*
 * The add-in's ribbon as Ribbon XML: one group with the Send, History, Settings and Info buttons,
 * each calling the Forms method of its window.
 */
using Office = Microsoft.Office.Core;
using Outlook = Microsoft.Office.Interop.Outlook;

namespace ZalvoBex
{
    public class Ribbon : Office.IRibbonExtensibility
    {
        private const string customUI =
            "<customUI xmlns=\"http://schemas.microsoft.com/office/2009/07/customui\">" +
            "<ribbon><tabs><tab idMso=\"TabMail\"><group id=\"ZalvoBexGroup\" label=\"SMS Gateway\">" +
            "<button id=\"sendButton\" label=\"Send\" size=\"large\" onAction=\"onSendButtonClick\"/>" +
            "<button id=\"historyButton\" label=\"History\" size=\"large\" onAction=\"onHistoryButtonClick\"/>" +
            "<button id=\"settingsButton\" label=\"Settings\" size=\"large\" onAction=\"onSettingsButtonClick\"/>" +
            "<button id=\"infoButton\" label=\"Info\" size=\"large\" onAction=\"onInfoButtonClick\"/>" +
            "</group></tab></tabs></ribbon></customUI>";

        public string GetCustomUI(string ribbonID)
        {
            return customUI;
        }

        public void onSendButtonClick(Office.IRibbonControl control)
        {
            SendForm sendForm = ZalvoBex.Forms.openSend();
            if (sendForm != null)
            {
                // The contacts selected in the active explorer become receivers; as in the Send
                // window's list, only those with a mobile number.
                foreach (object item in ZalvoBex.App().ActiveExplorer().Selection)
                {
                    if (item is Outlook.ContactItem && ((Outlook.ContactItem)item).MobileTelephoneNumber != null)
                    {
                        sendForm.addReceiver((Outlook.ContactItem)item);
                    }
                }
            }
        }

        public void onHistoryButtonClick(Office.IRibbonControl control)
        {
            ZalvoBex.Forms.openHistory();
        }

        public void onSettingsButtonClick(Office.IRibbonControl control)
        {
            ZalvoBex.Forms.openSettings();
        }

        public void onInfoButtonClick(Office.IRibbonControl control)
        {
            ZalvoBex.Forms.openInfo();
        }
    }
}
