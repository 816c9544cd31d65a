/*
 * Wraps one XML setting element and reads its attributes ("locked", "overwrite", "visible",
 * "serializeAs") and its text into typed values. The element may be null, in which case each
 * accessor returns a default instead of reading XML. Only Visible consults the parent
 * OverrideConfig, and only when the element is null. Every method logs any exception through
 * ThisAddIn.debugger.UncaughtException and then rethrows it, so callers still see the failure.
 */
using System;
using System.Xml.Linq;
using System.Collections.Generic;
using System.Collections.Specialized;

namespace MeldaNo
{
    public class OrganizationSetting
    {
        /// <summary>
        /// Visibility fallback for settings with no element, keyed by the name given to the
        /// constructor; names not listed here resolve to visible.
        /// </summary>
        private static Dictionary<string, bool> DefaultVisibility = new Dictionary<string, bool> { { "DSigningEnabled", false }, { "MailOtpEnabled", false } };

        /// <summary>
        /// May be null; every accessor checks this before reading attributes or text.
        /// </summary>
        private System.Xml.Linq.XElement MyData;
        private OverrideConfig Parent;
        private string MyName;

        public OrganizationSetting(XElement Data, OverrideConfig uParent, string uName)
        {
            try
            {
                Parent = uParent;
                MyData = Data;
                MyName = uName;
            }
            catch (Exception ex)
            {
                ThisAddIn.debugger.UncaughtException(ex);
                throw;
            }
        }

        public string Name()
        {
            try
            {
                return MyName;
            }
            catch (Exception ex)
            {
                ThisAddIn.debugger.UncaughtException(ex);
                throw;
            }
        }

        public bool Locked()
        {
            try
            {
                if (MyData == null)
                    return false;
                // A missing attribute casts to null and compares unequal, so only a value like
                // "True" or "TRUE" locks the setting.
                return string.Equals((string)MyData.Attribute("locked"), "True", StringComparison.OrdinalIgnoreCase);
            }
            catch (Exception ex)
            {
                ThisAddIn.debugger.UncaughtException(ex);
                throw;
            }
        }

        public Object Value()
        {
            try
            {
                if (MyData == null)
                    return null;
                return DeserializeConfigurationValue((string)MyData.Attribute("serializeAs"), MyData.Value);
            }
            catch (Exception ex)
            {
                ThisAddIn.debugger.UncaughtException(ex);
                throw;
            }
        }

        public bool Overwrite()
        {
            try
            {
                if (MyData == null)
                    return false;
                return string.Equals((string)MyData.Attribute("overwrite"), "True", StringComparison.OrdinalIgnoreCase);
            }
            catch (Exception ex)
            {
                ThisAddIn.debugger.UncaughtException(ex);
                throw;
            }
        }

        public bool Visible()
        {
            try
            {
                if (MyData == null)
                {
                    // The per-name defaults apply only while the parent's Loaded time is before 1
                    // Jan 1900; otherwise a missing element means visible.
                    if (Parent.Loaded < new DateTime(1900, 1, 1))
                    {
                        try
                        {
                            // For example, "MailOtpEnabled" returns false, while an unlisted name
                            // throws KeyNotFoundException, which the catch below turns into true.
                            return DefaultVisibility[Name()];
                        }
                        catch
                        {
                            return true;
                        }
                    }
                    return true;
                }
                // Hidden only when the attribute reads "False" in any case; a missing attribute or
                // any other text leaves the setting visible.
                return !string.Equals((string)MyData.Attribute("visible"), "False", StringComparison.OrdinalIgnoreCase);
            }
            catch (Exception ex)
            {
                ThisAddIn.debugger.UncaughtException(ex);
                throw;
            }
        }

        private Object DeserializeConfigurationValue(string Type, string Value)
        {
            try
            {
                // The type match is case-sensitive, and a null or unknown type falls to default
                // and yields null.
                switch (Type)
                {
                    case "Boolean":
                        return string.Equals(Value.Trim(), "True", StringComparison.OrdinalIgnoreCase);
                    case "String":
                        return Value.Trim();
                    case "Integer":
                        // Parse failures, including overflow such as "3000000000" or text like
                        // "abc", leave the result at 0.
                        int Integer = 0;
                        try
                        {
                            Integer = int.Parse(Value.Trim());
                        }
                        catch
                        {
                        }
                        return Integer;
                    case "Uint":
                        uint UInt = 0;
                        try
                        {
                            // Like Integer, any parse failure, including "-1", leaves the value
                            // at 0.
                            UInt = uint.Parse(Value.Trim());
                        }
                        catch
                        {
                        }
                        return UInt;
                    case "Collection":
                        StringCollection ReturnCollection = new StringCollection();
                        // Items are split on ';' and trimmed, so "a; b;" gives "a", "b" and a
                        // trailing empty string, and empty text gives one empty item.
                        foreach (string Item in Value.Split(';'))
                        {
                            ReturnCollection.Add(Item.Trim());
                        }
                        return ReturnCollection;
                    default:
                        return null;
                }
            }
            catch (Exception ex)
            {
                ThisAddIn.debugger.UncaughtException(ex);
                throw;
            }
        }

        public override string ToString()
        {
            try
            {
                // Convert.ToString turns a null value into an empty string, and a collection value
                // prints as its type name rather than its items.
                return Name() + " = { Locked => " + Locked().ToString() + ", Visible => " + Visible().ToString() + ", Overwrite => " + Overwrite().ToString() + ", Value => " + Convert.ToString(Value()) + "}";
            }
            catch (Exception ex)
            {
                ThisAddIn.debugger.UncaughtException(ex);
                throw;
            }
        }
    }
}
