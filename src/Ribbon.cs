/*
 * Supplies Outlook with ribbon XML and answers its callbacks for a compose-window ribbon and an
 * explorer ribbon. GetCustomUI chooses XML by ribbon ID: a fixed embedded resource for mail
 * compose, or an embedded template that buildCertRibbonXml fills with one dropdown item per mail
 * account, recording each item ID's account name as it goes. Label, image and visibility callbacks
 * read localized strings, embedded bitmaps and user settings. The compose buttons check the open
 * message's recipients and pass it to option dialogs. The explorer's order controls store an
 * address and an account through change callbacks, which button2_Click later reads to post the
 * address to a configured server or mail it to a configured address.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Data;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using Microsoft.Office.Tools.Ribbon;
using Microsoft.Office.Interop.Outlook;
using MeldaNo.Properties;
using System.IO;
using System.Reflection;
using Exception = System.Exception;
using Outlook = Microsoft.Office.Interop.Outlook;
using Office = Microsoft.Office.Core;

namespace MeldaNo
{
    /// <summary>
    /// COM-visible because Office finds and calls the ribbon callbacks below by name through COM,
    /// so their names and signatures must match those in the ribbon XML.
    /// </summary>
    [ComVisible(true)]
    public class Ribbon : Office.IRibbonExtensibility
    {
        /// <summary>
        /// Maps dropdown item IDs ("item1", "item2", …) to account display names. It is rebuilt on
        /// each buildCertRibbonXml call and is null until the first one.
        /// </summary>
        Hashtable certDropDownIndexValues;
        /// <summary>
        /// Text last typed into the order address box, set by update_Val and read by button2_Click;
        /// empty until the user types.
        /// </summary>
        private string orderAddress = "";
        /// <summary>
        /// Display name of the account last picked in the dropdown, set by update_Addr. While it
        /// stays empty, button2_Click finds no account and sends with none.
        /// </summary>
        private string orderAccountName = "";
        /// <summary>
        /// Ribbon UI handle handed over by Ribbon_Load.
        /// </summary>
        private Microsoft.Office.Core.IRibbonUI rUI;
        /// <summary>
        /// Office calls this once per ribbon type. Ribbon IDs other than the two handled get an
        /// empty string, so no custom UI is added for them.
        /// </summary>
        public string GetCustomUI(string ribbonID)
        {
            try
            {
                ThisAddIn.debugger.debug("Getting ribbon ui for " + ribbonID);
                switch (ribbonID)
                {
                    case "Microsoft.Outlook.Mail.Compose":
						// Returns null if no embedded resource matches the name.
						return GetResourceText("MeldaNo.Ribbon.xml");
                    case "Microsoft.Outlook.Explorer":
                        return buildCertRibbonXml();
                }
                return "";
			}
            catch (Exception ex)
            {
                ThisAddIn.debugger.UncaughtException(ex, true);
                throw;
            }
        }


        /// <summary>
        /// Builds the explorer ribbon by formatting the dropdown items into placeholder {0} of the
        /// template. Because string.Format is used, any other literal braces in the template must
        /// be doubled or formatting throws FormatException.
        /// </summary>
        public string buildCertRibbonXml()
        {
            try
            {
                string xml = GetResourceText("MeldaNo.Ribbon1.xml");

                Accounts ac = Globals.ThisAddIn.Application.Session.Accounts;
                string dropdownXML = "";
                int items = 1;
                // Replaced rather than cleared, so IDs from an earlier build never linger. IDs
                // restart at item1 each time.
                certDropDownIndexValues = new Hashtable();

                foreach (Account acct in ac)
                {
                    string name = acct.DisplayName;
                    // Display names are escaped because they are placed inside an XML attribute.
                    // For example, an account named "A & B" becomes label='A &amp; B'.
                    dropdownXML += "<item id='item" + items.ToString() + "' label='" + System.Security.SecurityElement.Escape(name) + "' />";
                    // Keys are always unique because the counter increments per account, but two
                    // accounts with the same display name both map to that same name here.
                    certDropDownIndexValues.Add("item" + items.ToString(), name);
                    items++;
                }

                return string.Format(xml, dropdownXML);
            }
            catch (Exception ex)
            {
                ThisAddIn.debugger.UncaughtException(ex, true);
                throw;
            }
        }

        #region Ribbon Callbacks

        /// <summary>
        /// Stores the ribbon handle both on this object and on the add-in, so code outside this
        /// class can reach the same IRibbonUI.
        /// </summary>
        public void Ribbon_Load(Microsoft.Office.Core.IRibbonUI ribbonUI)
		{
		    try
		    {
		        Globals.ThisAddIn.rUI = this.rUI=  ribbonUI;
            }
		    catch (Exception ex)
		    {
		        ThisAddIn.debugger.UncaughtException(ex, true);
		        throw;
		    }
		}

        /// <summary>
        /// Maps each known control ID to a localization key. Any other ID gets an empty label
        /// rather than an exception.
        /// </summary>
        public string GetLabel(Office.IRibbonControl control)
        {
            try
            {
                Localization localization = Globals.ThisAddIn.getLocalization();

                switch (control.Id)
                {
                    case "ComposeRibbonGroup":
                        return localization.GetString("ComposeRibbonGroupLabel");
                    case "ComposeRibbonMsgSec":
                        return localization.GetString("ComposeRibbonButtonLabel");
                    case "RibbonSettingGroup":
                        return localization.GetString("SettingsRibbonGroupLabel");
                    case "RibbonSettingsBtn":
                        return localization.GetString("SettingsRibbonButtonLabel");
                    case "RecipCertOrderGroup":
                        return localization.GetString("SettingsRibbonOrderCertGroupLabel");
                    case "RibbonOrderCertAddress":
                        return localization.GetString("SettingsRibbonOrderCertAddressLabel");
                    case "RibbonCertOrderBtn":
                        return localization.GetString("SettingsRibbonOrderCertOrderButtonLabel");
                    case "SelfCertGroup":
                        return localization.GetString("SettingsRibbonSelfCertGroupLabel");
                    case "GetSelfCertButton":
                        return localization.GetString("SettingsRibbonSelfCertButtonLabel");
                    case "RecipCertOrderAcctList":
                        return localization.GetString("SettingsRibbonOrderCertAccountListLabel");
                    case "dsign_ribbon_button":
                        return localization.GetString("RibbonComposeDSign");
                    case "RibbonTabLabel":
                        return localization.GetString("RibbonTabLabel");
                    default:
                        return "";
                }
            }
            catch (Exception ex)
            {
                ThisAddIn.debugger.UncaughtException(ex, true);
                throw;
            }
        }


        /// <summary>
        /// Returns an embedded bitmap per control ID. null means the control shows no image.
        /// </summary>
        public Bitmap GetImage(Office.IRibbonControl control)
        {
            try
            {
                switch (control.Id)
                {
                    case "ComposeRibbonMsgSec":
                        return global::MeldaNo.Properties.Resources.secure_Image;
                    case "RibbonSettingsBtn":
                        return global::MeldaNo.Properties.Resources.settings_Image;
                    case "RibbonCertOrderBtn":
                        return Properties.Resources.cert_Order;
                    case "GetSelfCertButton":
                        return Properties.Resources.cert_List;
                    case "dsign_ribbon_button":
                        return Properties.Resources.dsignicon;
                    default:
                        return null;
                }
            }
            catch (Exception ex)
            {
                ThisAddIn.debugger.UncaughtException(ex, true);
                throw;
            }
        }

        /// <summary>
        /// Read from user settings each time Office asks, so a changed setting shows only once
        /// Office re-queries the control.
        /// </summary>
        public bool dsignribbon_visible(Office.IRibbonControl control)
        {
            try
            {
                return Properties.Settings.Default.DSigningEnabled;
            }
            catch (Exception ex)
            {
                ThisAddIn.debugger.UncaughtException(ex, true);
                throw;
            }
        }

        /// <summary>
        /// The order group is shown only when both DInternalEnabled and ShowCertOrderTool are true.
        /// </summary>
        public bool RecipCertOrderGroup_Visible(Office.IRibbonControl control)
        {
            try
            {
                return Properties.Settings.Default.DInternalEnabled && Properties.Settings.Default.ShowCertOrderTool;
            }
            catch (Exception ex)
            {
                ThisAddIn.debugger.UncaughtException(ex, true);
                throw;
            }
        }

        /// <summary>
        /// Same rule as RecipCertOrderGroup_Visible, with ShowSelfCertOrderTool as the second flag.
        /// </summary>
        public bool SelfCertGroup_Visible(Office.IRibbonControl control)
        {
            try
            {
                return Properties.Settings.Default.DInternalEnabled && Properties.Settings.Default.ShowSelfCertOrderTool;
            }
            catch (Exception ex)
            {
                ThisAddIn.debugger.UncaughtException(ex, true);
                throw;
            }
        }

        /// <summary>
        /// Runs in the compose window. Every recipient must resolve to an SMTP address and pass
        /// Form1's check before the options dialog opens. The dialog's result then selects DSign
        /// sending (Yes), storing the options on the message as user properties (OK), or nothing
        /// (any other result).
        /// </summary>
        public void ComposeRibbonMsgSec_Click(Office.IRibbonControl control)
        {
            try
            {
                ThisAddIn.debugger.trace(".");
                Localization localization = Globals.ThisAddIn.getLocalization();

                // The control's context is cast to the compose Inspector. If the open item is not
                // a mail item, the click does nothing.
                Inspector insp = control.Context as Inspector;
                MailItem message = insp.CurrentItem as MailItem;

                if (message != null)
                {
                    ThisAddIn.debugger.trace(".");
                    // Adds a placeholder recipient, then removes the entry at index Count, which
                    // is the one just added (Recipients is 1-based). The list therefore ends as it
                    // started before Count is read.
                    message.Recipients.Add("removeme");
                    message.Recipients.Remove(message.Recipients.Count);

                    if (message.Recipients.Count > 0)
                    {
                        ThisAddIn.debugger.trace(".");
                        // Resolves all recipients first, so GetSMTPAddress works on resolved
                        // entries. The first recipient without an SMTP address aborts the whole
                        // click with a message.
                        message.Recipients.ResolveAll();
                        foreach (Recipient r in message.Recipients)
                        {
                            if (Globals.ThisAddIn.GetSMTPAddress(r) == null)
                            {
                                ThisAddIn.debugger.trace(".");
                                MessageBox.Show(localization.GetString("ComposeRibbonInvalidRecipients"));
                                return;
                            }
                        }

                        Form1 form = new Form1(message, MessageSecType.SECTYPE_MANUAL_SETTINGS);
                        form.StartPosition = FormStartPosition.CenterParent;

                        if (!form.RecipientsValidated())
                        {
                            ThisAddIn.debugger.trace(".");
                            MessageBox.Show(localization.GetString("ComposeRibbonInvalidRecipients"));
                            return;
                        }

                        DialogResult result = form.ShowDialog();
                        if (result == DialogResult.Yes)
                        {
                            ThisAddIn.debugger.trace(".");
                            // The Yes result takes the DSign path, passing the DSign window the
                            // form holds.
                            ThisAddIn.SendDSign(message, form.GetDSignWindow());
                        }
                        else if (result == DialogResult.OK)
                        {
                            ThisAddIn.debugger.trace(".");

                            UserProperties sProps = null;
                            try
                            {
                                sProps = message.UserProperties;

                                // Removes every existing user property, always at index 1 since
                                // the list shifts down, so the message carries only the set
                                // written below.
                                while (sProps.Count > 0)
                                    sProps.Remove(1);

                                // SecAtGWConfirmed is written before the option values, so a
                                // failure partway leaves it set along with only the properties
                                // added before the failure.
                                sProps.Add("SecAtGWConfirmed", OlUserPropertyType.olText).Value = "yes";
                                string recipients = "";

                                foreach (Recipient r in message.Recipients)
                                    recipients += r.Address.ToLower();
                                sProps.Add("CatenatedRecipients", OlUserPropertyType.olText).Value = recipients;

                                sProps.Add("UseRR", OlUserPropertyType.olYesNo).Value = form.RequestReadReceipt();
                                sProps.Add("UseReadOnly", OlUserPropertyType.olYesNo).Value = form.UseReadOnlyOnce();
                                sProps.Add("ReadableDays", OlUserPropertyType.olText).Value = form.ReadableDays();
                                sProps.Add("ExpireUnread", OlUserPropertyType.olText).Value = form.StoreUnreadDays();
                                sProps.Add("AttachmentPreviewOnly", OlUserPropertyType.olYesNo).Value = form.GetAttachmentPreviewOnly();
                                sProps.Add("UseEncryptionService", OlUserPropertyType.olYesNo).Value = form.UseEncryptionService();
                                sProps.Add("DisableReply", OlUserPropertyType.olYesNo).Value = form.GetDisableReply();
                                sProps.Add("DisableForward", OlUserPropertyType.olYesNo).Value = form.GetDisableForward();
                                sProps.Add("NotificationLanguageSelected", OlUserPropertyType.olText).Value = form.GetlanguageSelector();
                                // One password per line, joined with CRLF.
                                sProps.Add("PasswordHeader", OlUserPropertyType.olText).Value = string.Join("\r\n", form.GetRecipientPasswords());
                                sProps.Add("RecipientLevels", OlUserPropertyType.olText).Value = form.GetRecipientLevelsJSON(message);
                            }
                            catch (Exception ex)
                            {
                                // Errors while writing properties are only logged; the click still
                                // finishes normally and the message keeps whatever was written.
                                ThisAddIn.debugger.debug(ex.ToString());
                            }
                        }
                    }
                    else
                    {
                        ThisAddIn.debugger.trace(".");
                        MessageBox.Show(localization.GetString("ComposeRibbonNoRecipients"));
                    }
                }
            }
            catch (Exception ex)
            {
                ThisAddIn.debugger.UncaughtException(ex, true);
                throw;
            }
        }

        /// <summary>
        /// Opens the WPF DSign dialog for the current mail item and, on a true dialog result,
        /// passes the closed dialog to SendDSign.
        /// </summary>
        public void dsignribbon_Click(Office.IRibbonControl control)
        {
            try
            {
                ThisAddIn.debugger.trace(".");
                Inspector insp = control.Context as Inspector;
                MailItem email = insp.CurrentItem as MailItem;

                if (email != null)
                {
                    ThisAddIn.debugger.trace(".");
                    DSign_Sender mydialog = new DSign_Sender(email);

                    // Makes Outlook's main window the WPF dialog's owner through its native
                    // handle, which CenterOwner needs.
                    var interopHelper = new System.Windows.Interop.WindowInteropHelper(mydialog);
                    interopHelper.Owner = System.Diagnostics.Process.GetCurrentProcess().MainWindowHandle;
                    mydialog.WindowStartupLocation = System.Windows.WindowStartupLocation.CenterOwner;

                    // If the dialog reports it should not start, nothing is shown.
                    if (mydialog.gonnaStart)
                    {
                        ThisAddIn.debugger.trace(".");
                        if (mydialog.ShowDialog() == true)
                        {
                            ThisAddIn.debugger.trace(".");
                            // The dialog is closed before SendDSign, so SendDSign reads the values
                            // the user left in it.
                            mydialog.Close();
                            ThisAddIn.SendDSign(email, mydialog);
                        }
                        else
                        {
                            ThisAddIn.debugger.trace(".");
                            mydialog.Close();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                ThisAddIn.debugger.UncaughtException(ex, true);
                throw;
            }
        }

        /// <summary>
        /// Editbox change callback. It only stores the text; validation happens when the order
        /// button is clicked.
        /// </summary>
        public void update_Val(Office.IRibbonControl control, string value)
        {
            try
            {
                orderAddress = value;
            }
            catch (Exception ex)
            {
                ThisAddIn.debugger.UncaughtException(ex, true);
                throw;
            }

        }

        /// <summary>
        /// Dropdown action callback. value is the selected item ID (such as "item2"), looked up in
        /// the table built by buildCertRibbonXml, so that build must have run first. An unknown ID
        /// gives null.
        /// </summary>
        public void update_Addr(Office.IRibbonControl control, string value, int index)
        {
            try
            {
                orderAccountName = (string)certDropDownIndexValues[value];
            }
            catch (Exception ex)
            {
                ThisAddIn.debugger.UncaughtException(ex, true);
                throw;
            }

        }

        /// <summary>
        /// Order button. It checks the typed address, then either posts it to the SecAtGW server
        /// (UseWebRequest) or mails it to CertificateRequestAddress, using the chosen account as
        /// sender. Success shows no message; each failure shows a localized one and stops.
        /// </summary>
        public void button2_Click(Office.IRibbonControl control)
        {
            try
            {
                ThisAddIn.debugger.trace(".");
                Localization localization = Globals.ThisAddIn.getLocalization();

                Account acct = null;

                // No break, so if several accounts share the chosen display name, the last one
                // enumerated is used.
                foreach (Account ac in Globals.ThisAddIn.Application.Session.Accounts)
                    if (ac.DisplayName == orderAccountName)
                        acct = ac;

                string invalidAddressText = localization.GetString("CertRequestInvalidAddress");
                string[] addressParts = orderAddress.Split(new char[] { '@' });
                if (addressParts.Length != 2 || addressParts[0].Length < 1)
                {
                    ThisAddIn.debugger.trace(".");
                    MessageBox.Show(invalidAddressText);
                    return;
                }

                // The domain must have at least two dot-separated labels, none empty. "b.c"
                // passes, while "b" fails the count and "b..c" or "b.c." fail the empty-label
                // loop.
                string[] domainParts = addressParts[1].Split(new[] { '.' });
                if (domainParts.Length < 2)
                {
                    ThisAddIn.debugger.trace(".");
                    MessageBox.Show(invalidAddressText);
                    return;
                }
                foreach (string domainPart in domainParts)
                    if (domainPart.Length == 0)
                    {
                        ThisAddIn.debugger.trace(".");
                        MessageBox.Show(invalidAddressText);
                        return;
                    }

                // Repeats the single-'@', non-empty-local-part condition on the raw text.
                if (orderAddress != "" && orderAddress.IndexOf("@") == orderAddress.LastIndexOf("@") && orderAddress.IndexOf("@") > 0)
                {
                    ThisAddIn.debugger.trace(".");

                    if (MeldaNo.Properties.Settings.Default.UseWebRequest)
                    {
                        ThisAddIn.debugger.trace(".");

                        using (TimeoutWebClient webClient = new TimeoutWebClient())
                        {
                            if (MeldaNo.Properties.Settings.Default.UseProxy)
                            {
                                // A missing proxy address stops the request, rather than sending
                                // it without a proxy.
                                if (MeldaNo.Properties.Settings.Default.ProxyAddress == null)
                                {
                                    ThisAddIn.debugger.trace(".");
                                    MessageBox.Show(localization.GetString("CertRequestProxyNoAddress"));
                                    return;
                                }

                                System.Net.NetworkCredential proxyCredential = new System.Net.NetworkCredential(
                                    MeldaNo.Properties.Settings.Default.ProxyUser,
                                    MeldaNo.Properties.Settings.Default.ProxyPassword
                                );

                                if (proxyCredential == null)
                                {
                                    ThisAddIn.debugger.trace(".");
                                    MessageBox.Show(localization.GetString("CertRequestNoProxyCredentials"));
                                    return;
                                }

                                try
                                {
                                    // The WebProxy constructor can throw on a malformed host. The
                                    // catch turns that into the invalid-proxy message instead of
                                    // the outer handler.
                                    webClient.Proxy = new System.Net.WebProxy(
                                        MeldaNo.Properties.Settings.Default.ProxyAddress,
                                        MeldaNo.Properties.Settings.Default.ProxyPort
                                    );
                                    webClient.Proxy.Credentials = proxyCredential;
                                }
                                catch
                                {
                                    ThisAddIn.debugger.trace(".");
                                    MessageBox.Show(localization.GetString("CertRequestInvalidProxyConfig"));
                                    return;
                                }
                            }

                            string baseAddress = MeldaNo.Properties.Settings.Default.SecAtGWAddress;

                            if (string.IsNullOrEmpty(baseAddress))
                            {
                                ThisAddIn.debugger.trace(".");
                                MessageBox.Show(localization.GetString("SecAtGWAddressNotConfigured"));
                                return;
                            }

                            // Called after any proxy set above, with the server address, on the
                            // same web client.
                            Globals.ThisAddIn.SetUpProxy(baseAddress, webClient, false);
                            try
                            {
                                ThisAddIn.debugger.trace(".");
                                // POSTs a form body with both values URL-escaped. With no matched
                                // account, sender is sent empty.
                                webClient.UploadString(
                                    "https://" + baseAddress + "/ismime_cert_request.cgi",
                                    "sender=" + Uri.EscapeDataString(acct?.SmtpAddress ?? "") + "&addr=" + Uri.EscapeDataString(orderAddress)
                                );
                            }
                            catch (System.Net.WebException exc)
                            {
                                ThisAddIn.debugger.trace(".");
                                ThisAddIn.debugger.debug(exc.ToString());

                                // Maps the HTTP status to a message: 400 gives not-allowed, 500
                                // gives internal-error, and anything else, including no response
                                // at all (for example a DNS or timeout failure), gives
                                // failed-to-connect.
                                System.Net.HttpWebResponse response = (System.Net.HttpWebResponse)exc.Response;
                                string err = localization.GetString("CertRequestFailedToConnect");
                                if (response != null && response.StatusCode == System.Net.HttpStatusCode.BadRequest)
                                    err = localization.GetString("CertRequestNotAllowed");
                                else if (response != null && response.StatusCode == System.Net.HttpStatusCode.InternalServerError)
                                    err = localization.GetString("CertRequestInternalError");
                                MessageBox.Show(err);
                                return;
                            }
                        }
                    }
                    else
                    {
                        ThisAddIn.debugger.trace(".");
                        string reqAddr = MeldaNo.Properties.Settings.Default.CertificateRequestAddress;
                        if (string.IsNullOrEmpty(reqAddr))
                        {
                            MessageBox.Show(localization.GetString("CertRequestNoRequestAddress"));
                            return;
                        }

                        // Mail path: a new message whose subject is the typed address, with an
                        // empty body, sent to the configured request address from the chosen
                        // account.
                        MailItem msg = Globals.ThisAddIn.Application.CreateItem(OlItemType.olMailItem);
                        msg.Subject = orderAddress;
                        msg.Recipients.Add(reqAddr);
                        msg.Body = "";
                        msg.SendUsingAccount = acct;
                        try
                        {
                            ThisAddIn.debugger.trace(".");
                            msg.Send();
                        }
                        catch (Exception exc)
                        {
                            ThisAddIn.debugger.trace(".");
                            // A failed send is shown to the user and logged, and is not rethrown.
                            MessageBox.Show(localization.GetString("CertRequestSendFailed"));
                            ThisAddIn.debugger.debug("CertRequestSendFailed: " + exc.ToString());
                            return;
                        }
                    }
                }
                else
                {
                    ThisAddIn.debugger.trace(".");
                    ThisAddIn.debugger.debug("CertRequestInvalidAddress");
                    MessageBox.Show(localization.GetString("CertRequestInvalidAddress"));
                }
            }
            catch (Exception ex)
            {
                ThisAddIn.debugger.UncaughtException(ex, true);
                throw;
            }
        }

        /// <summary>
        /// Opens the self-certificate window modelessly, so the click returns while it stays open.
        /// </summary>
        public void GetSelfCertButton_Click(Office.IRibbonControl control)
        {
            try
            {
                var w = new CertGettingForm { StartPosition = FormStartPosition.CenterScreen };
                w.Show();
                ThisAddIn.debugger.debug("Self Cert window opened");
            }
            catch (Exception ex)
            {
                ThisAddIn.debugger.UncaughtException(ex, true);
                throw;
            }
        }

        /// <summary>
        /// Opens settings modally; the click returns only after the form closes.
        /// </summary>
        public void button21_Click(Office.IRibbonControl control)
        {
            try
            {
                SettingsForm settingsForm = new SettingsForm();
                settingsForm.ShowDialog();
            }
            catch (Exception ex)
            {
                ThisAddIn.debugger.UncaughtException(ex, true);
                throw;
            }
        }


        #endregion

        #region Helpers

        /// <summary>
        /// Finds an embedded resource by case-insensitive name match and returns its whole text.
        /// Returns null when no name matches.
        /// </summary>
        private static string GetResourceText(string resourceName)
        {
            try
            {
                Assembly asm = Assembly.GetExecutingAssembly();
                string[] resourceNames = asm.GetManifestResourceNames();
                for (int i = 0; i < resourceNames.Length; ++i)
                {
                    // Ordinal, case-insensitive comparison, so "MeldaNo.Ribbon.xml" also matches a
                    // resource whose stored name differs only in case.
                    if (string.Compare(resourceName, resourceNames[i], StringComparison.OrdinalIgnoreCase) == 0)
                    {
                        // GetManifestResourceStream is called only with a name the assembly itself
                        // listed.
                        using (StreamReader resourceReader = new StreamReader(asm.GetManifestResourceStream(resourceNames[i])))
                        {
                            if (resourceReader != null)
                            {
                                return resourceReader.ReadToEnd();
                            }
                        }
                    }
                }
                return null;
            }
            catch (Exception ex)
            {
                ThisAddIn.debugger.UncaughtException(ex, true);
                throw;
            }
        }
    }
    /// <summary>
    /// Values are 0 and 1 in declaration order.
    /// </summary>
    public enum SettingTypes
    {
        SETTING_TYPE_SETTING,
        SETTING_TYPE_FILTER
    }
    /// <summary>
    /// SECTYPE_MANUAL_SETTINGS is the value the compose button passes to Form1.
    /// </summary>
    public enum MessageSecType
    {
        UNKNOWN_LEVEL,
        SECTYPE_MANUAL_SETTINGS,
        SECTYPE_DOWNLOAD_ATTACHMENTS
    }

    #endregion



}
