// Stand-in for the Office tools runtime (Microsoft.Office.Tools.Outlook / .Ribbon): the add-in base class and what Globals.cs uses.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace Microsoft.Office.Tools.Ribbon
{
    public class RibbonFactory
    {
    }

    /// <summary>Base of the generated ribbon collection; here every window shares the one collection.</summary>
    public abstract class RibbonCollectionBase
    {
        protected RibbonCollectionBase(RibbonFactory factory)
        {
            Factory = factory;
        }

        internal RibbonFactory Factory { get; private set; }

        protected T GetRibbonContextCollection<T>(object context) where T : RibbonCollectionBase
        {
            return (T)(object)this;
        }
    }
}

namespace Microsoft.Office.Tools.Outlook
{
    using Microsoft.Office.Tools.Ribbon;

    public interface IFormRegion
    {
    }

    public class FormRegionCollectionBase : ReadOnlyCollection<IFormRegion>
    {
        public FormRegionCollectionBase(IList<IFormRegion> list)
            : base(list)
        {
        }
    }

    /// <summary>What the host hands the add-in at construction.</summary>
    public class Factory
    {
        private readonly RibbonFactory ribbonFactory = new RibbonFactory();

        public RibbonFactory GetRibbonFactory()
        {
            return ribbonFactory;
        }
    }

    /// <summary>
    /// Base of an Outlook add-in (ThisAddIn). The host constructs the add-in, calls Initialize,
    /// FinishInitialization and OnStartup, then asks GetRibbonExtensibility for its ribbon object;
    /// OnShutdown when it closes.
    /// </summary>
    public abstract class OutlookAddInBase
    {
        private readonly Factory factory;
        private readonly IServiceProvider serviceProvider;
        private readonly string primaryCookie;
        private readonly string identifier;

        protected OutlookAddInBase(Factory factory, IServiceProvider serviceProvider, string primaryCookie, string identifier)
        {
            this.factory = factory;
            this.serviceProvider = serviceProvider;
            this.primaryCookie = primaryCookie;
            this.identifier = identifier;
        }

        public event EventHandler Startup;
        public event EventHandler Shutdown;

        public virtual void Initialize()
        {
        }

        public virtual void FinishInitialization()
        {
        }

        public virtual void OnStartup()
        {
            EventHandler handler = Startup;
            if (handler != null)
                handler(this, EventArgs.Empty);
        }

        public virtual void OnShutdown()
        {
            EventHandler handler = Shutdown;
            if (handler != null)
                handler(this, EventArgs.Empty);
        }

        /// <summary>The host object of the given type (the Outlook Application), from the host's service provider.</summary>
        protected T GetHostItem<T>(Type type, string cookie)
        {
            if (serviceProvider == null)
                throw new InvalidOperationException("The add-in was constructed without a service provider.");
            object item = serviceProvider.GetService(type);
            if (item == null)
                throw new InvalidOperationException("The host has no item of type " + type + " (" + cookie + ").");
            return (T)item;
        }

        protected virtual Microsoft.Office.Core.IRibbonExtensibility CreateRibbonExtensibilityObject()
        {
            return null;
        }

        public Microsoft.Office.Core.IRibbonExtensibility GetRibbonExtensibility()
        {
            return CreateRibbonExtensibilityObject();
        }
    }
}
