using Microsoft.Office.Tools.Outlook;
using Microsoft.Office.Tools.Ribbon;
using Outlook = Microsoft.Office.Interop.Outlook;
using System.Runtime.Remoting.Messaging;

namespace ZalvoBex
{
    [System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Tools.Office.ProgrammingModel.dll", "15.0.0.0")]
    internal sealed partial class Globals
    {
        
        private Globals()
        {
        }

        private static ZalvoBex _ZalvoBex;
        
        internal static ZalvoBex ZalvoBex
        {
            get
            {
                return _ZalvoBex;
            }
            set
            {
                if ((_ZalvoBex == null))
                {
                    _ZalvoBex = value;
                }
                else
                {
                    throw new System.NotSupportedException();
                }
            }
        }
        
        private static Microsoft.Office.Tools.Outlook.Factory _factory;
        
        internal static Microsoft.Office.Tools.Outlook.Factory Factory
        {
            get
            {
                return _factory;
            }
            set
            {
                if ((_factory == null))
                {
                    _factory = value;
                }
                else
                {
                    throw new System.NotSupportedException();
                }
            }
        }
        
        private static ThisRibbonCollection _ThisRibbonCollection;
        
        internal static ThisRibbonCollection Ribbons
        {
            get
            {
                if ((_ThisRibbonCollection == null))
                {
                    _ThisRibbonCollection = new ThisRibbonCollection(_factory.GetRibbonFactory());
                }
                return _ThisRibbonCollection;
            }
        }
        private static ThisFormRegionCollection _ThisFormRegionCollection;
        
        internal static ThisFormRegionCollection FormRegions
        {
            get
            {
                if ((_ThisFormRegionCollection == null))
                {
                    _ThisFormRegionCollection = new ThisFormRegionCollection(ZalvoBex.GetFormRegions());
                }
                return _ThisFormRegionCollection;
            }
        }
    }
    
    [System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("Microsoft.VisualStudio.Tools.Office.ProgrammingModel.dll", "15.0.0.0")]
    internal sealed class ThisRibbonCollection : Microsoft.Office.Tools.Ribbon.RibbonCollectionBase
    {

        internal ThisRibbonCollection(Microsoft.Office.Tools.Ribbon.RibbonFactory factory) : base(factory)
        {
        }

        internal ThisRibbonCollection this[Outlook.Inspector inspector]
        {
            get
            {
                return GetRibbonContextCollection<ThisRibbonCollection>(inspector);
            }
        }

        internal ThisRibbonCollection this[Outlook.Explorer explorer]
        {
            get
            {
                return GetRibbonContextCollection<ThisRibbonCollection>(explorer);
            }
        }
    }

    [System.Diagnostics.DebuggerNonUserCodeAttribute()]
    internal sealed class ThisFormRegionCollection : FormRegionCollectionBase
    {
        public ThisFormRegionCollection(System.Collections.Generic.IList<IFormRegion> list) : base(list)
        {
        }

        internal WindowFormRegionCollection this[Outlook.Explorer explorer]
        {
            get
            {
                return ((WindowFormRegionCollection)(Globals.ZalvoBex.GetFormRegions(explorer, typeof(WindowFormRegionCollection))));
            }
        }
        internal WindowFormRegionCollection this[Outlook.Inspector inspector]
        {
            get
            {
                return ((WindowFormRegionCollection)(Globals.ZalvoBex.GetFormRegions(inspector, typeof(WindowFormRegionCollection))));
            }
        }
    }

    [System.Diagnostics.DebuggerNonUserCodeAttribute()]
    internal sealed class WindowFormRegionCollection : FormRegionCollectionBase
    {

        public WindowFormRegionCollection(System.Collections.Generic.IList<IFormRegion> list) : base(list)
        {
        }
    }
    
}
