using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Microsoft.Office.Interop.Outlook;
using Exception = System.Exception;

namespace MeldaNo
{
    /// <summary>
    /// Orders a certificate for the chosen account's own address at the gateway and shows the
    /// outcome in StatusLabel. Opened modeless from the main window's ribbon.
    /// </summary>
    public partial class CertGettingForm : Form
    {
        private Localization Localization;
        /// <summary>
        /// The session's accounts in the order AccountSelect lists their display names.
        /// </summary>
        private List<Account> Accounts;

        public CertGettingForm()
        {
            try
            {
                this.InitializeComponent();
                this.SetupComponents();
            }
            catch (Exception e)
            {
                ThisAddIn.debugger.UncaughtException(e);
                throw;
            }
        }

        private void SetupComponents()
        {
            try
            {
                this.Localization = Globals.ThisAddIn.getLocalization();

                this.Text = this.Localization.GetString("CertGettingFormTitle");
                this.AccountLabel.Text = this.Localization.GetString("CertGettingFormAccountLabel");
                this.OrderButton.Text = this.Localization.GetString("CertGettingFormOrderButton");
                this.StatusLabel.Text = "";

                this.Accounts = new List<Account>();
                foreach (Account account in Globals.ThisAddIn.Application.Session.Accounts)
                {
                    this.Accounts.Add(account);
                    this.AccountSelect.Items.Add(account.DisplayName ?? account.SmtpAddress ?? "");
                }
                if (this.Accounts.Count > 0)
                    this.AccountSelect.SelectedIndex = 0;
                this.OrderButton.Enabled = this.Accounts.Count > 0;
            }
            catch (Exception e)
            {
                ThisAddIn.debugger.UncaughtException(e);
                throw;
            }
        }

        private void OrderButton_Click(object sender, EventArgs e)
        {
            try
            {
                int index = this.AccountSelect.SelectedIndex;
                if (index < 0 || index >= this.Accounts.Count)
                    return;

                this.StatusLabel.Text = "";
                this.StatusLabel.Refresh();
                Cursor previous = this.Cursor;
                this.Cursor = Cursors.WaitCursor;
                try
                {
                    this.StatusLabel.Text = OrderCertificate(this.Accounts[index].SmtpAddress ?? "");
                }
                finally
                {
                    this.Cursor = previous;
                }
            }
            catch (Exception a)
            {
                ThisAddIn.debugger.UncaughtException(a);
                throw;
            }
        }

        /// <summary>
        /// Posts the order for addr on behalf of addr and returns the text to show: sent, or why
        /// not (no gateway, 400 not allowed, 500 internal error, no answer).
        /// </summary>
        private string OrderCertificate(string addr)
        {
            try
            {
                string baseAddress = Properties.Settings.Default.SecAtGWAddress;
                if (string.IsNullOrEmpty(baseAddress))
                {
                    ThisAddIn.debugger.trace(".");
                    return this.Localization.GetString("SecAtGWAddressNotConfigured");
                }

                using (TimeoutWebClient webClient = new TimeoutWebClient())
                {
                    Globals.ThisAddIn.SetUpProxy(baseAddress, webClient);
                    webClient.Headers[System.Net.HttpRequestHeader.ContentType] = "application/x-www-form-urlencoded";
                    try
                    {
                        ThisAddIn.debugger.debug("Ordering own certificate for " + addr);
                        webClient.UploadString(
                            "https://" + baseAddress + "/ismime_cert_request.cgi",
                            "sender=" + Uri.EscapeDataString(addr) + "&addr=" + Uri.EscapeDataString(addr)
                        );
                    }
                    catch (System.Net.WebException exc)
                    {
                        ThisAddIn.debugger.debug(exc.ToString());
                        // No response means no HTTP answer arrived (connection or TLS failure).
                        System.Net.HttpWebResponse response = exc.Response as System.Net.HttpWebResponse;
                        if (response != null && response.StatusCode == System.Net.HttpStatusCode.BadRequest)
                            return this.Localization.GetString("CertRequestNotAllowed");
                        if (response != null && response.StatusCode == System.Net.HttpStatusCode.InternalServerError)
                            return this.Localization.GetString("CertRequestInternalError");
                        return this.Localization.GetString("CertRequestFailedToConnect");
                    }
                }
                return this.Localization.GetString("CertRequestSent");
            }
            catch (Exception e)
            {
                ThisAddIn.debugger.UncaughtException(e);
                throw;
            }
        }
    }
}
