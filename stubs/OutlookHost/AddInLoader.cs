// Stand-in for Outlook's add-in loading (the Office tools loader): finds ThisAddIn in the add-in assembly and starts it.
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using Microsoft.Office.Core;
using Microsoft.Office.Tools.Outlook;
using Outlook = Microsoft.Office.Interop.Outlook;

namespace OutlookStub
{
    /// <summary>An add-in that has been started, with the ribbon object it gave the host.</summary>
    public class LoadedAddIn
    {
        public LoadedAddIn(OutlookAddInBase addIn, IRibbonExtensibility ribbon, Outlook.Application application)
        {
            AddIn = addIn;
            Ribbon = ribbon;
            Application = application;
        }

        public OutlookAddInBase AddIn { get; private set; }

        /// <summary>The add-in's ribbon object, or null when it has none.</summary>
        public IRibbonExtensibility Ribbon { get; private set; }

        public Outlook.Application Application { get; private set; }

        /// <summary>Tells the add-in the host is closing (OnShutdown).</summary>
        public void Shutdown()
        {
            AddIn.OnShutdown();
        }
    }

    /// <summary>The control handed to ribbon callbacks.</summary>
    public class RibbonControl : IRibbonControl
    {
        public RibbonControl(string id, object context)
        {
            Id = id;
            Context = context;
        }

        public string Id { get; private set; }
        public object Context { get; private set; }
        /// <summary>The control's tag attribute in the ribbon XML (null when none).</summary>
        public string Tag { get; set; }
    }

    public static class AddInLoader
    {
        /// <summary>The add-in the host loads when given no path: MeldaNo.dll beside OutlookHost.exe.</summary>
        public static string DefaultAddInPath
        {
            get
            {
                string dir = Path.GetDirectoryName(typeof(AddInLoader).Assembly.Location);
                return Path.Combine(dir, "MeldaNo.dll");
            }
        }

        /// <summary>
        /// Loads the add-in assembly, constructs its one OutlookAddInBase type with (Factory, IServiceProvider),
        /// calls Initialize, FinishInitialization and OnStartup, then takes its ribbon object.
        /// </summary>
        public static LoadedAddIn Load(Outlook.Application application, string addInAssemblyPath)
        {
            if (application == null)
                throw new ArgumentNullException("application");
            string path = Path.GetFullPath(addInAssemblyPath ?? DefaultAddInPath);
            Assembly assembly = Assembly.LoadFrom(path);

            Type[] addInTypes = LoadableTypes(assembly)
                .Where(t => t.IsClass && !t.IsAbstract && typeof(OutlookAddInBase).IsAssignableFrom(t))
                .ToArray();
            if (addInTypes.Length != 1)
                throw new InvalidOperationException(path + " has " + addInTypes.Length
                    + " add-in types (non-abstract classes deriving from OutlookAddInBase); one is needed.");

            ConstructorInfo ctor = addInTypes[0].GetConstructor(
                BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance, null,
                new[] { typeof(Factory), typeof(IServiceProvider) }, null);
            if (ctor == null)
                throw new InvalidOperationException(addInTypes[0].FullName + " has no constructor (Factory, IServiceProvider).");

            OutlookAddInBase addIn = (OutlookAddInBase)Unwrap(() =>
                ctor.Invoke(new object[] { new Factory(), new HostServices(application) }));
            addIn.Initialize();
            addIn.FinishInitialization();
            addIn.OnStartup();
            IRibbonExtensibility ribbon = addIn.GetRibbonExtensibility();
            return new LoadedAddIn(addIn, ribbon, application);
        }

        // Types that cannot load (e.g. ones built on WPF, absent under Mono) are skipped.
        private static Type[] LoadableTypes(Assembly assembly)
        {
            try
            {
                return assembly.GetTypes();
            }
            catch (ReflectionTypeLoadException ex)
            {
                return ex.Types.Where(t => t != null).ToArray();
            }
        }

        /// <summary>Runs a reflection call and rethrows what the called code threw, not the TargetInvocationException.</summary>
        internal static object Unwrap(Func<object> call)
        {
            try
            {
                return call();
            }
            catch (TargetInvocationException ex) when (ex.InnerException != null)
            {
                ExceptionDispatchInfo.Capture(ex.InnerException).Throw();
                throw;
            }
        }

        /// <summary>Answers the add-in's GetHostItem: the Outlook Application.</summary>
        private sealed class HostServices : IServiceProvider
        {
            private readonly Outlook.Application application;

            public HostServices(Outlook.Application application)
            {
                this.application = application;
            }

            public object GetService(Type serviceType)
            {
                return serviceType != null && serviceType.IsInstanceOfType(application) ? application : null;
            }
        }
    }
}
