/*
 * Tests the settings form opened from the ribbon's settings button: saving and validation, the
 * default-level box, fetching the configuration again, and how organization locks and hidden
 * settings show. Open clicks the button through Dialogs.Run; the callback works the form's
 * controls by name, and the messages shown are returned. Defaults puts Settings.Default back to a
 * known baseline and reloads the gateway's configuration, because every test shares the add-in and
 * its settings.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using System.Xml.Linq;
using MeldaNo.Properties;
using OutlookStub;
using Xunit;

namespace MeldaNo.Tests
{
    public class SettingsFormTests
    {
        private static string Text(string key) { return Host.Text.GetString(key); }

        private static T Find<T>(Form form, string name) where T : Control { return Dialogs.Find<T>(form, name); }

        private static List<string> Open(Action<Form> answer)
        {
            return Dialogs.Run(() => Host.Ribbon.button21_Click(new RibbonControl("RibbonSettingsBtn", Host.AddIn.Application.ActiveExplorer())), answer);
        }

        private static void Defaults()
        {
            Assert.NotNull(Host.AddIn);
            Host.Reload(Host.Gateway);
            Settings.Default.Extension = "secure";
            Settings.Default.EncryptionDefaultLevel = 0;
            Settings.Default.PasswordLevelEnabled = true;
            Settings.Default.DInternalEnabled = true;
            Settings.Default.ForceLanguage = "en-US";
        }

        [Fact]
        public void SaveStoresTheFormAndANewGatewayReloadsItsOrganization()
        {
            Defaults();
            // An unreachable gateway and a saved certificate at the start, so the save below
            // changes the gateway and the cleared certificate can be seen.
            Settings.Default.SecAtGWAddress = "localhost:1";
            Settings.Default.SavedUseCertificate = "cert-1";
            CultureInfo before = Thread.CurrentThread.CurrentUICulture;
            string culture = null;
            try
            {
                var shown = Open(form =>
                {
                    Find<Button>(form, "CertResetButton").PerformClick();
                    Find<TextBox>(form, "ExtensionInput").Text = "other_1";
                    // Spaces, a scheme, upper case and a trailing slash are all expected to be
                    // trimmed away, leaving Host.Gateway.
                    Find<TextBox>(form, "SecAtGWAddrInput").Text = " https://" + Host.Gateway.ToUpper() + "/";
                    Find<ComboBox>(form, "LanguageSelect").SelectedValue = "nb-NO";
                    Find<Button>(form, "SaveButton").PerformClick();
                    // The culture is read inside the callback, right after Save, to show that
                    // saving switched it.
                    culture = Thread.CurrentThread.CurrentUICulture.Name;
                });
                // A new gateway counts as a first load, so its message of the day appears.
                Assert.Equal(new[] { "Welcome to Example Org secure mail" }, shown);
                Assert.Equal("", Settings.Default.SavedUseCertificate);
                // The reload after the save overwrote "other_1" with the organization's "secure".
                Assert.Equal("secure", Settings.Default.Extension);
                Assert.Equal(Host.Gateway, Settings.Default.SecAtGWAddress);
                Assert.Equal("some-hash-1", Settings.Default.OrgSettingsDone);
                Assert.Equal("nb-NO nb-NO", Settings.Default.ForceLanguage + " " + culture);

                Open(form =>
                {
                    Find<TextBox>(form, "ExtensionInput").Text = "other_2";
                    Find<Button>(form, "SaveButton").PerformClick();
                });
                // Saving again with the same gateway triggers no reload, so the user's extension
                // is kept.
                Assert.Equal("other_2", Settings.Default.Extension);
            }
            finally
            {
                // Puts back the language, the culture and the extension for later tests.
                Settings.Default.ForceLanguage = "en-US";
                Thread.CurrentThread.CurrentUICulture = before;
                Settings.Default.Extension = "secure";
            }
        }

        [Fact]
        public void SaveRefusesAnInvalidFormBeforeChangingAnySetting()
        {
            Defaults();
            Settings.Default.STIVEnabled = false;
            var shown = Open(form =>
            {
                // A '-' in the extension is refused, which gives the first message.
                Find<TextBox>(form, "ExtensionInput").Text = "se-cure";
                Find<Button>(form, "SaveButton").PerformClick();
                Find<TextBox>(form, "ExtensionInput").Text = "secure";
                // With DInternalEnabled on from Defaults, an empty gateway address gives the
                // second message.
                Find<TextBox>(form, "SecAtGWAddrInput").Text = "";
                Find<CheckBox>(form, "EnableSTIVInput").Checked = true;
                Find<Button>(form, "SaveButton").PerformClick();
                Find<TextBox>(form, "SecAtGWAddrInput").Text = Host.Gateway;
                Find<CheckBox>(form, "EnablePasswordInput").Checked = false;
                // This third save shows no message, yet the form stays open; the asserts below
                // show nothing was stored.
                Find<Button>(form, "SaveButton").PerformClick();
                Assert.True(form.Visible);
                Find<Button>(form, "CancelButton").PerformClick();
            });
            Assert.Equal(new[] { Text("SettingsFormExtensionInvalid"), Text("SettingsFormDInternalRequiresAddr") }, shown);
            // None of the form's edits reached the settings.
            Assert.True(Settings.Default.PasswordLevelEnabled);
            Assert.False(Settings.Default.STIVEnabled);
            Assert.Equal(Host.Gateway, Settings.Default.SecAtGWAddress);
        }

        [Fact]
        public void ADisabledDefaultLevelIsPutBackWhenTheBoxLosesFocus()
        {
            Defaults();
            Settings.Default.EncryptionDefaultLevel = 1;
            Open(form =>
            {
                var level = Find<ComboBox>(form, "DefaultSecurityLevelInput");
                Find<CheckBox>(form, "EnablePasswordInput").Checked = false;
                level.SelectedIndex = 0;
                // OnLostFocus is protected, so it is called through reflection to simulate the box
                // losing focus.
                typeof(Control).GetMethod("OnLostFocus", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(level, new object[] { EventArgs.Empty });
                // Index 0 was picked while password levels were off, so the box goes back to the
                // saved level 1.
                Assert.Equal(1, level.SelectedIndex);
                form.Close();
            });
        }

        [Fact]
        public void RetrievingTheConfigurationAgainKeepsOneSetOfLevels()
        {
            Defaults();
            Settings.Default.GSMEnabled = true;
            Open(form =>
            {
                Find<CheckBox>(form, "EnableGSMInput").Checked = false;
                // CheckUpdatesButton_Click is private, so it is invoked through reflection to
                // fetch the configuration again.
                typeof(SettingsForm).GetMethod("CheckUpdatesButton_Click", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, new object[] { null, EventArgs.Empty });
                // The level box still holds one entry per level, so fetching again didn't append a
                // second set.
                Assert.Equal(ThisAddIn.EncryptionLevelsOrder.Count, Find<ComboBox>(form, "DefaultSecurityLevelInput").Items.Count);
                // The fetch also reset the GSM box from the saved setting, undoing the uncheck.
                Assert.True(Find<CheckBox>(form, "EnableGSMInput").Checked);
                form.Close();
            });
        }

        [Fact]
        public void TheOrganizationsLocksAndHiddenSettingsShowInTheForm()
        {
            Defaults();
            string file = Path.Combine(Path.GetTempPath(), "meldano-locks-" + Guid.NewGuid().ToString("N") + ".config");
            // One locked, one hidden and one locked text setting, each read by a different control
            // below.
            new XDocument(new XElement("Configuration", new XElement("DefaultValues", new XElement("Hash", "locks-1"),
                new XElement("Setting", new XAttribute("name", "SaveRegisterInfoCreateNew"), new XAttribute("serializeAs", "Boolean"), new XAttribute("locked", "True"), "True"),
                new XElement("Setting", new XAttribute("name", "LetterEnabled"), new XAttribute("serializeAs", "Boolean"), new XAttribute("visible", "False"), "False"),
                new XElement("Setting", new XAttribute("name", "STIVExtension"), new XAttribute("serializeAs", "String"), new XAttribute("locked", "True"), "stiv")))).Save(file);
            // An empty gateway address, so only the named file's configuration applies.
            Settings.Default.SecAtGWAddress = "";
            Settings.Default.STIVEnabled = false;
            Host.ThisAddIn.ResetOCR();
            try
            {
                Dialogs.Run(() => Host.ThisAddIn.OverrideConfig().LoadOverrideConfig(file));
                Open(form =>
                {
                    Assert.False(Find<CheckBox>(form, "CreateNewInput").Enabled);
                    // Settings the file doesn't name stay enabled and visible.
                    Assert.True(Find<CheckBox>(form, "PromptOnSendInput").Enabled);
                    Assert.False(Find<CheckBox>(form, "LetterEnabledInput").Visible);
                    Assert.True(Find<CheckBox>(form, "EnableGSMInput").Visible);
                    Find<CheckBox>(form, "EnableSTIVInput").Checked = true;
                    // The STIV extension box stays disabled after STIV is checked, because the
                    // file locks it.
                    Assert.False(Find<TextBox>(form, "STIVExtensionInput").Enabled);
                    form.Close();
                });
            }
            finally
            {
                // Drops the file's configuration and reloads the gateway's for later tests.
                Host.ThisAddIn.ResetOCR();
                Host.Reload(Host.Gateway);
            }
        }
    }
}
