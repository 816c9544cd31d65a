/*
 * Holds the add-in's entry class and the file logger it uses. On startup it applies a forced UI
 * language from the settings, hooks settings saves so the language is applied again and the ribbon
 * refreshes, and loads the override config into OCR, which OverrideConfig hands out. Most methods
 * wrap their body in a try/catch that logs through the shared DebugLog and rethrows. Static
 * helpers normalise gateway addresses, gather account mail domains, put settings-driven proxies on
 * WebClients and mark mail for signing. The encryption-level tables are all built from one ordered
 * list.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using Microsoft.Office.Tools.Outlook;
using Outlook = Microsoft.Office.Interop.Outlook;
using Office = Microsoft.Office.Core;

namespace MeldaNo
{
    public partial class ThisAddIn
    {
        /// <summary>
        /// A single static logger shared by every caller, including Settings.Save.
        /// </summary>
        public static DebugLog debugger = new DebugLog();

        public static string CurrentVersion
        {
            // Reads the executing assembly's four-part version, so PluginUserAgent reads "MeldaNo
            // Outlook Add-in/" followed by that version.
            get { return Assembly.GetExecutingAssembly().GetName().Version.ToString(); }
        }

        public static string PluginUserAgent
        {
            get { return "MeldaNo Outlook Add-in/" + CurrentVersion; }
        }

        /// <summary>
        /// Keys are the only culture names ApplyForcedLanguage will accept; the values are display
        /// names.
        /// </summary>
        public static Dictionary<string, string> SupportedLocales = new Dictionary<string, string> { { "en-US", "English" }, { "nb-NO", "Norsk" } };

        /// <summary>
        /// The list position is the level's index: "Password" is 0, "GSM" 1, and so on up to
        /// "Letter" at 6.
        /// </summary>
        public static List<string> EncryptionLevelsOrder = new List<string> { "Password", "GSM", "SSN", "AnySSN", "MailOTP", "STIV", "Letter" };

        /// <summary>
        /// Index to name, so 2 maps to "SSN".
        /// </summary>
        public static Dictionary<int, string> EncryptionLevelsMap = EncryptionLevelsOrder.Select((name, index) => new { name, index }).ToDictionary(x => x.index, x => x.name);

        /// <summary>
        /// The inverse of EncryptionLevelsMap, so "SSN" maps to 2; ToDictionary throws during type
        /// initialisation if a name appears twice.
        /// </summary>
        public static Dictionary<string, int> EncryptionLevelsMapBack = EncryptionLevelsMap.ToDictionary(x => x.Value, x => x.Key);

        /// <summary>
        /// Maps each level name to its localization key, so "GSM" maps to "EncryptionLevelGSM".
        /// </summary>
        public static Dictionary<string, string> EncryptionLevelLocalizationKeys = EncryptionLevelsOrder.ToDictionary(x => x, x => "EncryptionLevel" + x);

        /// <summary>
        /// Set by Ribbon_Load; invalidated when the settings are saved, so visibility follows them.
        /// </summary>
        public Office.IRibbonUI rUI;

        /// <summary>
        /// Set only in ThisAddIn_Startup, so OverrideConfig() returns null before startup has run.
        /// </summary>
        private OverrideConfig OCR;

        private void ThisAddIn_Startup(object sender, System.EventArgs e)
        {
            try
            {
                // Sets the culture before the override config is loaded.
                ApplyForcedLanguage();
                // Raised whenever the settings are saved, so a changed ForceLanguage takes effect
                // and the ribbon re-queries its state.
                Properties.Settings.Default.SettingsSaving += (s, args) =>
                {
                    ApplyForcedLanguage();
                    if (rUI != null)
                        rUI.Invalidate();
                };
                OCR = new OverrideConfig();
                OCR.LoadOverrideConfig();
            }
            catch (Exception ex)
            {
                debugger.UncaughtException(ex);
                throw;
            }
        }

        private static void ApplyForcedLanguage()
        {
            try
            {
                string language = Properties.Settings.Default.ForceLanguage;
                // An empty or unlisted value leaves the culture as it is; only the calling
                // thread's UI culture changes.
                if (!string.IsNullOrEmpty(language) && SupportedLocales.ContainsKey(language))
                    System.Threading.Thread.CurrentThread.CurrentUICulture = new CultureInfo(language);
            }
            catch (Exception e)
            {
                debugger.UncaughtException(e);
                throw;
            }
        }

        protected override Office.IRibbonExtensibility CreateRibbonExtensibilityObject()
        {
            try
            {
                // Office calls this to get the ribbon; the Ribbon's load callback is what sets
                // rUI.
                return new Ribbon();
            }
            catch (Exception e)
            {
                debugger.UncaughtException(e);
                throw;
            }
        }

        public OverrideConfig OverrideConfig()
        {
            try
            {
                // Only returns the field.
                return OCR;
            }
            catch (Exception e)
            {
                debugger.UncaughtException(e);
                throw;
            }
        }

        public Localization getLocalization()
        {
            try
            {
                // Each call builds a new Localization instance.
                return new Localization();
            }
            catch (Exception e)
            {
                debugger.UncaughtException(e);
                throw;
            }
        }

        /// <summary>
        /// Forgets the previous organization, so the next load applies the new gateway's settings as
        /// first-time defaults.
        /// </summary>
        public void ResetOCR()
        {
            try
            {
                // The flag is a string setting, so "False" is stored as text.
                Properties.Settings.Default.OrgSettingsDone = "False";
                // The organization file sits beside the per-user roaming config file; File.Delete
                // does nothing if the file is absent.
                string configFolder = Path.GetDirectoryName(ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.PerUserRoaming).FilePath);
                File.Delete(Path.Combine(configFolder, "OrganizationSettings.config"));
            }
            catch (Exception e)
            {
                debugger.UncaughtException(e);
                throw;
            }
        }

        public void SetUpProxy(string address, System.Net.WebClient client)
        {
            // Proxy use defaults to true here, leaving the UseProxy setting to decide.
            SetUpProxy(address, client, true);
        }

        public void SetUpProxy(string address, System.Net.WebClient client, bool useProxy)
        {
            try
            {
                debugger.debug("Proxy for " + address + ": " + (useProxy && Properties.Settings.Default.UseProxy));
                // Both the per-call flag and the UseProxy setting must be true; otherwise
                // client.Proxy is not touched.
                if (useProxy && Properties.Settings.Default.UseProxy)
                {
                    client.Proxy = new System.Net.WebProxy(Properties.Settings.Default.ProxyAddress, Properties.Settings.Default.ProxyPort);
                    client.Proxy.Credentials = new System.Net.NetworkCredential(Properties.Settings.Default.ProxyUser, Properties.Settings.Default.ProxyPassword);
                }
            }
            catch (Exception e)
            {
                debugger.UncaughtException(e);
                throw;
            }
        }

        public string GetSMTPAddress(Outlook.Recipient recipient)
        {
            try
            {
                // An unresolved recipient gives null rather than an address.
                return recipient.Resolved ? recipient.Address : null;
            }
            catch (Exception e)
            {
                debugger.UncaughtException(e);
                throw;
            }
        }

        public static string TrimSecAtGWAddress(string address)
        {
            try
            {
                // Null becomes "" so callers can compare without null checks.
                if (address == null)
                    return "";
                address = address.Trim();
                foreach (string scheme in new[] { "https://", "http://" })
                    if (address.StartsWith(scheme, StringComparison.OrdinalIgnoreCase))
                        address = address.Substring(scheme.Length);
                // Removes all trailing slashes, turning "host/" into "host".
                return address.TrimEnd('/');
            }
            catch (Exception e)
            {
                debugger.UncaughtException(e);
                throw;
            }
        }

        public static List<string> GetMyDomains()
        {
            try
            {
                var domains = new List<string>();
                // Needs Globals.ThisAddIn to be set; the text after the last '@' is lowercased,
                // and accounts that share a domain add it more than once.
                foreach (Outlook.Account account in Globals.ThisAddIn.Application.Session.Accounts)
                    if (!string.IsNullOrEmpty(account.SmtpAddress) && account.SmtpAddress.Contains("@"))
                        domains.Add(account.SmtpAddress.Substring(account.SmtpAddress.LastIndexOf('@') + 1).ToLower());
                return domains;
            }
            catch (Exception e)
            {
                debugger.UncaughtException(e);
                throw;
            }
        }

        /// <summary>
        /// Marks the message for signing with the template chosen in the dialog and sends it.
        /// </summary>
        public static void SendDSign(Outlook.MailItem message, DSign_Sender dialog)
        {
            try
            {
                // The two user properties go on the item before Send so they travel with it.
                message.UserProperties.Add("DSign", Outlook.OlUserPropertyType.olText).Value = "yes";
                message.UserProperties.Add("DSignTemplate", Outlook.OlUserPropertyType.olText).Value = dialog.SelectedTemplateId;
                message.Send();
            }
            catch (Exception e)
            {
                debugger.UncaughtException(e);
                throw;
            }
        }

        internal IList<IFormRegion> GetFormRegions()
        {
            try
            {
                // Returns a new, empty list on each call.
                return new List<IFormRegion>();
            }
            catch (Exception e)
            {
                debugger.UncaughtException(e);
                throw;
            }
        }

        internal object GetFormRegions(object window, Type type)
        {
            try
            {
                // Builds the given type with the region list as its only constructor argument;
                // window is not used.
                return Activator.CreateInstance(type, GetFormRegions());
            }
            catch (Exception e)
            {
                debugger.UncaughtException(e);
                throw;
            }
        }

        #region VSTO generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InternalStartup()
        {
            // Hooks ThisAddIn_Startup to the Startup event.
            this.Startup += new System.EventHandler(ThisAddIn_Startup);
        }

        #endregion
    }

    /// <summary>
    /// Writes time-stamped lines to a log file in the user's application-data folder; it never
    /// throws.
    /// </summary>
    public class DebugLog
    {
        /// <summary>
        /// Lock object, so threads in this process write whole lines one at a time.
        /// </summary>
        private readonly object Sync = new object();

        private void Write(string kind, string text)
        {
            try
            {
                lock (Sync)
                {
                    // The folder is created on every write, so logging resumes even if the folder
                    // has been deleted.
                    string folder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "MeldaNo");
                    Directory.CreateDirectory(folder);
                    // Each line is a local timestamp to the millisecond, the kind, then the text.
                    File.AppendAllText(Path.Combine(folder, "debug.log"), DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss.fff") + " " + kind + " " + text + Environment.NewLine);
                }
            }
            catch
            {
                // The log must never break the add-in.
            }
        }

        public void trace(string text)
        {
            Write("TRACE", text);
        }

        public void trace(string cls, string method, string file, int line)
        {
            Write("TRACE", cls + " " + method + " " + file + ":" + line);
        }

        public void debug(string text)
        {
            Write("DEBUG", text);
        }

        public void UncaughtException(Exception e)
        {
            // Convert.ToString gives the exception's full text with its stack trace, and an empty
            // string for null.
            Write("ERROR", Convert.ToString(e));
        }

        public void UncaughtException(Exception e, bool rethrown)
        {
            // The "(rethrown) " prefix goes before the exception text when rethrown is true.
            Write("ERROR", (rethrown ? "(rethrown) " : "") + Convert.ToString(e));
        }

        public void UncaughtException(Exception e, bool rethrown, string method, string file, int line)
        {
            // The method and file:line come first, so the entry reads like a trace line followed
            // by the error.
            Write("ERROR", method + " " + file + ":" + line + " " + (rethrown ? "(rethrown) " : "") + Convert.ToString(e));
        }
    }
}
