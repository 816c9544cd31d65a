using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Microsoft.Office.Interop.Outlook;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Exception = System.Exception;

namespace MeldaNo
{
    /// <summary>
    /// The message protection options for one message: a security level (and, at the Password
    /// level, a password) per recipient, and the options that go with the message.
    /// OK gives DialogResult.OK, Cancel DialogResult.Cancel, and the signing button
    /// DialogResult.Yes once its dialog was accepted.
    /// </summary>
    /// <remarks>
    /// WPF cannot be loaded under Mono, so no member of this class outside ShowDSignDialog and
    /// GetDSignWindow names DSign_Sender or any System.Windows type: the accepted dialog is held
    /// in a field of type object. Both methods are kept from inlining so that compiling their
    /// callers never needs the WPF assemblies.
    /// </remarks>
    public partial class Form1 : Form
    {
        /// <summary>
        /// One row of RecipientTable: the recipient's SMTP address and its two inputs.
        /// </summary>
        private class RecipientRow
        {
            public string Address;
            public ComboBox Level;
            public TextBox Password;
        }

        /// <summary>
        /// local@domain.tld: one '@', no spaces, a domain of dot-separated non-empty parts.
        /// </summary>
        private static readonly Regex AddressPattern = new Regex(@"^[^@\s]+@[^@\s.]+(\.[^@\s.]+)+$");

        private readonly MailItem message;
        private readonly MessageSecType secType;
        private Localization Localization;
        /// <summary>
        /// Level names in the order every level ComboBox lists them; an index of a ComboBox is an
        /// index into this list.
        /// </summary>
        private List<string> AvailableLevels;
        private List<RecipientRow> RecipientRows;
        /// <summary>
        /// Culture names in the order LanguageSelect lists them.
        /// </summary>
        private List<string> LanguageKeys;
        /// <summary>
        /// The accepted signing dialog (a DSign_Sender), typed object to keep WPF out of this
        /// class's layout.
        /// </summary>
        private object DSignWindow;

        public Form1(MailItem message, MessageSecType secType)
        {
            try
            {
                this.message = message;
                this.secType = secType;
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

                this.Text = this.Localization.GetString("Form1Title");
                this.RecipientHeaderLabel.Text = this.Localization.GetString("Form1RecipientHeader");
                this.LevelHeaderLabel.Text = this.Localization.GetString("Form1LevelHeader");
                this.PasswordHeaderLabel.Text = this.Localization.GetString("Form1PasswordHeader");
                this.ReadReceiptInput.Text = this.Localization.GetString("Form1ReadReceipt");
                this.ReadOnlyOnceInput.Text = this.Localization.GetString("Form1ReadOnlyOnce");
                this.AttachmentPreviewOnlyInput.Text = this.Localization.GetString("Form1AttachmentPreviewOnly");
                this.UseEncryptionServiceInput.Text = this.Localization.GetString("Form1UseEncryptionService");
                this.DisableReplyInput.Text = this.Localization.GetString("Form1DisableReply");
                this.DisableForwardInput.Text = this.Localization.GetString("Form1DisableForward");
                this.ReadableDaysLabel.Text = this.Localization.GetString("Form1ReadableDays");
                this.ExpireUnreadLabel.Text = this.Localization.GetString("Form1ExpireUnread");
                this.LanguageSelectLabel.Text = this.Localization.GetString("Form1NotificationLanguage");
                this.OKButton.Text = this.Localization.GetString("Form1OKButton");
                this.CancelButton.Text = this.Localization.GetString("Form1CancelButton");
                this.DSignButton.Text = this.Localization.GetString("Form1DSignButton");

                // The field CancelButton hides Form.CancelButton; the form's own property is set
                // through base so Esc cancels.
                base.CancelButton = this.CancelButton;

                this.DSignButton.Visible = Properties.Settings.Default.DSigningEnabled;

                this.AvailableLevels = GetAvailableLevels();
                this.RecipientRows = new List<RecipientRow>();
                this.RecipientTable.SuspendLayout();
                foreach (Recipient recipient in this.message.Recipients)
                    AddRecipientRow(recipient);
                this.RecipientTable.ResumeLayout(true);

                // Notification language: the current UI culture when it is supported, else the
                // first supported one.
                this.LanguageKeys = ThisAddIn.SupportedLocales.Keys.ToList();
                foreach (string key in this.LanguageKeys)
                    this.LanguageSelect.Items.Add(ThisAddIn.SupportedLocales[key]);
                int languageIndex = this.LanguageKeys.IndexOf(CultureInfo.CurrentUICulture.Name);
                if (this.LanguageKeys.Count > 0)
                    this.LanguageSelect.SelectedIndex = languageIndex >= 0 ? languageIndex : 0;
            }
            catch (Exception e)
            {
                ThisAddIn.debugger.UncaughtException(e);
                throw;
            }
        }

        /// <summary>
        /// The levels that are on, in EncryptionLevelsOrder, with the default level
        /// (EncryptionDefaultLevel) moved first when it is on. With no level on, the default
        /// level alone, so a recipient always has a level.
        /// </summary>
        private static List<string> GetAvailableLevels()
        {
            try
            {
                string defaultLevel;
                if (!ThisAddIn.EncryptionLevelsMap.TryGetValue(Properties.Settings.Default.EncryptionDefaultLevel, out defaultLevel))
                    defaultLevel = ThisAddIn.EncryptionLevelsOrder[0];

                List<string> levels = ThisAddIn.EncryptionLevelsOrder.Where(IsLevelEnabled).ToList();
                if (levels.Remove(defaultLevel))
                    levels.Insert(0, defaultLevel);
                if (levels.Count == 0)
                    levels.Add(defaultLevel);
                return levels;
            }
            catch (Exception e)
            {
                ThisAddIn.debugger.UncaughtException(e);
                throw;
            }
        }

        private static bool IsLevelEnabled(string level)
        {
            try
            {
                switch (level)
                {
                    case "Password": return Properties.Settings.Default.PasswordLevelEnabled;
                    case "GSM": return Properties.Settings.Default.GSMEnabled;
                    case "SSN": return Properties.Settings.Default.SSNEnabled;
                    case "AnySSN": return Properties.Settings.Default.AnySSNEnabled;
                    case "MailOTP": return Properties.Settings.Default.MailOtpEnabled;
                    case "STIV": return Properties.Settings.Default.STIVEnabled;
                    case "Letter": return Properties.Settings.Default.LetterEnabled;
                    default: return false;
                }
            }
            catch (Exception e)
            {
                ThisAddIn.debugger.UncaughtException(e);
                throw;
            }
        }

        /// <summary>
        /// Adds a row to RecipientTable: the address, a ComboBox "Level_" + address and a TextBox
        /// "Password_" + address, the latter enabled only at the Password level.
        /// </summary>
        private void AddRecipientRow(Recipient recipient)
        {
            try
            {
                string address = Globals.ThisAddIn.GetSMTPAddress(recipient);
                string shown = address ?? recipient.Name ?? "";

                Label label = new Label();
                label.AutoSize = true;
                label.Anchor = AnchorStyles.Left;
                label.Name = "Recipient_" + shown;
                label.Text = shown;

                ComboBox level = new ComboBox();
                level.DropDownStyle = ComboBoxStyle.DropDownList;
                level.FormattingEnabled = true;
                level.Name = "Level_" + shown;
                level.Size = new System.Drawing.Size(150, 21);
                foreach (string name in this.AvailableLevels)
                    level.Items.Add(this.Localization.GetString(ThisAddIn.EncryptionLevelLocalizationKeys[name]) ?? name);

                TextBox password = new TextBox();
                password.Name = "Password_" + shown;
                password.Size = new System.Drawing.Size(130, 20);

                RecipientRow row = new RecipientRow { Address = address, Level = level, Password = password };
                this.RecipientRows.Add(row);

                level.SelectedIndexChanged += (sender, e) => UpdatePasswordInput(row);
                level.SelectedIndex = 0;
                UpdatePasswordInput(row);

                int rowIndex = this.RecipientTable.RowCount;
                this.RecipientTable.RowCount = rowIndex + 1;
                this.RecipientTable.RowStyles.Add(new RowStyle());
                this.RecipientTable.Controls.Add(label, 0, rowIndex);
                this.RecipientTable.Controls.Add(level, 1, rowIndex);
                this.RecipientTable.Controls.Add(password, 2, rowIndex);
            }
            catch (Exception e)
            {
                ThisAddIn.debugger.UncaughtException(e);
                throw;
            }
        }

        private void UpdatePasswordInput(RecipientRow row)
        {
            try
            {
                row.Password.Enabled = GetLevel(row) == "Password";
            }
            catch (Exception e)
            {
                ThisAddIn.debugger.UncaughtException(e);
                throw;
            }
        }

        /// <summary>
        /// The level name chosen in a row; the first available level when none is chosen.
        /// </summary>
        private string GetLevel(RecipientRow row)
        {
            try
            {
                int index = row.Level.SelectedIndex;
                return (index >= 0 && index < this.AvailableLevels.Count) ? this.AvailableLevels[index] : this.AvailableLevels[0];
            }
            catch (Exception e)
            {
                ThisAddIn.debugger.UncaughtException(e);
                throw;
            }
        }

        /// <summary>
        /// True when the message has recipients and every one has an SMTP address of the form
        /// local@domain.tld.
        /// </summary>
        public bool RecipientsValidated()
        {
            try
            {
                if (this.message.Recipients.Count == 0)
                    return false;
                foreach (Recipient recipient in this.message.Recipients)
                {
                    string address = Globals.ThisAddIn.GetSMTPAddress(recipient);
                    if (address == null || !AddressPattern.IsMatch(address))
                    {
                        ThisAddIn.debugger.debug("Recipient without a valid SMTP address: " + (recipient.Name ?? ""));
                        return false;
                    }
                }
                return true;
            }
            catch (Exception e)
            {
                ThisAddIn.debugger.UncaughtException(e);
                throw;
            }
        }

        /// <summary>
        /// The signing dialog accepted through the signing button. Only meaningful after
        /// ShowDialog returned DialogResult.Yes; this is the one member that returns the WPF type.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DSign_Sender GetDSignWindow()
        {
            try
            {
                return (DSign_Sender)this.DSignWindow;
            }
            catch (Exception e)
            {
                ThisAddIn.debugger.UncaughtException(e);
                throw;
            }
        }

        public bool RequestReadReceipt()
        {
            try
            {
                return this.ReadReceiptInput.Checked;
            }
            catch (Exception e)
            {
                ThisAddIn.debugger.UncaughtException(e);
                throw;
            }
        }

        public bool UseReadOnlyOnce()
        {
            try
            {
                return this.ReadOnlyOnceInput.Checked;
            }
            catch (Exception e)
            {
                ThisAddIn.debugger.UncaughtException(e);
                throw;
            }
        }

        /// <summary>
        /// Days the message stays readable, as text ("30").
        /// </summary>
        public string ReadableDays()
        {
            try
            {
                return ((int)this.ReadableDaysInput.Value).ToString(CultureInfo.InvariantCulture);
            }
            catch (Exception e)
            {
                ThisAddIn.debugger.UncaughtException(e);
                throw;
            }
        }

        /// <summary>
        /// Days an unread message is kept, as text ("30").
        /// </summary>
        public string StoreUnreadDays()
        {
            try
            {
                return ((int)this.ExpireUnreadInput.Value).ToString(CultureInfo.InvariantCulture);
            }
            catch (Exception e)
            {
                ThisAddIn.debugger.UncaughtException(e);
                throw;
            }
        }

        public bool GetAttachmentPreviewOnly()
        {
            try
            {
                return this.AttachmentPreviewOnlyInput.Checked;
            }
            catch (Exception e)
            {
                ThisAddIn.debugger.UncaughtException(e);
                throw;
            }
        }

        public bool UseEncryptionService()
        {
            try
            {
                return this.UseEncryptionServiceInput.Checked;
            }
            catch (Exception e)
            {
                ThisAddIn.debugger.UncaughtException(e);
                throw;
            }
        }

        public bool GetDisableReply()
        {
            try
            {
                return this.DisableReplyInput.Checked;
            }
            catch (Exception e)
            {
                ThisAddIn.debugger.UncaughtException(e);
                throw;
            }
        }

        public bool GetDisableForward()
        {
            try
            {
                return this.DisableForwardInput.Checked;
            }
            catch (Exception e)
            {
                ThisAddIn.debugger.UncaughtException(e);
                throw;
            }
        }

        /// <summary>
        /// The chosen notification language as a culture name ("en-US").
        /// </summary>
        public string GetlanguageSelector()
        {
            try
            {
                int index = this.LanguageSelect.SelectedIndex;
                if (index >= 0 && index < this.LanguageKeys.Count)
                    return this.LanguageKeys[index];
                return this.LanguageKeys.Count > 0 ? this.LanguageKeys[0] : "";
            }
            catch (Exception e)
            {
                ThisAddIn.debugger.UncaughtException(e);
                throw;
            }
        }

        /// <summary>
        /// One "address:password" per recipient at the Password level, the address lower-cased.
        /// </summary>
        public string[] GetRecipientPasswords()
        {
            try
            {
                return this.RecipientRows
                    .Where(row => row.Address != null && GetLevel(row) == "Password")
                    .Select(row => row.Address.ToLowerInvariant() + ":" + row.Password.Text)
                    .ToArray();
            }
            catch (Exception e)
            {
                ThisAddIn.debugger.UncaughtException(e);
                throw;
            }
        }

        /// <summary>
        /// A JSON object from each recipient's lower-cased SMTP address to its level's name,
        /// e.g. {"a@b.no":"Password","c@d.no":"GSM"}.
        /// </summary>
        public string GetRecipientLevelsJSON(MailItem message)
        {
            try
            {
                JObject levels = new JObject();
                foreach (Recipient recipient in message.Recipients)
                {
                    string address = Globals.ThisAddIn.GetSMTPAddress(recipient);
                    if (address == null)
                        continue;
                    RecipientRow row = this.RecipientRows.FirstOrDefault(
                        r => r.Address != null && string.Equals(r.Address, address, StringComparison.OrdinalIgnoreCase));
                    levels[address.ToLowerInvariant()] = row != null ? GetLevel(row) : this.AvailableLevels[0];
                }
                return levels.ToString(Formatting.None);
            }
            catch (Exception e)
            {
                ThisAddIn.debugger.UncaughtException(e);
                throw;
            }
        }

        /// <summary>
        /// Accepts the options unless a recipient at the Password level has no password; then the
        /// form stays open.
        /// </summary>
        private void OKButton_Click(object sender, EventArgs e)
        {
            try
            {
                foreach (RecipientRow row in this.RecipientRows)
                {
                    if (GetLevel(row) == "Password" && string.IsNullOrWhiteSpace(row.Password.Text))
                    {
                        ThisAddIn.debugger.debug("Password missing for " + (row.Address ?? ""));
                        this.DialogResult = DialogResult.None;
                        MessageBox.Show(this.Localization.GetString("Form1PasswordMissing"));
                        row.Password.Focus();
                        return;
                    }
                }
                this.DialogResult = DialogResult.OK;
            }
            catch (Exception a)
            {
                ThisAddIn.debugger.UncaughtException(a);
                throw;
            }
        }

        /// <summary>
        /// Opens the signing dialog; when it is accepted the form closes with DialogResult.Yes.
        /// </summary>
        private void DSignButton_Click(object sender, EventArgs e)
        {
            try
            {
                if (ShowDSignDialog())
                    this.DialogResult = DialogResult.Yes;
            }
            catch (Exception a)
            {
                ThisAddIn.debugger.UncaughtException(a);
                throw;
            }
        }

        /// <summary>
        /// The only place that builds the WPF dialog. Keeps it in DSignWindow when accepted.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private bool ShowDSignDialog()
        {
            try
            {
                DSign_Sender dialog = new DSign_Sender(this.message);
                if (!dialog.gonnaStart)
                    return false;

                // Owned by this form so it opens centred above it.
                var helper = new System.Windows.Interop.WindowInteropHelper(dialog);
                helper.Owner = this.Handle;
                dialog.WindowStartupLocation = System.Windows.WindowStartupLocation.CenterOwner;

                if (dialog.ShowDialog() == true)
                {
                    this.DSignWindow = dialog;
                    return true;
                }
                return false;
            }
            catch (Exception e)
            {
                ThisAddIn.debugger.UncaughtException(e);
                throw;
            }
        }
    }
}
