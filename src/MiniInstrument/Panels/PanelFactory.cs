using System;
using System.Collections.Generic;
using System.Linq;

namespace L2.CommonControls.MiniInstrument.Panels
{
    /// <summary>
    /// Builds the panels of the mini deal window for an instrument, a hedge or an order: every panel
    /// kind that supports the object, in the order of their positions, each attached to the others.
    /// </summary>
    public class PanelFactory
    {
        private static readonly PanelFactory _instance = new PanelFactory();

        private readonly List<KeyValuePair<Func<object, bool>, Func<object, IDisplayPanel>>> _kinds = new List<KeyValuePair<Func<object, bool>, Func<object, IDisplayPanel>>>
        {
            Kind(FXTitlePanel.IsSupported, FXTitlePanel.CreateInstance),
            Kind(HSTitlePanel.IsSupported, HSTitlePanel.CreateInstance),
            Kind(OTCTitlePanel.IsSupported, OTCTitlePanel.CreateInstance),
            Kind(FXTouchPanel.IsSupported, FXTouchPanel.CreateInstance),
            Kind(HSTouchPanel.IsSupported, HSTouchPanel.CreateInstance),
            Kind(OTCTouchPanel.IsSupported, OTCTouchPanel.CreateInstance),
            Kind(FXDealTicket.IsSupported, FXDealTicket.CreateInstance),
            Kind(OTCDealTicket.IsSupported, OTCDealTicket.CreateInstance)
        };

        public static PanelFactory Instance
        {
            get { return _instance; }
        }

        /// <summary>Replaces the panels: the old ones are detached and disposed.</summary>
        public void Create(object o, ref List<IDisplayPanel> panels)
        {
            foreach (IDisplayPanel panel in panels)
            {
                foreach (IAttachPanel host in panels.OfType<IAttachPanel>().Where(h => h != panel)) host.Detach(panel);
                IDisposable disposable = panel as IDisposable;
                if (disposable != null) disposable.Dispose();
            }
            panels = _kinds.Where(k => o != null && k.Key(o)).Select(k => k.Value(o)).Where(p => p != null)
                           .OrderBy(p => p.Position).ToList();
            foreach (IAttachPanel host in panels.OfType<IAttachPanel>())
            {
                foreach (IDisplayPanel panel in panels.Where(p => p != host)) host.Attach(panel);
            }
        }

        private static KeyValuePair<Func<object, bool>, Func<object, IDisplayPanel>> Kind(Func<object, bool> isSupported, Func<object, IDisplayPanel> createInstance)
        {
            return new KeyValuePair<Func<object, bool>, Func<object, IDisplayPanel>>(isSupported, createInstance);
        }
    }
}
