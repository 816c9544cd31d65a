/*
 * Looks up display strings by key. It tries the override configuration's localization first, then
 * falls back to the project resource manager using the current thread's UI culture. The override
 * configuration is read once, at construction, from Globals.ThisAddIn, so the add-in must be set
 * before an instance is created. Any exception from the resource-manager path is reported to the
 * add-in's debugger and rethrown.
 */
using System;
using System.Text;
using Office = Microsoft.Office.Core;
using Outlook = Microsoft.Office.Interop.Outlook;

namespace MeldaNo
{
    public class Localization
    {
        System.Resources.ResourceManager ResMan;
        OverrideConfig OCR;

        public Localization()
        {
            OCR = Globals.ThisAddIn.OverrideConfig();
            try
            {
            ThisAddIn.debugger.trace(".", ".ctor", @"C:\Users\builder\git\outlookplugin\Plugin\Zendafen Utility AddIn\ThisAddIn.cs", 2177);
ResMan = MeldaNo.Properties.Resources.ResourceManager;
            }
            catch (Exception e)
            {
                ThisAddIn.debugger.UncaughtException(e, true, ".ctor", @"C:\Users\builder\git\outlookplugin\Plugin\Zendafen Utility AddIn\ThisAddIn.cs", 2180);
				throw;
            }
        }

        public String GetString(String key)
        {
            try
            {
            try
            {
                // Any exception, or a null or empty result from the override lookup, falls through
                // to the resource manager, so an override can never blank out a string.
                var value = OCR.GetLocalization().GetString(key);
                if (!String.IsNullOrEmpty(value))
                    return value;
            }
            catch
            {
                // Ignore. This is convenience function. Fallback is the resource manager.
            }
            return ResMan.GetString(key, System.Threading.Thread.CurrentThread.CurrentUICulture);
            }
            catch (Exception e)
            {
                ThisAddIn.debugger.UncaughtException(e, true, "GetString", @"C:\Users\builder\git\outlookplugin\Plugin\Zendafen Utility AddIn\ThisAddIn.cs", 2197);
				throw;
            }
        }
    }

}
