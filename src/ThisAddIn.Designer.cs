namespace MeldaNo {
    
    
    /// 
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Tools.Office.ProgrammingModel.dll", "14.0.0.0")]
    public sealed partial class ThisAddIn : Microsoft.Office.Tools.Outlook.OutlookAddInBase {
        
        internal Microsoft.Office.Interop.Outlook.Application Application;
        
        /// 
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public ThisAddIn(global::Microsoft.Office.Tools.Outlook.Factory factory, global::System.IServiceProvider serviceProvider) : 
                base(factory, serviceProvider, "AddIn", "ThisAddIn") {
            Globals.Factory = factory;
        }
        
        /// 
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override void Initialize() {
            base.Initialize();
            this.Application = this.GetHostItem<Microsoft.Office.Interop.Outlook.Application>(typeof(Microsoft.Office.Interop.Outlook.Application), "Application");
            Globals.ThisAddIn = this;
        }
        
        /// 
        [System.Diagnostics.DebuggerNonUserCodeAttribute()]
        public override void FinishInitialization() {
            this.InternalStartup();
        }
    }
}

namespace MeldaNo {
    
    
    /// 
    internal sealed partial class Globals {
        
        private static ThisAddIn _ThisAddIn;
    }
}
