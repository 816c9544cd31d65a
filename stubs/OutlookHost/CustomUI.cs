// Stand-in for Office's ribbon loader: reads an add-in's ribbon XML (customUI) once per ribbon type and calls its callbacks.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;
using Microsoft.Office.Core;

namespace OutlookStub
{
    /// <summary>
    /// One ribbon type's XML as the add-in gave it (GetCustomUI), and the IRibbonUI handed to its
    /// onLoad callback. Office loads a ribbon type once and shows it in every window of that type,
    /// so each window gets a RibbonPanel from CreatePanel. As in Office, Invalidate on it refreshes the
    /// panels of every ribbon type of the same add-in, not only its own.
    /// </summary>
    public class CustomUI : IRibbonUI
    {
        public const string Namespace2009 = "http://schemas.microsoft.com/office/2009/07/customui";
        public const string Namespace2006 = "http://schemas.microsoft.com/office/2006/01/customui";

        private static readonly List<CustomUI> loaded = new List<CustomUI>();
        private readonly List<RibbonPanel> panels = new List<RibbonPanel>();

        /// <summary>Asks the ribbon object for the XML of ribbonId, checks it and calls its onLoad.</summary>
        public CustomUI(IRibbonExtensibility ribbon, string ribbonId)
        {
            if (ribbon == null)
                throw new ArgumentNullException("ribbon");
            Ribbon = ribbon;
            RibbonId = ribbonId;
            Xml = ribbon.GetCustomUI(ribbonId) ?? "";
            if (IsEmpty)
                return;

            Root = XDocument.Parse(Xml).Root;
            string ns = Root.Name.NamespaceName;
            if (Root.Name.LocalName != "customUI" || (ns != Namespace2009 && ns != Namespace2006))
                throw new InvalidDataException("The ribbon XML for " + ribbonId + " has root " + Root.Name
                    + "; expected customUI in " + Namespace2009 + " or " + Namespace2006 + ".");
            loaded.Add(this);

            string onLoad = Attr(Root, "onLoad");
            if (onLoad != null)
            {
                // As in Office, a failing onLoad is reported and the ribbon still shows.
                try { Call(onLoad, this); }
                catch (Exception ex) { HostErrors.Report("The ribbon callback " + onLoad + " failed.", ex); }
            }
        }

        public IRibbonExtensibility Ribbon { get; private set; }
        public string RibbonId { get; private set; }
        public string Xml { get; private set; }

        /// <summary>True when the add-in gave no XML for this ribbon type: its windows get no ribbon.</summary>
        public bool IsEmpty { get { return Xml.Trim().Length == 0; } }

        internal XElement Root { get; private set; }

        /// <summary>The panels showing this ribbon that are still open.</summary>
        public IList<RibbonPanel> Panels { get { return panels.AsReadOnly(); } }

        /// <summary>A new panel showing this ribbon in a window whose controls have the given Context; null when IsEmpty.</summary>
        public RibbonPanel CreatePanel(object context)
        {
            if (IsEmpty)
                return null;
            RibbonPanel panel = new RibbonPanel(this, context);
            panels.Add(panel);
            panel.Disposed += (s, e) => panels.Remove(panel);
            return panel;
        }

        public void Invalidate()
        {
            foreach (RibbonPanel panel in AddInPanels())
                panel.RunOnUiThread(panel.RefreshControls);
        }

        public void InvalidateControl(string ControlID)
        {
            foreach (RibbonPanel panel in AddInPanels())
                panel.RunOnUiThread(() => panel.RefreshControl(ControlID));
        }

        /// <summary>The open panels of every ribbon type loaded from this add-in's ribbon object.</summary>
        private RibbonPanel[] AddInPanels()
        {
            return loaded.Where(ui => ui.Ribbon == Ribbon).SelectMany(ui => ui.panels).ToArray();
        }

        /// <summary>
        /// Calls the ribbon object's public instance method of that name taking args.Length
        /// arguments, and returns its result; the method's own exception is rethrown as is.
        /// </summary>
        public object Call(string callbackName, params object[] args)
        {
            MethodInfo method = Ribbon.GetType()
                .GetMethods(BindingFlags.Public | BindingFlags.Instance)
                .FirstOrDefault(m => m.Name == callbackName && m.GetParameters().Length == args.Length);
            if (method == null)
                throw new MissingMethodException("The ribbon object " + Ribbon.GetType().FullName + " has no public method "
                    + callbackName + " taking " + args.Length + " argument(s).");
            return AddInLoader.Unwrap(() => method.Invoke(Ribbon, args));
        }

        /// <summary>An attribute's value, or null when absent.</summary>
        internal static string Attr(XElement element, string name)
        {
            XAttribute a = element.Attribute(name);
            return a == null ? null : a.Value;
        }
    }
}
