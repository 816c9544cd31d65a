/*
 * Loads organization-wide overrides for the add-in's user settings from an XML document, and
 * separately fetches an encrypted JSON document of report templates. The XML is tried in order: a
 * per-domain file over HTTPS from the server in SecAtGWAddress, then a cached copy in the roaming
 * user-config folder, then a file beside the assembly or at a given path. From whichever document
 * loads, DefaultValues settings are written into Properties.Settings.Default and kept for
 * GetConfig, CustomNames entries fill a CustomLocalization, and the settings are saved.
 * DSign_ServerConfig downloads from the same server and AES-decrypts the bytes into a JObject.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Xml.Linq;
using System.Reflection;
using System.Configuration;
using System.IO;
using Microsoft.Win32;
using System.Windows.Forms;
using System.Net.Security;
using System.Text;
using System.Security.Cryptography;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System.Security.Cryptography.X509Certificates;

namespace MeldaNo
{
    /// <summary>
    /// Holds the most recently loaded override document and what was derived from it. GetConfig and
    /// GetLocalization read state that only a LoadOverrideConfig call creates, so one of those
    /// overloads must run first.
    /// </summary>
    public class OverrideConfig : Component
    {
        /// <summary>
        /// Rebuilt on each load that finds a document. It stays null if no document could be read,
        /// because the load returns before reaching CustomNames.
        /// </summary>
        private CustomLocalization CL;
        /// <summary>
        /// Setting name to parsed setting. Replaced with an empty dictionary at the start of every
        /// load, and filled only when the document's DefaultValues has a Hash element.
        /// </summary>
        private Dictionary<string, OrganizationSetting> Dict;
        /// <summary>
        /// UTC time of the last successful remote download. Loading from the cache or a local file
        /// does not change it.
        /// </summary>
        public DateTime Loaded { get; private set; }
        private XDocument ConfigFile { get; set; }
        public OverrideConfig()
        {
            try
            {
                InitializeComponent();
            }
            catch (Exception e)
            {
                ThisAddIn.debugger.UncaughtException(e);
                throw;
            }
        }

        /// <summary>
        /// Returns the folder of the per-user roaming .config file, creating it if needed. The
        /// remote copy is cached there as OrganizationSettings.config, and that cache is read back
        /// when the server is unreachable.
        /// </summary>
        private string UserConfigPath( )
        {
            try
            {
                System.Configuration.Configuration config = ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.PerUserRoaming);
                Uri configUri = new Uri(config.FilePath);
                // Created when missing, so the cached copy can be saved before the first settings save.
                return Directory.CreateDirectory(Path.GetDirectoryName(configUri.LocalPath)).FullName;
            }
            catch (Exception e)
            {
                ThisAddIn.debugger.UncaughtException(e);
                throw;
            }
        }
        /// <summary>
        /// Uses OrganizationSettings.config in the assembly's own folder as the last-resort file.
        /// The separator is prefixed because the two-string overload joins its arguments with plain
        /// concatenation.
        /// </summary>
        public void LoadOverrideConfig()
        {
            try
            {
                var asm = Assembly.GetExecutingAssembly();
                var thepath = Path.GetDirectoryName(new Uri(asm.CodeBase).LocalPath);
                LoadOverrideConfig(thepath, Path.DirectorySeparatorChar + "OrganizationSettings.config");
            }
            catch (Exception e)
            {
                ThisAddIn.debugger.UncaughtException(e);
                throw;
            }
        }

        /// <summary>
        /// Splits a full file path into a folder and a separator-prefixed name. For example,
        /// C:\cfg\org.config becomes C:\cfg and \org.config, which the two-string overload joins
        /// back together.
        /// </summary>
        public void LoadOverrideConfig(string File)
        {
            try
            {
                LoadOverrideConfig(new Uri(Path.GetDirectoryName(File)).LocalPath, Path.DirectorySeparatorChar + Path.GetFileName(File));
            }
            catch (Exception e)
            {
                ThisAddIn.debugger.UncaughtException(e);
                throw;
            }
        }

        /// <summary>
        /// When FullPath is true, File is appended directly to the assembly folder, so it must
        /// begin with a separator. When false, File is treated as a complete path and split by the
        /// one-string overload.
        /// </summary>
        public void LoadOverrideConfig(string File, Boolean FullPath)
        {
            try
            {
                var asm = Assembly.GetExecutingAssembly();
                if (FullPath)
                {
                    LoadOverrideConfig(Path.GetDirectoryName(new Uri(asm.CodeBase).LocalPath), File);
                }
                if (!FullPath)
                {
                    LoadOverrideConfig(File);
                }
            }
            catch (Exception e)
            {
                ThisAddIn.debugger.UncaughtException(e);
                throw;
            }
        }

        /// <summary>
        /// Tries each of the user's distinct domains in turn and stops at the first document that
        /// loads. That document is stored in ConfigFile, stamped in Loaded and cached to the
        /// user-config folder. With an empty Address or no successful domain, it returns ConfigFile
        /// unchanged, which the caller has just set to null.
        /// </summary>
        private XDocument GetRemoteConfig(string Address)
        {
            try
            {
                ThisAddIn.debugger.debug("Getting Remote " + Address);
                if (!String.IsNullOrEmpty(Address))
                {
                    var domains = ThisAddIn.GetMyDomains().Distinct().ToList();
                    using (TimeoutWebClient wc = new TimeoutWebClient(Properties.Settings.Default.XMLLoadTimeout))
                    {
                        Globals.ThisAddIn.SetUpProxy(Address, wc);
                        foreach (String domain in domains)
                        {
                            Stream localXmlStream = null;
                            Uri address = new Uri("https://" + Address + "/" + domain + "_PluginSettings.xml");
                            try
                            {
                                ThisAddIn.debugger.debug("Attempting to load: " + address.ToString());
                                localXmlStream = wc.OpenRead(address);
                                this.ConfigFile = XDocument.Load(localXmlStream);
                                this.Loaded = DateTime.UtcNow;
                                ThisAddIn.debugger.debug("Loaded remote conf.");
                                ConfigFile.Save(this.UserConfigPath() + Path.DirectorySeparatorChar + "OrganizationSettings.config");
                                ThisAddIn.debugger.debug("Saved local copy of it for a rainy day.");
                                localXmlStream.Close();
                                break;
                            }
                            catch (Exception e)
                            {
                                // The stream is closed here as well because the failure may happen
                                // after OpenRead succeeded, for example while parsing or saving.
                                if (localXmlStream != null)
                                {
                                    localXmlStream.Close();
                                }

                                ThisAddIn.debugger.debug("Loading remote XML caused: \n\n" + e.ToString());
                                continue;
                            }
                        }
                    }
                }


                return this.ConfigFile;
            }
            catch (Exception e)
            {
                ThisAddIn.debugger.UncaughtException(e);
                throw;
            }
        }

        /// <summary>
        /// The remote server and the cache take priority over the FilePath and File arguments,
        /// which are only tried last. The settings are saved only after a document is found; if
        /// every source fails, the method returns early with Dict empty and CL unchanged.
        /// </summary>
        public void LoadOverrideConfig(string FilePath, string File)
        {
            try
            {
                ThisAddIn.debugger.debug("Loading "+FilePath+File);
                // Cleared before any source is tried, so settings from an earlier load never
                // survive a reload.
                this.Dict = new Dictionary<string, OrganizationSetting>();
                ConfigFile = null;
                ConfigFile = this.GetRemoteConfig(Properties.Settings.Default.SecAtGWAddress);
                if (ConfigFile == null)
                {
                    ThisAddIn.debugger.debug("Didnt get remote, trying "+UserConfigPath() + Path.DirectorySeparatorChar + "OrganizationSettings.config");
                    try
                    {
                        // A missing or malformed cache file is ignored here, and the method falls
                        // through to the local file.
                        ConfigFile = XDocument.Load(UserConfigPath() + Path.DirectorySeparatorChar + "OrganizationSettings.config");
                    }
                    catch
                    {
                    }
                }
                else
                {
                    ThisAddIn.debugger.debug("got remote conf");
                }

                
                if (ConfigFile == null)
                {
                    string fullpath = FilePath + File;
                    ThisAddIn.debugger.debug("Still no success, last resort: " + fullpath);
                    // Only when both FilePath and File are empty is the last resort skipped.
                    if (fullpath == "")
                    {
                        return;
                    }
                    try
                    {
                        ConfigFile = XDocument.Load(fullpath);
                    }
                    catch (Exception e)
                    {
                        ThisAddIn.debugger.debug(e.ToString());
                    }
                }
                if (ConfigFile == null)
                {
                    ThisAddIn.debugger.debug("ConfigFile could not be read!!");
                    return;
                }
                ThisAddIn.debugger.debug("ConfigFile is: " + ConfigFile.ToString());
            
                
                XElement Defaults = ConfigFile.Root.Element("DefaultValues");
                var hash = Defaults?.Element("Hash");
                // Defaults are applied only when the document carries a Hash. Without one, nothing
                // is written to the settings and Dict stays empty, but custom names are still
                // read.
                if (hash != null)
                {
                    foreach (XElement element in Defaults.Descendants("Setting"))
                    {
                        String Name = (String)element.Attribute("name");
                        
                        if (Name != null)
                        {
                            OrganizationSetting holder = new OrganizationSetting(element, this, Name);
                            try
                            {
                                // Reading the value by name checks that the add-in defines a
                                // setting with that name. Names the add-in doesn't know raise
                                // SettingsPropertyNotFoundException and are skipped entirely, so
                                // they never reach Dict.
                                var i = Properties.Settings.Default[Name];
                            }
                            catch (Exception e)
                            {
                                if (e is SettingsPropertyNotFoundException)
                                {
                                    continue;
                                }
                            }
                            try
                            {
                                // A value is forced when organization settings have never been
                                // applied (OrgSettingsDone is null or "False"), or when the
                                // setting is marked overwrite or locked. Once OrgSettingsDone
                                // holds a hash, other settings keep the user's value even if a
                                // later document has a different hash.
                                if (Properties.Settings.Default.OrgSettingsDone == null || Properties.Settings.Default.OrgSettingsDone.Equals("False") || holder.Overwrite() || holder.Locked())
                                {
                                    Properties.Settings.Default[Name] = holder.Value();
                                }
                            }
                            catch (Exception e) {
                                ThisAddIn.debugger.debug(e.ToString());
                            }
                            // Added even if the write above failed, so GetConfig still reports the
                            // organization's flags for this name.
                            Dict[Name] = holder;
                        }
                    }

                    if (Properties.Settings.Default.MyDomainList == null)
                    {
                        ThisAddIn.debugger.trace(".");
                        Properties.Settings.Default.MyDomainList = new System.Collections.Specialized.StringCollection();
                    }
                    if (Properties.Settings.Default.ShowEncryptionSelectionForDomains == null)
                    {
                        ThisAddIn.debugger.trace(".");
                        Properties.Settings.Default.ShowEncryptionSelectionForDomains = new System.Collections.Specialized.StringCollection();
                    }
                    // OrgSettingsDone records the hash of the last document applied. A new hash
                    // triggers the message once, for example hash A then A shows nothing the
                    // second time, while A then B shows it again.
                    if (Properties.Settings.Default.OrgSettingsDone == null || !Properties.Settings.Default.OrgSettingsDone.Equals(hash.Value))
                    {
                        Properties.Settings.Default.OrgSettingsDone = hash.Value;

                        Localization L = Globals.ThisAddIn.getLocalization();

                        var message = ConfigFile.Root.Element("MOTD");
                        String motd = null;
                        if (message != null)
                        {
                            motd = message.Value.Trim();
                        }
                        else
                        {
                            // With no MOTD element, the localized default text is used only when
                            // ShowDefaultMOTD is set. Otherwise an empty string suppresses the
                            // message box.
                            motd =  (Properties.Settings.Default.ShowDefaultMOTD) ? L.GetString("OCRMotd") : "";
                        }
                        if (!String.IsNullOrEmpty(motd))
                        {
                            MessageBox.Show(motd);
                        }
                    }
                }
                else
                {
                    ThisAddIn.debugger.debug("Confs where not written");
                }
                 CL = new CustomLocalization();
                 var customs = ConfigFile.Root.Element("CustomNames");
                 if (customs != null)
                 {
                     foreach (XElement line in customs.Descendants("Line"))
                     {
                         String name = (String)line.Attribute("name");
                         if (!String.IsNullOrEmpty(name)) {
                             // Default elements are stored under the culture key "default", which
                             // CustomLocalization.GetString(Key) falls back to.
                             foreach (XElement element in line.Descendants("Default"))
                             {
                                 CL.AddString(name, element.Value.Trim(), "default");
                             }
                             foreach (XElement element in line.Descendants("Culture"))
                             {
                                 // Culture elements without an id are dropped instead of being
                                 // stored under an empty culture.
                                 String culture = (String)element.Attribute("id");
                                 if (!String.IsNullOrEmpty(culture))
                                 {
                                     CL.AddString(name, element.Value.Trim(), culture);
                                 }
                             }
                         }
                     }
                 }
                  
                 ThisAddIn.debugger.debug("Saving confs");
                 // Persists both the forced values and the new OrgSettingsDone hash. Without this
                 // save, the message would show again on the next run.
                 Properties.Settings.Default.Save();
            }
            catch (Exception e)
            {
                ThisAddIn.debugger.UncaughtException(e);
                throw;
            }
        }

        /// <summary>
        /// Returns null if no load has yet reached the custom-names step.
        /// </summary>
        public CustomLocalization GetLocalization()
        {
            try
            {
                return this.CL;
            }
            catch (Exception e)
            {
                ThisAddIn.debugger.UncaughtException(e);
                throw;
            }
        }

        public OverrideConfig(IContainer container)
        {
            try
            {
                container.Add(this);
                this.InitializeComponent();
            }
            catch (Exception e)
            {
                ThisAddIn.debugger.UncaughtException(e);
                throw;
            }
        }

        /// <summary>
        /// Never returns null for a loaded instance. Unknown names get an OrganizationSetting built
        /// with a null element, so callers can query its flags without checking.
        /// </summary>
        public OrganizationSetting GetConfig(String Name)
        {
            try
            {
                OrganizationSetting Setting = null;
                this.Dict.TryGetValue(Name, out Setting);
                if (Setting == null)
                {
                   Setting = new OrganizationSetting(null, this, Name);
                }
                return Setting;
            }
            catch (Exception e)
            {
                ThisAddIn.debugger.UncaughtException(e);
                throw;
            }
        }

        #region Component Designer generated code

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
        }

        #endregion

    }

    /// <summary>
    /// Fetches the report-template configuration from the SecAtGWAddress server and decrypts it
    /// with the static key and IV below.
    /// </summary>
    public static class DSign_ServerConfig
    {
        /// <summary>
        /// Used as the key and IV for Decrypt. Aes accepts only 16-, 24- or 32-byte keys and a
        /// 16-byte IV, otherwise setting them throws.
        /// </summary>
        private static byte[] statickey = Encoding.ASCII.GetBytes("STATIC_KEY_PLACEHOLDER_32_BYTES!");
        private static byte[] staticiv = Encoding.ASCII.GetBytes("kkkkkkkkkkkkkkkk");

        /// <summary>
        /// Returns null when no server address is configured, and also when the download,
        /// decryption or JSON parse fails. Those failures are logged, not thrown.
        /// </summary>
        public static JObject Get()
        {
            try
            {
                if (!String.IsNullOrEmpty(Properties.Settings.Default.SecAtGWAddress))
                {
                    using (TimeoutWebClient wc = new TimeoutWebClient(Properties.Settings.Default.XMLLoadTimeout))
                    {
                        Globals.ThisAddIn.SetUpProxy(Properties.Settings.Default.SecAtGWAddress, wc);
                        Uri address = new Uri("https://" + Properties.Settings.Default.SecAtGWAddress + "/dsign_report_templates.cgi");
                        try
                        {
                            ThisAddIn.debugger.debug("Attempting to load: " + address.ToString());
                            String result = Encoding.UTF8.GetString(
                                Decrypt(wc.DownloadData(address), statickey, staticiv));

                            return JObject.Parse(result);
                        }
                        catch (Exception e)
                        {
                            ThisAddIn.debugger.debug("Loading report templates caused: \n\n" + e.ToString());
                        }
                    }
                }
                return null;
            }
            catch (Exception e)
            {
                ThisAddIn.debugger.UncaughtException(e);
                throw;
            }
        }

        /// <summary>
        /// Uses the Aes defaults, CBC mode with PKCS7 padding, and decrypts by writing the
        /// ciphertext through a CryptoStream into memory. A null input returns null; a wrong key or
        /// corrupt data throws, and Get catches that.
        /// </summary>
        public static byte[] Decrypt(byte[] cipherData,byte[] Key, byte[] IV)
        {
            try
            {
                if (cipherData == null)
                    return null;

                using (MemoryStream ms = new MemoryStream())
                using (Aes alg = Aes.Create())
                {
                    alg.Key = Key;
                    alg.IV = IV;


                    using (ICryptoTransform decryptor = alg.CreateDecryptor())
                    using (CryptoStream cs = new CryptoStream(ms,
                        decryptor, CryptoStreamMode.Write))
                    {
                        cs.Write(cipherData, 0, cipherData.Length);
                        // Closing flushes the final block and removes the padding. ToArray must
                        // come after this, or the last block would be missing.
                        cs.Close();
                    }
                    return ms.ToArray();
                }
            }
            catch (Exception e)
            {
                ThisAddIn.debugger.UncaughtException(e);
                throw;
            }
        }

    }

    /// <summary>
    /// Two-level table mapping culture to key to text. The reserved culture "default" acts as the
    /// fallback for any culture.
    /// </summary>
    public class CustomLocalization
    {
        private Dictionary<String, Dictionary<String, String>> Cultures;
        /// <summary>
        /// Scratch slot reused by both AddString and GetString instead of holding lasting state.
        /// Its value after any call is only the last culture looked up.
        /// </summary>
        private Dictionary<String, String> Holder;
        public CustomLocalization()
        {
            try
            {
                this.Cultures = new Dictionary<String, Dictionary<String, String>>();
            }
            catch (Exception e)
            {
                ThisAddIn.debugger.UncaughtException(e);
                throw;
            }
        }
        /// <summary>
        /// Replaces any existing text for the same key and culture, so a later Line or duplicate
        /// element wins.
        /// </summary>
        public void AddString(String Key, String Value, String Culture)
        {
            try
            {
                this.Holder = null;
                this.Cultures.TryGetValue(Culture, out this.Holder);
                Boolean Add = false;
                if (this.Holder == null)
                {
                    this.Holder = new Dictionary<String, String>();
                    Add = true;
                }
                this.Holder.Remove(Key);
                this.Holder.Add(Key, Value);
                if (Add)
                {
                    this.Cultures.Add(Culture, this.Holder);
                }
            }
            catch (Exception e)
            {
                ThisAddIn.debugger.UncaughtException(e);
                throw;
            }
        }

        /// <summary>
        /// An unknown culture gives "". A known culture without the key gives null, because
        /// TryGetValue sets the out value to its default.
        /// </summary>
        public String GetString(String Key, String Culture)
        {
            try
            {
                String val = "";
                this.Holder = null;
                this.Cultures.TryGetValue(Culture, out this.Holder);
            
                if (this.Holder == null)
                {
                    return val;
                }
                this.Holder.TryGetValue(Key, out val);
            
                return val;
            }
            catch (Exception e)
            {
                ThisAddIn.debugger.UncaughtException(e);
                throw;
            }
        }
        /// <summary>
        /// Looks up the exact UI culture name first, such as de-DE, with no fallback to a parent
        /// like de. A null or empty result then falls back to the "default" culture.
        /// </summary>
        public String GetString(String Key)
        {
            try
            {
                String ret = GetString(Key, System.Threading.Thread.CurrentThread.CurrentUICulture.ToString());
                if (String.IsNullOrEmpty(ret))
                {
                    return GetString(Key, "default");
                }
                return ret;
            }
            catch (Exception e)
            {
                ThisAddIn.debugger.UncaughtException(e);
                throw;
            }
        }
    }

}
