/*
 * Tests the organization override configuration: loading it from the gateway, from a cached copy
 * or from a named file, looking up localized text, and parsing single OrganizationSetting
 * elements. Every test works on the shared add-in reached through Host and on Settings.Default, so
 * a value changed here stays visible to later tests. Tests therefore put back what they change, in
 * finally blocks where a failed assert could skip the restore. OCR asks the add-in for its
 * OverrideConfig on each use, so each call sees whatever the add-in holds after ResetOCR or
 * Reload.
 */
using System;
using System.Collections.Specialized;
using System.IO;
using System.Threading;
using System.Globalization;
using System.Xml.Linq;
using MeldaNo.Properties;
using Xunit;

namespace MeldaNo.Tests
{
    public class OrganizationTests
    {
        private static OverrideConfig OCR { get { return Host.ThisAddIn.OverrideConfig(); } }

        [Fact]
        public void StartLoadsTheGatewaysSettingsAndLaterLoadsApplyOnlyLockedOrOverwrite()
        {
            Assert.NotNull(Host.AddIn);
            // Add-in startup is expected to have shown exactly one message, the one asserted here.
            Assert.Equal(new[] { "Welcome to Example Org secure mail" }, Host.StartupMessages);

            Settings.Default.SecAtGWAddress = Host.Gateway;
            // A new gateway is a first time again: every known setting applied, the MOTD shown once.
            Host.ThisAddIn.ResetOCR();
            // Local values that differ from the gateway's, so the asserts below can show that the
            // first load overwrote them.
            Settings.Default.Extension = "mine";
            Settings.Default.EncryptionDefault = 0;
            Settings.Default.PromptOnSend = false;
            // Assert.Single expects exactly one dialog from this load, the message of the day.
            Assert.Single(Dialogs.Run(() => OCR.LoadOverrideConfig()));
            Assert.Equal("secure", Settings.Default.Extension);
            Assert.Equal(1u, Settings.Default.EncryptionDefault);
            Assert.Equal(new[] { "example.test", "example.org" }, new[] { Settings.Default.MyDomainList[0], Settings.Default.MyDomainList[1] });
            // OrgSettingsDone holds the applied configuration's hash, and that makes the next load
            // count as a repeat rather than a first time.
            Assert.Equal("some-hash-1", Settings.Default.OrgSettingsDone);
            // An unknown name still gives a setting object whose value is null, rather than an
            // exception.
            Assert.Null(OCR.GetConfig("NoSuchSetting").Value());

            Settings.Default.Extension = "mine";
            Settings.Default.PromptOnSend = false;
            Settings.Default.DInternalEnabled = false;
            // A repeat load with the same hash is expected to show no dialog at all.
            Assert.Empty(Dialogs.Run(() => OCR.LoadOverrideConfig()));
            // Extension keeps the local value on a repeat load, while the two settings below are
            // reset to true; the test name ties that to locked or overwrite settings.
            Assert.Equal("mine", Settings.Default.Extension);
            Assert.True(Settings.Default.PromptOnSend);
            Assert.True(Settings.Default.DInternalEnabled);
            // Puts the gateway's value back so later tests start from it.
            Settings.Default.Extension = "secure";
        }

        [Fact]
        public void WithoutTheGatewayTheCachedCopyThenTheNamedFileIsRead()
        {
            Assert.NotNull(Host.AddIn);
            Host.Reload(Host.Gateway);
            // The port is unreachable, so PromptOnSend still being locked after this reload shows
            // the cached copy was used.
            Host.Reload("localhost:1");
            Assert.True(OCR.GetConfig("PromptOnSend").Locked());

            // A unique temp name, so parallel or repeated runs never share a file.
            string file = Path.Combine(Path.GetTempPath(), "meldano-named-" + Guid.NewGuid().ToString("N") + ".config");
            new XDocument(new XElement("Configuration", new XElement("DefaultValues", new XElement("Hash", "named-1"),
                new XElement("Setting", new XAttribute("name", "STIVExtension"), new XAttribute("serializeAs", "String"), new XAttribute("locked", "True"), "named")))).Save(file);
            // Reset first, so loading the named file counts as a fresh first load.
            Host.ThisAddIn.ResetOCR();
            try
            {
                Dialogs.Run(() => OCR.LoadOverrideConfig(file));
                Assert.True(OCR.GetConfig("STIVExtension").Locked());
                Assert.Equal("named", Settings.Default.STIVExtension);
                // PromptOnSend is no longer locked, so the named file replaced the cached
                // configuration rather than being merged into it.
                Assert.False(OCR.GetConfig("PromptOnSend").Locked());
            }
            finally
            {
                // Restores the extension and the gateway's configuration for other tests.
                Settings.Default.STIVExtension = "stiv";
                Host.ThisAddIn.ResetOCR();
                Host.Reload(Host.Gateway);
            }
        }

        [Fact]
        public void TextComesFromCustomNamesForTheCultureThenTheirDefaultThenTheResources()
        {
            Assert.NotNull(Host.AddIn);
            Host.Reload(Host.Gateway);
            // The current UI culture is saved because changing ForceLanguage can change it; it is
            // restored in finally.
            CultureInfo before = Thread.CurrentThread.CurrentUICulture;
            try
            {
                Settings.Default.ForceLanguage = "nb-NO";
                // Each Save is expected to switch GetString to the forced language, first nb-NO
                // and then en-US.
                Settings.Default.Save();
                Assert.Equal("Org-innstillinger", Host.Text.GetString("SettingsRibbonButtonLabel"));
                Assert.Equal("Legg til minst én mottaker først.", Host.Text.GetString("ComposeRibbonNoRecipients"));

                Settings.Default.ForceLanguage = "en-US";
                Settings.Default.Save();
                Assert.Equal("Org settings", Host.Text.GetString("SettingsRibbonButtonLabel"));
                Assert.Equal("Add at least one recipient first.", Host.Text.GetString("ComposeRibbonNoRecipients"));
            }
            finally
            {
                Thread.CurrentThread.CurrentUICulture = before;
            }
        }

        /// <summary>
        /// Builds a Setting element with the given serializeAs type and text plus any extra
        /// attributes, read under the fixed name "Name".
        /// </summary>
        private static OrganizationSetting Setting(string type, string value, params XAttribute[] attributes)
        {
            var element = new XElement("Setting", new XAttribute("serializeAs", type), value);
            element.Add(attributes);
            return new OrganizationSetting(element, Host.ThisAddIn.OverrideConfig(), "Name");
        }

        [Fact]
        public void OrganizationSettingsParseEachTypeAndDefaultWithoutANode()
        {
            Assert.NotNull(Host.AddIn);
            // Surrounding spaces are trimmed before a Boolean is parsed; a String keeps the inner
            // space, so " a b " becomes "a b".
            Assert.Equal(true, Setting("Boolean", " true ").Value());
            Assert.Equal("a b", Setting("String", " a b ").Value());
            Assert.Equal(42, Setting("Integer", "42").Value());
            // Text that doesn't parse falls back to 0 for Integer, and "-1" falls back to 0u for
            // Uint; 3000000000 parses as Uint even though it is above int.MaxValue.
            Assert.Equal(0, Setting("Integer", "x").Value());
            Assert.Equal(3000000000u, Setting("Uint", "3000000000").Value());
            Assert.Equal(0u, Setting("Uint", "-1").Value());
            // Collection splits on ';' and keeps the empty middle entry, so "a;;b " gives "a", "",
            // "b".
            Assert.Equal(new[] { "a", "", "b" }, ((StringCollection)Setting("Collection", "a;;b ").Value()).Cast());
            Assert.Null(Setting("Other", "x").Value());

            // Attribute values are read without regard to case ("TRUE", "False").
            var locked = Setting("String", "v", new XAttribute("locked", "TRUE"), new XAttribute("visible", "False"), new XAttribute("overwrite", "true"));
            Assert.True(locked.Locked() && locked.Overwrite() && !locked.Visible());
            Assert.Equal("Name = { Locked => True, Visible => False, Overwrite => True, Value => v}", locked.ToString());

            // With no node, a setting is neither locked nor overwritten, and its value is null.
            var missing = new OrganizationSetting(null, Host.ThisAddIn.OverrideConfig(), "DSigningEnabled");
            Assert.False(missing.Locked() || missing.Overwrite());
            Assert.True(missing.Visible());
            Assert.Null(missing.Value());
            // Visibility of a missing node depends on the owning config: the same name counts as
            // hidden under a fresh OverrideConfig.
            Assert.False(new OrganizationSetting(null, new OverrideConfig(), "DSigningEnabled").Visible());
        }
    }

    internal static class CollectionExtensions
    {
        /// <summary>
        /// Copies the StringCollection into an array so Assert.Equal can compare it element by
        /// element.
        /// </summary>
        public static string[] Cast(this StringCollection collection)
        {
            var items = new string[collection.Count];
            collection.CopyTo(items, 0);
            return items;
        }
    }
}
