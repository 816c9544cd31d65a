/*
 * Shows and edits the plugin's user settings. The constructor builds the designer controls, fixes
 * base window sizes and calls SetupComponents. SetupComponents reads Properties.Settings.Default
 * into the controls, localizes their texts, and enables or hides each one by the override config's
 * Locked and Visible flags. DisabledEncryptionLevels links the level checkboxes to the
 * default-level combo, whose item positions follow ThisAddIn.EncryptionLevelsOrder; the combo's
 * draw, selection and focus handlers gray out, flag and revert a disabled choice. ErrorProvider
 * marks a bad extension or gateway address as it is typed or left. SaveButton_Click repeats those
 * checks, refuses with a message or error mark, and otherwise writes every setting, saves, reloads
 * the override config and closes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;

namespace  MeldaNo {
    public partial class SettingsForm : Form {
        /// <summary>
        /// Stored as its uint value in the EncryptionMode setting. SaveButton_Click always writes
        /// Ask, so the stored value is 2 after every save.
        /// </summary>
        private enum EncryptionMode : uint { Never = 0, AskExtension = 1, Ask = 2, AskNoExtension = 3 }
        /// <summary>
        /// One value per radio button in DefaultUsageBox, stored as 0, 1 or 2 in the
        /// EncryptionDefault setting. On load, any other stored number falls back to No.
        /// </summary>
        private enum EncryptionDefault : uint { No = 0, Extension = 1, Yes = 2 }

        /// <summary>
        /// Fetched again on every SetupComponents run, so a rerun picks up the add-in's current
        /// localization.
        /// </summary>
        private Localization Localization;
        /// <summary>
        /// Rebuilt on every setup from the enum-to-button map. SaveButton_Click uses it to turn the
        /// checked button back into the value it stores.
        /// </summary>
        private Dictionary<RadioButton, EncryptionDefault> reverseDefaultUsage;
        /// <summary>
        /// Base client sizes for the form with and without the D-Internal block. The constructor
        /// sets them in 96-DPI units and the first SetupComponents run scales them.
        /// </summary>
        private Size NoInternal;
        private Size WithInternal;

        /// <summary>
        /// Starts as the combo index of the stored EncryptionDefaultLevel and serves as the
        /// fallback index when a disabled level loses focus.
        /// </summary>
        private int DefaultSecurityLevelInputPreviouslySelectedIndex;
        /// <summary>
        /// Key is a combo index, value is true when that level's checkbox is unchecked. A missing
        /// key counts as enabled. It is null until the first SetupComponents run, and that null is
        /// how FirstRun is detected.
        /// </summary>
        private Dictionary<int, bool> DisabledEncryptionLevels;
        /// <summary>
        /// Source of the per-setting Locked and Visible flags, taken from Globals.ThisAddIn on each
        /// setup. CheckUpdatesButton_Click returns early while it is null.
        /// </summary>
        private OverrideConfig OCR;
        /// <summary>
        /// Created once and reused, so a rerun of SetupComponents replaces tip texts instead of
        /// stacking a second ToolTip on the same controls.
        /// </summary>
        private ToolTip SolutipTooltip;

        /// <summary>
        /// Checks that the text forms an absolute https URI once the scheme is prefixed. An empty
        /// string counts as valid here, so callers that need an address test the length themselves.
        /// </summary>
        private bool SecAtGWAddrIsValid(string Addr)
        {
            try
            {
                System.Uri uriResult;
                // Empty means no gateway is configured. Save and Retrieve configuration add their
                // own length check when D-Internal needs an address.
                if (Addr.Length == 0)
                {
                    return true;
                }
                // The https prefix is always added, so a bare host name, optionally with a port or
                // path, becomes an https URI. Text that cannot form an absolute URI after the
                // prefix gives false.
                bool result = Uri.TryCreate("https://" + Addr, UriKind.Absolute, out uriResult)
                            && uriResult.Scheme == Uri.UriSchemeHttps;
                ThisAddIn.debugger.debug("Sec@GW addr is valid? <- " + result.ToString());
                return result;
            }
            catch (System.Exception e)
            {
                // A null Addr fails at Length and ends up here; the exception is logged and
                // rethrown, as in every method of this form.
                ThisAddIn.debugger.UncaughtException(e);
                throw;
            }
        }

        /// <summary>
        /// Accepts one or more ASCII letters, digits or underscores, so "secure_1" passes while
        /// "sec-ure" or "sec ure" fail.
        /// </summary>
        private bool ExtensionIsValid(string Extension)
        {
            try
            {
                // Empty is invalid, so an empty Extension setting shows the error mark when the
                // form opens and blocks Save unless the setting is locked.
                if (Extension.Length == 0)
                {
                    return false;
                }
                return System.Text.RegularExpressions.Regex.IsMatch(Extension, @"^[a-zA-Z0-9_]+$");
            }
            catch (System.Exception e)
            {
                ThisAddIn.debugger.UncaughtException(e);
                throw;
            }
        }

        /// <summary>
        /// The base sizes must be assigned before SetupComponents, because its first run multiplies
        /// them by the form's scale factor.
        /// </summary>
        public SettingsForm()
        {
            try
            {
                this.InitializeComponent();
                WithInternal = new Size(435, 560);
                NoInternal = new Size(435, 425);

                this.SetupComponents();
            }
            catch (System.Exception e)
            {
                ThisAddIn.debugger.UncaughtException(e);
                throw;
            }
        }
        /// <summary>
        /// Runs from the constructor and again from Retrieve configuration. Each run reloads every
        /// control from the stored settings, so edits not yet saved are replaced by stored values
        /// on a rerun.
        /// </summary>
        private void SetupComponents()
        {
            try
            {
                this.Localization = Globals.ThisAddIn.getLocalization();
                OCR = Globals.ThisAddIn.OverrideConfig();
                // The update button runs this again. DisabledEncryptionLevels is made below, so it
                // is null only on the first run, which alone scales the sizes and attaches handlers.
                bool FirstRun = this.DisabledEncryptionLevels == null;


                // Example: at 144 DPI against the 96-DPI design base the factor is 1.5, so 435x560
                // becomes 652x840 and 435x425 becomes 652x637, since the casts truncate.
                if (FirstRun)
                {
                    this.WithInternal = new Size((int)(WithInternal.Width * this.AutoScaleFactor.Width), (int)(WithInternal.Height * this.AutoScaleFactor.Height));
                    this.NoInternal = new Size((int)(NoInternal.Width * this.AutoScaleFactor.Width),(int)(NoInternal.Height * this.AutoScaleFactor.Height));
                }

                // Only direct children whose type is exactly Label or GroupBox match:
                // DInternalLabel, SecAtGWAddrLabel and DefaultUsageBox. Each takes the string
                // keyed by its control name. Labels inside the table panels are not direct
                // children and get their texts one by one further down.
                foreach (Control a in this.Controls)
                {
                    if (a.GetType() == typeof(Label) || a.GetType() == typeof(GroupBox))
                    {
                        a.Text = this.Localization.GetString(a.Name);
                    }
                }

                DefaultSecurityLevelInputPreviouslySelectedIndex = ThisAddIn.EncryptionLevelsOrder.IndexOf(ThisAddIn.EncryptionLevelsMap[Properties.Settings.Default.EncryptionDefaultLevel]);
                DisabledEncryptionLevels = new Dictionary<int, bool>();
                // Every child of the group box is cast to RadioButton, so a child of another type
                // would make the cast null and throw. enc_defaultYes, for instance, reads the key
                // "EncMode_enc_defaultYes".
                foreach (var Control in DefaultUsageBox.Controls)
                {
                    // Programatically overrides the radiobuttons so they're all named EncMode_X for easy formatting
                    (Control as RadioButton).Text = this.Localization.GetString("EncMode_" + (Control as RadioButton).Name);
                }
                // Overwrites the name-keyed text the loop above gave the group box.
                this.DefaultUsageBox.Text = this.Localization.GetString("SettingsFormSecureDefaultUsage");


                this.SaveButton.Text = this.Localization.GetString("SettingsFormSaveButton");
                this.CancelButton.Text = this.Localization.GetString("SettingsFormCancelButton");

                // AutoPopDelay is in milliseconds, so tips stay up for 10 seconds. A later run sets
                // the same tooltip's texts again.
                SolutipTooltip = SolutipTooltip ?? new ToolTip();
                SolutipTooltip.AutoPopDelay = 10000;

                // Reads the stored D-Internal flag, not the checkbox. The button shows only when a
                // saved certificate exists and D-Internal was already enabled.
                this.CertResetButton.Visible = !Properties.Settings.Default.SavedUseCertificate.Equals("") && Properties.Settings.Default.DInternalEnabled;

                this.CertResetButton.Text = this.Localization.GetString("SettingsFormResetCertificate");

                SolutipTooltip.SetToolTip(this.DefaultSecurityLevelInput, this.Localization.GetString("SettingsFormDefaultSecurityLevelTooltip"));
                SolutipTooltip.SetToolTip(this.DefaultSecurityLevelLabel, this.Localization.GetString("SettingsFormDefaultSecurityLevelTooltip"));

                SolutipTooltip.SetToolTip(this.ExtensionLabel, this.Localization.GetString("SettingsFormExtensionTooltip"));
                SolutipTooltip.SetToolTip(this.enableSSNLabel, this.Localization.GetString("SettingsFormEnableSSNTooltip"));
                SolutipTooltip.SetToolTip(this.SendPromptLabel, this.Localization.GetString("SettingsFormPromptOnSendTooltip"));
                SolutipTooltip.SetToolTip(this.ExistingOnlyLabel, this.Localization.GetString("SettingsFormExistingOnlyTooltip"));
                SolutipTooltip.SetToolTip(this.DInternalEnabledInput, this.Localization.GetString("SettingsFormDInternalEnabledTooltip"));
                SolutipTooltip.SetToolTip(this.SaveMobileContactInfoInput, this.Localization.GetString("SettingsFormSaveContactTooltip"));
                SolutipTooltip.SetToolTip(this.SaveMobileContactInfoLabel, this.Localization.GetString("SettingsFormSaveContactTooltip"));

                SolutipTooltip.SetToolTip(this.SaveSSNContactInfoInput, this.Localization.GetString("SettingsFormSaveContactTooltip"));
                SolutipTooltip.SetToolTip(this.SaveSSNContactInfoLabel, this.Localization.GetString("SettingsFormSaveContactTooltip"));

                SolutipTooltip.SetToolTip(this.SecAtGWAddrLabel, this.Localization.GetString("SettingsFormSecAtGWAddressToolTip"));
                SolutipTooltip.SetToolTip(this.SecAtGWAddrInput, this.Localization.GetString("SettingsFormSecAtGWAddressToolTip"));
                SolutipTooltip.SetToolTip(this.DefaultUsageBox, this.Localization.GetString("SettingsFormSecureMessageHandlerTooltip"));
                SolutipTooltip.SetToolTip(this.SkipMyDomainInput, this.Localization.GetString("SettingsFormSkipMyDomainTooltip"));
                SolutipTooltip.SetToolTip(this.SkipMyDomainLabel, this.Localization.GetString("SettingsFormSkipMyDomainTooltip"));
                SolutipTooltip.SetToolTip(this.EnablePasswordInput, this.Localization.GetString("SettingsFormEnablePasswordTooltip"));
                SolutipTooltip.SetToolTip(this.EnablePasswordLabel, this.Localization.GetString("SettingsFormEnablePasswordTooltip"));
                SolutipTooltip.SetToolTip(this.EnableGSMInput, this.Localization.GetString("SettingsFormEnableGSMTooltip"));
                SolutipTooltip.SetToolTip(this.EnableGSMLabel, this.Localization.GetString("SettingsFormEnableGSMTooltip"));
                SolutipTooltip.SetToolTip(this.EnableSTIVInput, this.Localization.GetString("SettingsFormEnableSTIVTooltip"));
                SolutipTooltip.SetToolTip(this.EnableSTIVLabel, this.Localization.GetString("SettingsFormEnableSTIVTooltip"));

                SolutipTooltip.SetToolTip(this.STIVExtensionLabel, this.Localization.GetString("SettingsFormSTIVExtensionTooltip"));
                SolutipTooltip.SetToolTip(this.STIVExtensionInput, this.Localization.GetString("SettingsFormSTIVExtensionTooltip"));

                // The combo binds to the locale entries: it shows each Value and exposes the Key
                // as SelectedValue, which SaveButton_Click writes to ForceLanguage.
                var bs = new BindingSource(ThisAddIn.SupportedLocales, null);
                bs.ResetBindings(false);
                this.LanguageSelect.DataSource = bs;
                LanguageSelect.DisplayMember = "Value";
                LanguageSelect.ValueMember = "Key";
                // Override language -> Windows display -> first supported locale.
                LanguageSelect.SelectedValue = ThisAddIn.SupportedLocales.ContainsKey(Properties.Settings.Default.ForceLanguage ?? "") ? Properties.Settings.Default.ForceLanguage : (ThisAddIn.SupportedLocales.ContainsKey(CultureInfo.CurrentUICulture.ToString()) ? CultureInfo.CurrentUICulture.ToString() : ThisAddIn.SupportedLocales.Keys.First());


                // Cleared first so a rerun does not append a second copy of every level. Items go
                // in EncryptionLevelsOrder order, which makes a combo index equal a position in
                // that list.
                this.DefaultSecurityLevelInput.Items.Clear();
                foreach (var Encryption in ThisAddIn.EncryptionLevelsOrder)
                {

                    this.DefaultSecurityLevelInput.Items.Add(this.Localization.GetString(ThisAddIn.EncryptionLevelLocalizationKeys[Encryption]));
                }


                // Setting the index fires DefaultSecurityLevelInput_SelectedIndexChanged.
                // DisabledEncryptionLevels was just recreated, so its entries are only those the
                // level checkbox handlers may add later in this run.
                this.DefaultSecurityLevelInput.SelectedIndex = ThisAddIn.EncryptionLevelsOrder.IndexOf(ThisAddIn.EncryptionLevelsMap[Properties.Settings.Default.EncryptionDefaultLevel]);

                if (FirstRun)
                {
                    // The combo is owner-drawn in the designer, so without this handler its items
                    // would not be painted. It is attached only once to avoid drawing each item
                    // twice.
                    this.DefaultSecurityLevelInput.DrawItem += new DrawItemEventHandler(this.DefaultSecurityLevelInput_DrawItem);
                }

                this.Text = this.Localization.GetString("SettingsFormTitle") + " " + ThisAddIn.CurrentVersion;


                this.LanguageSelectLabel.Text = this.Localization.GetString("PluginLanguageSelectLabel");
                this.DefaultSecurityLevelLabel.Text = this.Localization.GetString("SettingsFormDefaultLevelBox");
                this.ExtensionLabel.Text = this.Localization.GetString("SettingsFormSecureExtension");
                
                this.SendPromptLabel.Text = this.Localization.GetString("SettingsFormPromptOnSend");
                this.SaveMobileContactInfoLabel.Text = this.Localization.GetString("SettingsFormSaveMobileContactInfo");
                this.SaveSSNContactInfoLabel.Text = this.Localization.GetString("SettingsFormSaveSSNContactInfo");
                this.ExistingOnlyLabel.Text = this.Localization.GetString("SettingsFormSaveContactStrongInfoCreateNew");
                this.LetterEnabledLabel.Text = this.Localization.GetString("SettingsFormEnableLetter");
                this.EnablePasswordLabel.Text = this.Localization.GetString("SettingsFormEnablePassword");
                this.enableSSNLabel.Text = this.Localization.GetString("SettingsFormEnableSSN");
                this.EnableGSMLabel.Text = this.Localization.GetString("SettingsFormEnableGSM");
                this.EnableSTIVLabel.Text = this.Localization.GetString("SettingsFormEnableSTIV");
                this.STIVExtensionLabel.Text = this.Localization.GetString("SettingsFormSTIVExtension");

                this.SkipMyDomainLabel.Text = this.Localization.GetString("SettingsFormSkipMyDomain");
                this.DInternalEnabledInput.Text = this.Localization.GetString("SettingsFormDInternalEnabled");
                this.DSigningEnabledLabel.Text = this.Localization.GetString("SettingsFormDSigningEnabled");
                this.lblMailOtpEnabled.Text = this.Localization.GetString("SettingsFormMailOtpEnabled");
                this.lblAnySSNEnabled.Text = this.Localization.GetString("SettingsFormAnySSNEnabled");

                // On the first run the level checkbox handlers are attached only further down, so
                // these assignments leave DisabledEncryptionLevels alone until it is filled from
                // the checkboxes.
                this.ExtensionInput.Text = Properties.Settings.Default.Extension;
                this.PromptOnSendInput.Checked = Properties.Settings.Default.PromptOnSend;
                this.SaveMobileContactInfoInput.Checked = Properties.Settings.Default.SaveMobileContactInfo;
                this.SaveSSNContactInfoInput.Checked = Properties.Settings.Default.SaveSSNContactInfo;
                this.CreateNewInput.Checked = Properties.Settings.Default.SaveRegisterInfoCreateNew;
                this.LetterEnabledInput.Checked = Properties.Settings.Default.LetterEnabled;
                this.EnablePasswordInput.Checked = Properties.Settings.Default.PasswordLevelEnabled;
                this.EnableSSNInput.Checked = Properties.Settings.Default.SSNEnabled;
                this.EnableGSMInput.Checked = Properties.Settings.Default.GSMEnabled;
                this.EnableSTIVInput.Checked = Properties.Settings.Default.STIVEnabled;
                this.STIVExtensionInput.Text = Properties.Settings.Default.STIVExtension;
                this.DSigningEnabled.Checked = Properties.Settings.Default.DSigningEnabled;
                this.SkipMyDomainInput.Checked = Properties.Settings.Default.MyDomainNoDialog;
                // Setting Checked fires DInternalEnabledInput_CheckedChanged when the value
                // changes. SecAtGWAddrInput is still empty at this point, so the required-address error
                // may be set here. Filling SecAtGWAddrInput.Text below fires SecAtGWAddrInput_TextChanged, which
                // checks that error again.
                this.DInternalEnabledInput.Checked = Properties.Settings.Default.DInternalEnabled;
                this.cbMailOtpEnabled.Checked = Properties.Settings.Default.MailOtpEnabled;
                this.cbAnySSNEnabled.Checked = Properties.Settings.Default.AnySSNEnabled;
   
                // A locked setting stays visible but greyed, so the user sees the organization's
                // value without being able to change it.
                this.DefaultSecurityLevelInput.Enabled = !OCR.GetConfig("EncryptionDefaultLevel").Locked();

                this.ExtensionInput.Enabled = !OCR.GetConfig("Extension").Locked();

                this.PromptOnSendInput.Enabled = !OCR.GetConfig("PromptOnSend").Locked();

                this.SkipMyDomainInput.Enabled = !OCR.GetConfig("MyDomainNoDialog").Locked();

                this.SaveMobileContactInfoInput.Enabled = !OCR.GetConfig("SaveMobileContactInfo").Locked();
                this.SaveSSNContactInfoInput.Enabled = !OCR.GetConfig("SaveSSNContactInfo").Locked();
                this.CreateNewInput.Enabled = !OCR.GetConfig("SaveRegisterInfoCreateNew").Locked();
                this.LetterEnabledInput.Enabled = !OCR.GetConfig("LetterEnabled").Locked();

                this.EnablePasswordInput.Enabled = !OCR.GetConfig("PasswordLevelEnabled").Locked();
                this.EnableSSNInput.Enabled = !OCR.GetConfig("SSNEnabled").Locked();
                this.EnableGSMInput.Enabled = !OCR.GetConfig("GSMEnabled").Locked();
                this.EnableSTIVInput.Enabled = !OCR.GetConfig("STIVEnabled").Locked();
                this.STIVExtensionInput.Enabled = !OCR.GetConfig("STIVExtension").Locked();

                this.SkipMyDomainInput.Enabled = !OCR.GetConfig("MyDomainNoDialog").Locked();

                this.DSigningEnabled.Enabled = !OCR.GetConfig("DSigningEnabled").Locked();
                this.cbMailOtpEnabled.Enabled = !OCR.GetConfig("MailOtpEnabled").Locked();
                this.cbAnySSNEnabled.Enabled = !OCR.GetConfig("AnySSNEnabled").Locked();
                
                this.DInternalEnabledInput.Enabled = !OCR.GetConfig("DInternalEnabled").Locked();


                // Each input and its label share one Visible flag, so a hidden setting leaves no
                // stray caption in its table row.
                this.DefaultSecurityLevelInput.Visible = this.DefaultSecurityLevelLabel.Visible = OCR.GetConfig("EncryptionDefaultLevel").Visible();

                this.PromptOnSendInput.Visible = this.SendPromptLabel.Visible = OCR.GetConfig("PromptOnSend").Visible();

                this.SkipMyDomainInput.Visible = this.SkipMyDomainLabel.Visible = OCR.GetConfig("MyDomainNoDialog").Visible();

                this.SaveMobileContactInfoInput.Visible = this.SaveMobileContactInfoLabel.Visible = OCR.GetConfig("SaveMobileContactInfo").Visible();

                this.SaveSSNContactInfoInput.Visible = this.SaveSSNContactInfoLabel.Visible = OCR.GetConfig("SaveSSNContactInfo").Visible();

                this.ExistingOnlyLabel.Visible = this.CreateNewInput.Visible = OCR.GetConfig("SaveRegisterInfoCreateNew").Visible();

                this.ExtensionInput.Visible = this.ExtensionLabel.Visible = OCR.GetConfig("Extension").Visible();

                this.LetterEnabledInput.Visible = this.LetterEnabledLabel.Visible = OCR.GetConfig("LetterEnabled").Visible();

                this.EnablePasswordLabel.Visible = EnablePasswordInput.Visible = OCR.GetConfig("PasswordLevelEnabled").Visible();

                this.EnableGSMInput.Visible = this.EnableGSMLabel.Visible = OCR.GetConfig("GSMEnabled").Visible();

                this.EnableSSNInput.Visible = this.enableSSNLabel.Visible = OCR.GetConfig("SSNEnabled").Visible();

                this.EnableSTIVInput.Visible = this.EnableSTIVLabel.Visible = OCR.GetConfig("STIVEnabled").Visible();

                this.STIVExtensionInput.Visible = this.STIVExtensionLabel.Visible = OCR.GetConfig("STIVExtension").Visible();

                this.DSigningEnabled.Visible = this.DSigningEnabledLabel.Visible = OCR.GetConfig("DSigningEnabled").Visible();
                this.cbMailOtpEnabled.Visible = this.lblMailOtpEnabled.Visible = OCR.GetConfig("MailOtpEnabled").Visible();
                this.cbAnySSNEnabled.Visible = this.lblAnySSNEnabled.Visible = OCR.GetConfig("AnySSNEnabled").Visible();

                this.SecAtGWAddrLabel.Visible = this.SecAtGWAddrInput.Visible = OCR.GetConfig("SecAtGWAddress").Visible();

                this.DInternalEnabledInput.Visible = this.DInternalLabel.Visible = OCR.GetConfig("DInternalEnabled").Visible();
                

                // Marks a bad stored extension as soon as the form opens. A locked box gets no
                // mark, since the user could not correct it.
                if (!this.ExtensionIsValid(this.ExtensionInput.Text) && this.ExtensionInput.Enabled)
                {
                    this.ErrorProvider.SetError(this.ExtensionInput, this.Localization.GetString("SettingsFormExtensionInvalid"));
                }

                if (FirstRun)
                {
                    // Runs when focus leaves the box. It does not set e.Cancel, so focus still
                    // moves on; the mark only warns, and Save repeats the check.
                    this.ExtensionInput.Validating += (object sender, CancelEventArgs e) => {
                        if (OCR.GetConfig("Extension").Locked())
                        {
                            return;
                        }
                        if (!this.ExtensionIsValid(this.ExtensionInput.Text))
                        {
                            this.ErrorProvider.SetError(this.ExtensionInput, this.Localization.GetString("SettingsFormExtensionInvalid"));
                        }
                    };
                }
                // Trims the stored address before showing it. This write fires
                // SecAtGWAddrInput_TextChanged, which sets or clears the required-address mark for
                // the current checkbox state.
                this.SecAtGWAddrInput.Text = ThisAddIn.TrimSecAtGWAddress(Properties.Settings.Default.SecAtGWAddress);
                this.SecAtGWAddrInput.Enabled = !OCR.GetConfig("SecAtGWAddress").Locked();
                // Runs after the TextChanged handler, so a format error replaces whatever mark
                // that handler left.
                if (!this.SecAtGWAddrIsValid(this.SecAtGWAddrInput.Text) && this.SecAtGWAddrInput.Enabled)
                {
                    this.ErrorProvider.SetError(this.SecAtGWAddrInput, this.Localization.GetString("SettingFormSecAtGWAddInvalid"));
                }

                if (FirstRun)
                {
                    this.SecAtGWAddrInput.Validating += (object sender, CancelEventArgs e) => {
                        if (OCR.GetConfig("SecAtGWAddress").Locked())
                        {
                            return;
                        }
                        // Writing Text fires SecAtGWAddrInput_TextChanged, which may clear the error. The
                        // validity check runs after it, so its error is the one left showing.
                        this.SecAtGWAddrInput.Text = ThisAddIn.TrimSecAtGWAddress(this.SecAtGWAddrInput.Text);
                        if (!this.SecAtGWAddrIsValid(this.SecAtGWAddrInput.Text))
                        {
                            this.ErrorProvider.SetError(this.SecAtGWAddrInput, this.Localization.GetString("SettingFormSecAtGWAddInvalid"));
                        }
                    };
                }

                // Keys are positions in EncryptionLevelsOrder. These match the combo indices
                // because the items were added in that order. Each name must be in the list:
                // IndexOf gives -1 for a missing one, which two missing names would share. On a
                // later run the handlers may already have set a level when its checkbox was set.
                DisabledEncryptionLevels[ThisAddIn.EncryptionLevelsOrder.IndexOf("Letter")] = !this.LetterEnabledInput.Checked;
                DisabledEncryptionLevels[ThisAddIn.EncryptionLevelsOrder.IndexOf("Password")] = !this.EnablePasswordInput.Checked;
                DisabledEncryptionLevels[ThisAddIn.EncryptionLevelsOrder.IndexOf("GSM")] = !this.EnableGSMInput.Checked;
                DisabledEncryptionLevels[ThisAddIn.EncryptionLevelsOrder.IndexOf("SSN")] = !this.EnableSSNInput.Checked;
                DisabledEncryptionLevels[ThisAddIn.EncryptionLevelsOrder.IndexOf("STIV")] = !this.EnableSTIVInput.Checked;
                DisabledEncryptionLevels[ThisAddIn.EncryptionLevelsOrder.IndexOf("MailOTP")] = !this.cbMailOtpEnabled.Checked;
                DisabledEncryptionLevels[ThisAddIn.EncryptionLevelsOrder.IndexOf("AnySSN")] = !this.cbAnySSNEnabled.Checked;


                if (FirstRun)
                {
                    // Remove before Add because Add throws on a key that already exists. The pair
                    // acts as an overwrite of the entry.
                    this.LetterEnabledInput.CheckedChanged += (a, _) =>
                    {
                        var Level = ThisAddIn.EncryptionLevelsOrder.IndexOf("Letter");
                        DisabledEncryptionLevels.Remove(Level);
                        DisabledEncryptionLevels.Add(Level, !this.LetterEnabledInput.Checked);
                    };

                    this.EnablePasswordInput.CheckedChanged += (a, _) =>
                    {
                        var Level = ThisAddIn.EncryptionLevelsOrder.IndexOf("Password");
                        DisabledEncryptionLevels.Remove(Level);
                        DisabledEncryptionLevels.Add(Level, !this.EnablePasswordInput.Checked);
                    };

                    this.EnableSSNInput.CheckedChanged += (a, _) =>
                    {
                        var Level = ThisAddIn.EncryptionLevelsOrder.IndexOf("SSN");
                        DisabledEncryptionLevels.Remove(Level);
                        DisabledEncryptionLevels.Add(Level, !this.EnableSSNInput.Checked);
                    };

                    this.EnableGSMInput.CheckedChanged += (a, _) =>
                    {
                        var Level = ThisAddIn.EncryptionLevelsOrder.IndexOf("GSM");
                        DisabledEncryptionLevels.Remove(Level);
                        DisabledEncryptionLevels.Add(Level, !this.EnableGSMInput.Checked);
                    };

                    this.EnableSTIVInput.CheckedChanged += (a, _) =>
                    {
                        // The STIV extension box is editable only while STIV is checked and the
                        // organization has not locked the extension.
                        this.STIVExtensionInput.Enabled = this.EnableSTIVInput.Checked && !OCR.GetConfig("STIVExtension").Locked();
                        var Level = ThisAddIn.EncryptionLevelsOrder.IndexOf("STIV");
                        DisabledEncryptionLevels.Remove(Level);
                        DisabledEncryptionLevels.Add(Level, !this.EnableSTIVInput.Checked);
                    };

                    this.cbMailOtpEnabled.CheckedChanged += (a, _) =>
                    {
                        var Level = ThisAddIn.EncryptionLevelsOrder.IndexOf("MailOTP");
                        DisabledEncryptionLevels.Remove(Level);
                        DisabledEncryptionLevels.Add(Level, !this.cbMailOtpEnabled.Checked);
                    };

                    this.cbAnySSNEnabled.CheckedChanged += (a, _) =>
                    {
                        var Level = ThisAddIn.EncryptionLevelsOrder.IndexOf("AnySSN");
                        DisabledEncryptionLevels.Remove(Level);
                        DisabledEncryptionLevels.Add(Level, !this.cbAnySSNEnabled.Checked);
                    };
                }

                // Reads the stored flag. On the first run the STIV handler was not attached when
                // the checkbox was set, so this gives the extension box its starting state.
                if (!Properties.Settings.Default.STIVEnabled)
                {
                    this.STIVExtensionInput.Enabled = false;
                }


                // Maps each stored default to its button. Checking one button unchecks the others
                // in the same group box.
                var RadioButtonMappings = new Dictionary<EncryptionDefault, RadioButton>();
                RadioButtonMappings.Add(EncryptionDefault.No, this.enc_defaultNo);
                RadioButtonMappings.Add(EncryptionDefault.Extension, this.enc_defaultExtension);
                RadioButtonMappings.Add(EncryptionDefault.Yes, this.enc_defaultYes);

                this.reverseDefaultUsage = RadioButtonMappings.ToDictionary(x => x.Value, x => x.Key);

                RadioButton UDefaultB = null;
                // The stored uint is cast without a range check. TryGetValue below finds no button
                // for a value such as 5, and the No button is checked instead.
                EncryptionDefault UEncMode = (EncryptionDefault)Properties.Settings.Default.EncryptionDefault;

                RadioButtonMappings.TryGetValue(UEncMode, out UDefaultB);
                if (UDefaultB != null)
                {
                    UDefaultB.Checked = true;
                } else
                {
                    this.enc_defaultNo.Checked = true;
                }

                // All three buttons share the one EncryptionDefault lock, and the whole group
                // hides with that setting's Visible flag.
                enc_defaultNo.Enabled = !OCR.GetConfig("EncryptionDefault").Locked(); enc_defaultExtension.Enabled = !OCR.GetConfig("EncryptionDefault").Locked(); enc_defaultYes.Enabled = !OCR.GetConfig("EncryptionDefault").Locked(); this.DefaultUsageBox.Visible = OCR.GetConfig("EncryptionDefault").Visible();


                // Uses the stored flag. Setting the checkbox earlier may already have called
                // ShowDInternalSettings through its CheckedChanged handler; this call makes the
                // state match either way.
                if (Properties.Settings.Default.DInternalEnabled) { ShowDInternalSettings(1); }
                else { ShowDInternalSettings(0); }

            }
            catch (System.Exception e)
            {
                ThisAddIn.debugger.UncaughtException(e);
                throw;
            }
        }





        /// <summary>
        /// Any positive Set enables the D-Internal controls and zero or less disables them. Callers
        /// pass 1 or 0.
        /// </summary>
        private void ShowDInternalSettings(int Set)
        {
            try
            {

                // Sets the values after the user enables D-Internal (or opens a settingspane where it has been enabled)
                if (Set > 0)
                {
                    this.DefaultUsageBox.Enabled = true;
                    // Enabled here, while SetupComponents and CertResetButton_Click control
                    // Visible. The button is clickable only when both allow it.
                    this.CertResetButton.Enabled = !string.IsNullOrEmpty(Properties.Settings.Default.SavedUseCertificate);
                }
                else
                {
                    this.DefaultUsageBox.Enabled = false;
                    this.CertResetButton.Enabled = false;
                }
            } catch (System.Exception e)
            {
                ThisAddIn.debugger.UncaughtException(e);
                throw;
            }
        }

        /// <summary>
        /// Every check runs before any setting is assigned, so a failure leaves the settings object
        /// untouched.
        /// </summary>
        private void SaveButton_Click(object sender, System.EventArgs e)
        {
            try
            {
                // A locked extension skips the check, because the user cannot edit it and the
                // organization's value stands.
                if (!this.ExtensionIsValid(this.ExtensionInput.Text) && !OCR.GetConfig("Extension").Locked())
                {
                    MessageBox.Show(this.Localization.GetString("SettingsFormExtensionInvalid"));
                    return;
                }

                // The STIV extension is checked only while STIV is ticked, so an invalid value in
                // the unticked box does not block saving.
                if (this.EnableSTIVInput.Checked && !this.ExtensionIsValid(this.STIVExtensionInput.Text) && !OCR.GetConfig("STIVExtension").Locked())
                {
                    MessageBox.Show(this.Localization.GetString("SettingsFormExtensionInvalid"));
                    return;
                }

                // The trimmed text is written back into the box before the checks below. The box
                // keeps the trimmed form even if the save is then refused, and it fires
                // TextChanged.
                this.SecAtGWAddrInput.Text = ThisAddIn.TrimSecAtGWAddress(this.SecAtGWAddrInput.Text);

                // The explicit length test is needed because SecAtGWAddrIsValid accepts an empty
                // string. With D-Internal ticked, an empty or malformed address refuses the save
                // unless the address is locked.
                if (this.DInternalEnabledInput.Checked && ((this.SecAtGWAddrInput.Text.Length == 0 || !this.SecAtGWAddrIsValid(this.SecAtGWAddrInput.Text)) && !OCR.GetConfig("SecAtGWAddress").Locked()))
                {
                    MessageBox.Show(this.Localization.GetString("SettingsFormDInternalRequiresAddr"));
                    return;
                }

                bool Disabled = false;
                // An index with no entry counts as enabled. Checked before any assignment, so a
                // refusal leaves the settings untouched.
                if (this.DisabledEncryptionLevels.TryGetValue(this.DefaultSecurityLevelInput.SelectedIndex, out Disabled)){
                    if (Disabled)
                    {
                        this.ErrorProvider.SetError(this.DefaultSecurityLevelInput, this.Localization.GetString("SettingsFormDisabledDefault"));
                        return;
                    }
                }

                // Reached only after every check passed. From here the values are assigned in
                // memory and written to disk by Save at the end.
                Properties.Settings.Default.ForceLanguage = LanguageSelect.SelectedValue.ToString();
                Properties.Settings.Default.Extension = this.ExtensionInput.Text;
                Properties.Settings.Default.PromptOnSend = this.PromptOnSendInput.Checked;

                Properties.Settings.Default.SaveMobileContactInfo = this.SaveMobileContactInfoInput.Checked;
                Properties.Settings.Default.SaveSSNContactInfo = this.SaveSSNContactInfoInput.Checked;
                Properties.Settings.Default.SaveRegisterInfoCreateNew = this.CreateNewInput.Checked;

                Properties.Settings.Default.LetterEnabled = this.LetterEnabledInput.Checked;
                Properties.Settings.Default.PasswordLevelEnabled = this.EnablePasswordInput.Checked;
                Properties.Settings.Default.SSNEnabled = this.EnableSSNInput.Checked;
                Properties.Settings.Default.GSMEnabled = this.EnableGSMInput.Checked;
                Properties.Settings.Default.MyDomainNoDialog = this.SkipMyDomainInput.Checked;

                Properties.Settings.Default.STIVEnabled = this.EnableSTIVInput.Checked;
                Properties.Settings.Default.STIVExtension = this.STIVExtensionInput.Text;
                Properties.Settings.Default.DSigningEnabled = this.DSigningEnabled.Checked;
                Properties.Settings.Default.MailOtpEnabled = this.cbMailOtpEnabled.Checked;
                Properties.Settings.Default.AnySSNEnabled = this.cbAnySSNEnabled.Checked;


                
                Properties.Settings.Default.DInternalEnabled = this.DInternalEnabledInput.Checked;
                
                // Compared before the lowercased value is stored and the comparison is
                // case-sensitive, so retyping a stored lowercase address in capitals still calls
                // ResetOCR.
                if (this.SecAtGWAddrInput.Text != Properties.Settings.Default.SecAtGWAddress)
                {
                    Globals.ThisAddIn.ResetOCR();
                }
                Properties.Settings.Default.SecAtGWAddress = this.SecAtGWAddrInput.Text.ToLower();


                // Nothing below changes EncMode, so the stored EncryptionMode is Ask on every
                // save.
                EncryptionMode EncMode = EncryptionMode.Ask;
                // Instructs the program what to do (Encrypt / Not / Extension) if it shouldn't ask

                EncryptionDefault EncDefault = EncryptionDefault.No;


                // Only one button in the group can be checked. If none were, EncDefault would keep
                // its initial No.
                foreach (var rb in this.reverseDefaultUsage.Keys)
                {
                    if (rb.Checked)
                    {
                        this.reverseDefaultUsage.TryGetValue(rb, out EncDefault);
                    }
                }

                Properties.Settings.Default.EncryptionMode = (uint)EncMode;
                Properties.Settings.Default.EncryptionDefault = (uint)EncDefault;
                // Reverses the load: combo index, then the level name at that position in
                // EncryptionLevelsOrder, then the stored value through EncryptionLevelsMapBack. It
                // relies on SelectedIndex being a valid position in that list.
                Properties.Settings.Default.EncryptionDefaultLevel = ThisAddIn.EncryptionLevelsMapBack[ThisAddIn.EncryptionLevelsOrder[DefaultSecurityLevelInput.SelectedIndex]];


                // The override config reload runs only after the settings are written. Close
                // follows last, so a failure in either step leaves the form open and the exception
                // logged and rethrown.
                MeldaNo.Properties.Settings.Default.Save();
                Globals.ThisAddIn.OverrideConfig().LoadOverrideConfig();
                this.Close();
            } catch (System.Exception xt)
            {
                ThisAddIn.debugger.UncaughtException(xt);
                throw;
            }
        }

        /// <summary>
        /// An empty error string removes the ErrorProvider mark from the control.
        /// </summary>
        private void SetEmptyError(Control sender)
        {
            try
            {
                this.ErrorProvider.SetError(sender, "");
            } catch (System.Exception e)
            {
                ThisAddIn.debugger.UncaughtException(e);
                throw;
            }
        }

        /// <summary>
        /// Closing writes nothing, but a certificate reset was already saved by its own button.
        /// Retrieve configuration may also have changed SecAtGWAddress in memory without saving it.
        /// </summary>
        private void CancelButton_Click(object sender, System.EventArgs e)
        {
            try
            {
                this.Close();
            } catch (System.Exception a)
            {
                ThisAddIn.debugger.UncaughtException(a);
                throw;
            }
        }

        private void LanguageTable_Paint(object sender, PaintEventArgs e)
        {

        }

        /// <summary>
        /// Fires while the user toggles the box and also when SetupComponents sets Checked to a new
        /// value.
        /// </summary>
        private void DInternalEnabledInput_CheckedChanged(object sender, System.EventArgs e)
        {

            try
            {
                if (this.DInternalEnabledInput.Checked == true)
                {
                    this.ShowDInternalSettings(1);
                    // Only emptiness is checked here. A format error is left to the Validating
                    // handler and to Save.
                    if (string.IsNullOrEmpty(this.SecAtGWAddrInput.Text))
                    {
                        this.ErrorProvider.SetError(this.SecAtGWAddrInput, this.Localization.GetString("SettingsFormDInternalRequiresAddr"));
                    }
                }
                else
                {
                    this.ShowDInternalSettings(0);
                    // Clears any mark on the address box, including a format error, because the
                    // address is not required while D-Internal is off.
                    this.ErrorProvider.SetError(this.SecAtGWAddrInput, "");
                }
            }catch (System.Exception a)
            {
                ThisAddIn.debugger.UncaughtException(a);
                throw;
            }
        }

        /// <summary>
        /// Acts at once rather than waiting for Save: the saved certificate is cleared and written
        /// to disk, and Cancel does not bring it back.
        /// </summary>
        private void CertResetButton_Click(object sender, System.EventArgs e)
        {
            try
            {
                Properties.Settings.Default.SavedUseCertificate = "";
                Properties.Settings.Default.Save();
                this.CertResetButton.Visible = false;
            } catch (System.Exception a)
            {
                ThisAddIn.debugger.UncaughtException(a);
                throw;
            }
        }

        /// <summary>
        /// Fires on every edit, including writes from SetupComponents, Save and the Validating
        /// handler. While D-Internal is ticked, non-empty text clears any mark, including a format
        /// error, until Validating sets it again.
        /// </summary>
        private void SecAtGWAddrInput_TextChanged(object sender, System.EventArgs e)
        {
            try
            {
                if (this.DInternalEnabledInput.Checked == true)
                {
                    if (string.IsNullOrEmpty(this.SecAtGWAddrInput.Text))
                    {
                        this.ErrorProvider.SetError(this.SecAtGWAddrInput, this.Localization.GetString("SettingsFormDInternalRequiresAddr"));
                    }
                    else
                    {
                        this.ErrorProvider.SetError(this.SecAtGWAddrInput, "");
                    }
                }
                else
                {
                    this.ErrorProvider.SetError(this.SecAtGWAddrInput, "");
                }
            } catch (System.Exception a)
            {
                ThisAddIn.debugger.UncaughtException(a);
                throw;
            }
        }
        /// <summary>
        /// Lets the user fetch the override config for a newly typed address without saving the
        /// form.
        /// </summary>
        private void CheckUpdatesButton_Click(object sender, System.EventArgs e)
        {
            try
            {
                // SetupComponents assigns OCR, so it is null only if that assignment gave null.
                // Without it there is nothing to reload.
                if (OCR == null)
                {
                    return;
                }
                this.SecAtGWAddrInput.Text = ThisAddIn.TrimSecAtGWAddress(this.SecAtGWAddrInput.Text);
                if (string.IsNullOrEmpty(this.SecAtGWAddrInput.Text) || !this.SecAtGWAddrIsValid(this.SecAtGWAddrInput.Text))
                {
                    this.ErrorProvider.SetError(this.SecAtGWAddrInput, this.Localization.GetString("SettingsFormDInternalRequiresAddr"));
                    return;
                }
                // Changes the setting only in memory; nothing here calls Save. The lowercased
                // value is what LoadOverrideConfig and the rerun of SetupComponents see.
                if (Properties.Settings.Default.SecAtGWAddress != this.SecAtGWAddrInput.Text){
                    Properties.Settings.Default.SecAtGWAddress = this.SecAtGWAddrInput.Text.ToLower();
                }

                OCR.LoadOverrideConfig();
                // The rerun reloads every control from the stored settings, so other unsaved edits
                // in the form are replaced by stored values. FirstRun is false this time, so no
                // handler is attached twice.
                this.SetupComponents();
            } catch (System.Exception a)
            {
                ThisAddIn.debugger.UncaughtException(a);
                throw;
            }
        }

        private void comboBox1_SelectedIndexChanged(object sender, System.EventArgs e)
        {
  
        }

        /// <summary>
        /// Attached to Load in the designer and does nothing. All setup runs in the constructor
        /// through SetupComponents.
        /// </summary>
        private void SettingsForm_Load(object sender, System.EventArgs e)
        {

        }

        /// <summary>
        /// A disabled choice stays selected and is only marked. LostFocus reverts it, and
        /// SaveButton_Click refuses it if it is still selected.
        /// </summary>
        private void DefaultSecurityLevelInput_SelectedIndexChanged(object sender, System.EventArgs e)
        {



            try
            {
                if (this.IsItemDisabled(this.DefaultSecurityLevelInput.SelectedIndex))
                {
                    this.ErrorProvider.SetError(this.DefaultSecurityLevelInput, this.Localization.GetString("SettingsFormDisabledDefault"));
                    return;
                }
                this.SetEmptyError(this.DefaultSecurityLevelInput);
            } catch (System.Exception a)
            {
                ThisAddIn.debugger.UncaughtException(a);
                throw;
            }

        }

        /// <summary>
        /// The mark is cleared first. If the fallback index is also disabled, setting it fires
        /// SelectedIndexChanged, which marks the combo again. If the fallback equals the current
        /// index, nothing fires and SaveButton_Click still refuses the save.
        /// </summary>
        private void DefaultSecurityLevelInput_LostFocus(object sender, System.EventArgs e)
        {
            try
            {
                this.SetEmptyError(this.DefaultSecurityLevelInput);
                if (this.IsItemDisabled(this.DefaultSecurityLevelInput.SelectedIndex))
                {
                    
                    // Clamps the fallback to the last item. For example, a stored index of 6 with
                    // 5 items selects index 4.
                    this.DefaultSecurityLevelInput.SelectedIndex = this.DefaultSecurityLevelInputPreviouslySelectedIndex >= this.DefaultSecurityLevelInput.Items.Count? this.DefaultSecurityLevelInput.Items.Count-1 : this.DefaultSecurityLevelInputPreviouslySelectedIndex;
                }
            } catch (System.Exception a)
            {
                ThisAddIn.debugger.UncaughtException(a);
                throw;
            }
        }

        /// <summary>
        /// Index -1 is drawn for the edit portion when no item is selected; nothing is drawn then.
        /// </summary>
        private void DefaultSecurityLevelInput_DrawItem(object sender, DrawItemEventArgs e)
        {          
            try
            {
                var combo = (sender as ComboBox);
                if (e.Index >= 0)
                {
                    if (IsItemDisabled(e.Index))
                    {
                        // Disabled levels get a plain window background with grey text and no
                        // highlight or focus rectangle, so hovering over them does not make them
                        // look selectable.
                        e.Graphics.FillRectangle(SystemBrushes.Window, e.Bounds);
                        e.Graphics.DrawString(combo.Items[e.Index].ToString(), combo.Font, SystemBrushes.GrayText, e.Bounds);
                    }
                    else
                    {
                        e.DrawBackground();
                        e.Graphics.DrawString(combo.Items[e.Index].ToString(), combo.Font, SystemBrushes.ControlText, e.Bounds);
                        e.DrawFocusRectangle();
                    }
                }
            } catch (System.Exception a)
            {
                ThisAddIn.debugger.UncaughtException(a);
                throw;
            }


        }

        /// <summary>
        /// TryGetValue leaves retval false for a missing key, so an index with no entry counts as
        /// enabled.
        /// </summary>
        private bool IsItemDisabled(int index)
        {
            try
            {
                var retval = false;
                this.DisabledEncryptionLevels.TryGetValue(index, out retval);
                return retval;
            } catch (System.Exception a)
            {
                ThisAddIn.debugger.UncaughtException(a);
                throw;
            }
        }

        /// <summary>
        /// Draws each entry's Value. The cast throws for any item that is not a
        /// KeyValuePair&lt;string,string&gt;.
        /// </summary>
        private void LanguageSelect_DrawItem(object sender, DrawItemEventArgs e)
        {
            try
            {
                var combo = (sender as ComboBox);
                if (e.Index >= 0)
                {
                    e.DrawBackground();

                    e.Graphics.DrawString(((KeyValuePair<string,string>)combo.Items[e.Index]).Value, combo.Font, SystemBrushes.ControlText, e.Bounds);
                    e.DrawFocusRectangle();
                }
            } catch (System.Exception a)
            {
                ThisAddIn.debugger.UncaughtException(a);
                throw;
            }
        }

        /// <summary>
        /// Does nothing, so clicking the caption does not toggle the AnySSN checkbox.
        /// </summary>
        private void lblAnySSNEnabled_Click(object sender, System.EventArgs e)
        {

        }

        /// <summary>
        /// Does nothing here. The AnySSN entry in DisabledEncryptionLevels is kept by the lambda
        /// SetupComponents attaches to the same event.
        /// </summary>
        private void cbAnySSNEnabled_CheckedChanged(object sender, System.EventArgs e)
        {

        }

        /// <summary>
        /// Attached to the table's Paint event in the designer and does nothing, so the table
        /// paints as it would by default.
        /// </summary>
        private void SecurityLevelTable_Paint(object sender, PaintEventArgs e)
        {

        }
    }
}
