/*
 * Tests the ribbon: the explorer ribbon's XML and visibility callbacks, the compose ribbon's
 * protection dialog, and ordering recipient or own certificates. Controls are built as
 * RibbonControl objects, with the active explorer or an inspector on a mail as their context.
 * Dialogs.Run performs the click, lets an optional callback drive the dialog that opens, and
 * returns the messages shown, which tests compare to localized texts. Results reach the tests as
 * user properties on the mail, as files in Host.Outbox and as lines in Host.Requests().
 * Settings.Default is shared, so changed values are put back at the end or in finally blocks.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;
using MeldaNo.Properties;
using Microsoft.Office.Interop.Outlook;
using OutlookStub;
using Xunit;

namespace MeldaNo.Tests
{
    public class RibbonTests
    {
        /// <summary>
        /// Counts Invalidate calls so a test can check that saving settings refreshes the ribbon.
        /// </summary>
        private class RibbonUI : Microsoft.Office.Core.IRibbonUI
        {
            public int Invalidated;
            public void Invalidate() { Invalidated++; }
            public void InvalidateControl(string ControlID) { }
        }

        private static string Text(string key) { return Host.Text.GetString(key); }

        private static RibbonControl Control(string id)
        {
            return new RibbonControl(id, Host.AddIn.Application.ActiveExplorer());
        }

        [Fact]
        public void MainRibbonListsTheAccountsAndItsGroupsFollowTheSavedSettings()
        {
            var xml = XDocument.Parse(Host.Ribbon.GetCustomUI("Microsoft.Outlook.Explorer"));
            // The account list becomes item elements; "Bob & Co" checks that the ampersand
            // survives XML escaping.
            Assert.Equal(new[] { "Alice", "Bob & Co" }, xml.Descendants().Where(e => e.Name.LocalName == "item").Select(e => (string)e.Attribute("label")));
            Assert.Equal(Text("SettingsRibbonOrderCertOrderButtonLabel"), Host.Ribbon.GetLabel(Control("RibbonCertOrderBtn")));
            Assert.NotNull(Host.Ribbon.GetImage(Control("GetSelfCertButton")));

            var ui = new RibbonUI();
            // Ribbon_Load hands the counting UI to the ribbon before the settings change.
            Host.Ribbon.Ribbon_Load(ui);
            Settings.Default.DInternalEnabled = true;
            Settings.Default.ShowCertOrderTool = true;
            Settings.Default.ShowSelfCertOrderTool = false;
            Settings.Default.Save();
            // After three changes and one Save, exactly one Invalidate is expected.
            Assert.Equal(1, ui.Invalidated);
            // The recipient-order group needs both DInternalEnabled and ShowCertOrderTool on.
            Assert.True(Host.Ribbon.RecipCertOrderGroup_Visible(Control("RecipCertOrderGroup")));
            Assert.False(Host.Ribbon.SelfCertGroup_Visible(Control("SelfCertGroup")));
            Settings.Default.DInternalEnabled = false;
            Settings.Default.ShowSelfCertOrderTool = true;
            // With DInternalEnabled off, both groups are hidden, even though ShowSelfCertOrderTool
            // is now true.
            Assert.False(Host.Ribbon.RecipCertOrderGroup_Visible(Control("RecipCertOrderGroup")));
            Assert.False(Host.Ribbon.SelfCertGroup_Visible(Control("SelfCertGroup")));
            // Restores DInternalEnabled for later tests.
            Settings.Default.DInternalEnabled = true;
        }

        [Fact]
        public void ComposeRibbonShowsSigningOnlyWhenEnabled()
        {
            Assert.Contains("ComposeRibbonMsgSec", Host.Ribbon.GetCustomUI("Microsoft.Outlook.Mail.Compose"));
            // Inspector types without a ribbon get an empty string rather than null.
            Assert.Equal("", Host.Ribbon.GetCustomUI("Microsoft.Outlook.Appointment"));
            Settings.Default.DSigningEnabled = true;
            Assert.True(Host.Ribbon.dsignribbon_visible(Control("dsign_ribbon_button")));
            Settings.Default.DSigningEnabled = false;
            Assert.False(Host.Ribbon.dsignribbon_visible(Control("dsign_ribbon_button")));
        }

        private static List<string> Protect(MailItem mail, System.Action<Form> answer = null)
        {
            // Clicks the protect button in an inspector on the mail and returns the messages
            // shown; answer, if given, drives the dialog.
            return Dialogs.Run(() => Host.Ribbon.ComposeRibbonMsgSec_Click(new RibbonControl("ComposeRibbonMsgSec", new Inspector(mail))), answer);
        }

        /// <summary>
        /// Each entry is "address:password". OK is pressed once before each field is filled, so
        /// every entry should produce one refusal. With two entries that gives two PasswordMissing
        /// messages, then a final OK that is accepted.
        /// </summary>
        private static void Answer(Form form, bool readReceipt, params string[] passwords)
        {
            Dialogs.Find<CheckBox>(form, "ReadReceiptInput").Checked = readReceipt;
            foreach (string password in passwords)
            {
                Dialogs.Find<Button>(form, "OKButton").PerformClick();
                // Only the part after the first ':' is used, so a password containing ':' would be
                // cut short.
                Dialogs.Find<TextBox>(form, "Password_" + password.Split(':')[0]).Text = password.Split(':')[1];
            }
            Dialogs.Find<Button>(form, "OKButton").PerformClick();
        }

        [Fact]
        public void ProtectionNeedsRecipientsThatResolve()
        {
            Assert.Equal(new[] { Text("ComposeRibbonNoRecipients") }, Protect(Host.NewMail()));
            // Only a mail whose recipients don't all resolve gets the invalid-recipients message,
            // rather than the no-recipients one.
            Assert.Equal(new[] { Text("ComposeRibbonInvalidRecipients") }, Protect(Host.NewMail("carol@partner.example", "Carol")));
        }

        [Fact]
        public void ProtectionOptionsAreStoredOnOkReplacedByTheNextKeptOnCancelAndSent()
        {
            // Password levels are on, the default level is 0 and signing is off, so the dialog's
            // fields are fixed.
            Settings.Default.PasswordLevelEnabled = true;
            Settings.Default.EncryptionDefaultLevel = 0;
            Settings.Default.DSigningEnabled = false;
            MailItem mail = Host.NewMail("carol@partner.example", "dave@partner.example");
            mail.Subject = "Contract";

            var refused = Protect(mail, form => Answer(form, true, "carol@partner.example:pw1", "dave@partner.example:pw2"));
            Assert.Equal(new[] { Text("Form1PasswordMissing"), Text("Form1PasswordMissing") }, refused);
            // A successful OK stores 13 user properties on the mail.
            Assert.Equal(13, mail.UserProperties.Count);
            Assert.Equal("yes", mail.UserProperties.Find("SecAtGWConfirmed").Value);
            // CatenatedRecipients joins the addresses with no separator.
            Assert.Equal("carol@partner.exampledave@partner.example", mail.UserProperties.Find("CatenatedRecipients").Value);
            Assert.Equal(true, mail.UserProperties.Find("UseRR").Value);
            // PasswordHeader holds one "address:password" line per recipient, joined by CRLF.
            Assert.Equal("carol@partner.example:pw1\r\ndave@partner.example:pw2", mail.UserProperties.Find("PasswordHeader").Value);
            Assert.Equal("{\"carol@partner.example\":\"Password\",\"dave@partner.example\":\"Password\"}", mail.UserProperties.Find("RecipientLevels").Value);

            // Cancel leaves the stored options as they were, so UseRR stays true.
            Protect(mail, form => Dialogs.Find<Button>(form, "CancelButton").PerformClick());
            Assert.Equal(true, mail.UserProperties.Find("UseRR").Value);

            Protect(mail, form => Answer(form, false, "carol@partner.example:pw3", "dave@partner.example:pw4"));
            // A second OK replaces the values in place: the count stays 13 and UseRR becomes
            // false.
            Assert.Equal(13, mail.UserProperties.Count);
            Assert.Equal(false, mail.UserProperties.Find("UseRR").Value);

            mail.Send();
            // The newest outbox file, by name, is taken as the mail just sent.
            string sent = File.ReadAllText(Directory.GetFiles(Host.Outbox).OrderBy(f => f).Last());
            Assert.Contains("Subject: Contract", sent);
            // The sent mail carries the replacing password header, pw3, not pw1.
            Assert.Contains("Property: PasswordHeader = carol@partner.example:pw3", sent);
        }

        private static List<string> Order(string item, string address)
        {
            // The ribbon XML is built first so the account items exist; update_Addr then picks one
            // and update_Val sets the address before the order is clicked.
            Host.Ribbon.GetCustomUI("Microsoft.Outlook.Explorer");
            Host.Ribbon.update_Addr(Control("RecipCertOrderAcctList"), item, 0);
            Host.Ribbon.update_Val(Control("RibbonOrderCertAddress"), address);
            return Dialogs.Run(() => Host.Ribbon.button2_Click(Control("RibbonCertOrderBtn")));
        }

        [Fact]
        public void RecipientCertificateOrderChecksTheAddressAndReportsTheGatewaysAnswer()
        {
            Assert.NotNull(Host.AddIn);
            Settings.Default.UseWebRequest = true;
            Settings.Default.UseProxy = false;
            Settings.Default.SecAtGWAddress = Host.Gateway;
            try
            {
                // An address with an unfinished domain is refused before any request is sent.
                Assert.Equal(new[] { Text("CertRequestInvalidAddress") }, Order("item1", "carol@partner."));
                Assert.Empty(Order("item1", "carol@partner.example"));
                Assert.Contains("alice@example.test carol@partner.example", Host.Requests());
                // item2's account is refused by the gateway.
                Assert.Equal(new[] { Text("CertRequestNotAllowed") }, Order("item2", "carol@partner.example"));
                // With no account chosen the sender goes out empty, and the gateway refuses it.
                Assert.Equal(new[] { Text("CertRequestNotAllowed") }, Order("item9", "carol@partner.example"));
                Settings.Default.SecAtGWAddress = "localhost:1";
                // An unreachable port gives the connect-failure message, and an empty gateway
                // address gives the not-configured message.
                Assert.Equal(new[] { Text("CertRequestFailedToConnect") }, Order("item1", "carol@partner.example"));
                Settings.Default.SecAtGWAddress = "";
                Assert.Equal(new[] { Text("SecAtGWAddressNotConfigured") }, Order("item1", "carol@partner.example"));
            }
            finally
            {
                // Restores the gateway even if an assert above failed.
                Settings.Default.SecAtGWAddress = Host.Gateway;
            }
        }

        [Fact]
        public void WithoutWebRequestsTheOrderIsMailedFromTheChosenAccount()
        {
            Assert.NotNull(Host.AddIn);
            // With web requests off, the order goes out as a mail instead.
            Settings.Default.UseWebRequest = false;
            try
            {
                Settings.Default.CertificateRequestAddress = "";
                // No request address is configured, so the order is refused before any mail is
                // built.
                Assert.Equal(new[] { Text("CertRequestNoRequestAddress") }, Order("item2", "carol@partner.example"));
                Settings.Default.CertificateRequestAddress = "certs@example.test";
                Assert.Empty(Order("item2", "erin@partner.example"));
                string sent = File.ReadAllText(Directory.GetFiles(Host.Outbox).OrderBy(f => f).Last());
                // The mail is sent from item2's account, to the request address, with the ordered
                // address as the subject.
                Assert.Contains("From: bob@other.test", sent);
                Assert.Contains("To: certs@example.test", sent);
                Assert.Contains("Subject: erin@partner.example", sent);
            }
            finally
            {
                Settings.Default.UseWebRequest = true;
            }
        }

        [Fact]
        public void OwnCertificateIsOrderedForTheChosenAccount()
        {
            Assert.NotNull(Host.AddIn);
            Settings.Default.SecAtGWAddress = Host.Gateway;
            // The form opens without blocking, so it is found among the open forms.
            Host.Ribbon.GetSelfCertButton_Click(Control("GetSelfCertButton"));
            var form = System.Windows.Forms.Application.OpenForms.OfType<CertGettingForm>().Single();
            try
            {
                var accounts = Dialogs.Find<ComboBox>(form, "AccountSelect");
                Dialogs.Find<Button>(form, "OrderButton").PerformClick();
                Assert.Equal(Text("CertRequestSent"), Dialogs.Find<Label>(form, "StatusLabel").Text);
                Assert.Contains("alice@example.test alice@example.test", Host.Requests());
                // The second account is refused by the gateway, and the status label shows it.
                accounts.SelectedIndex = 1;
                Dialogs.Find<Button>(form, "OrderButton").PerformClick();
                Assert.Equal(Text("CertRequestNotAllowed"), Dialogs.Find<Label>(form, "StatusLabel").Text);
            }
            finally
            {
                // The form is closed so a later Single() over the open forms won't find two.
                form.Close();
            }
        }
    }
}
