/*
 * Stand-in for the VSTO runtime (Microsoft.Office.Tools.*), which only runs inside Office. The
 * add-in base class gets its host items from the host that creates it, raises Startup and Shutdown
 * when the host says so, and hands the host its ribbon.
 */
using System;
using System.Collections.Generic;

namespace Microsoft.Office.Tools.Ribbon
{
    public class RibbonFactory
    {
    }

    public abstract class RibbonCollectionBase
    {
        protected RibbonCollectionBase(RibbonFactory factory)
        {
        }

        // The host has one window, so each window's collection is this one.
        protected T GetRibbonContextCollection<T>(object context) where T : RibbonCollectionBase
        {
            return (T)this;
        }
    }
}

namespace Microsoft.Office.Tools.Outlook
{
    public class Factory
    {
        private readonly Ribbon.RibbonFactory ribbonFactory = new Ribbon.RibbonFactory();

        public Ribbon.RibbonFactory GetRibbonFactory()
        {
            return ribbonFactory;
        }
    }

    public interface IFormRegion
    {
    }

    public abstract class FormRegionCollectionBase : List<IFormRegion>
    {
        protected FormRegionCollectionBase(IList<IFormRegion> list) : base(list)
        {
        }
    }

    public abstract class OutlookAddInBase
    {
        private readonly IServiceProvider host;

        public event EventHandler Startup;
        public event EventHandler Shutdown;

        protected OutlookAddInBase(Factory factory, IServiceProvider serviceProvider)
        {
            this.host = serviceProvider;
        }

        protected T GetHostItem<T>()
        {
            return (T)host.GetService(typeof(T));
        }

        protected virtual Core.IRibbonExtensibility CreateRibbonExtensibilityObject()
        {
            return null;
        }

        // Called by the host, in this order, as Office does.
        public void OnStartup()
        {
            Startup?.Invoke(this, EventArgs.Empty);
        }

        public Core.IRibbonExtensibility RequestRibbon()
        {
            return CreateRibbonExtensibilityObject();
        }

        public void OnShutdown()
        {
            Shutdown?.Invoke(this, EventArgs.Empty);
        }

        // No form regions are registered here.
        public IList<IFormRegion> GetFormRegions()
        {
            return new List<IFormRegion>();
        }

        public object GetFormRegions(object window, Type type)
        {
            return Activator.CreateInstance(type, GetFormRegions());
        }
    }
}

namespace Microsoft.Office.Core
{
    public interface IRibbonExtensibility
    {
        string GetCustomUI(string RibbonID);
    }

    public interface IRibbonControl
    {
        string Id { get; }
    }
}
