using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Controls.LabVIEW.Design.Modeling;
using NationalInstruments.SourceModel.Modeling.Proxy;
using NationalInstruments.SourceModel.Shell;
using NationalInstruments.SourceModel.Symbolism;
using System.Windows;
using System.Windows.Controls;
namespace NationalInstruments.Controls.LabVIEW.Design.Ribbons
{
    /// <summary>
    /// The RibbonContent for RingControl controls.
    /// This constructor causes the instance to be returned as a IProvideRibbonContent
    /// when queried from the Composition container.
    /// </summary>
    [ExportProvideRibbonContent(typeof(XamlElement), typeof(RingControl))]
    public class RingConfigRibbonContent : IProvideRibbonContent
    {
        /// <summary>
        /// The Ribbon will call this method if our IProvideRibbonContent implementation returns 
        /// an Enumerable with our Control Tab identifier as the base layer.
        /// </summary>
        public IEnumerable<Control> CreateRibbonContent(IEnumerable<IDesignerItem> elements)
        {
            // Returns null; the ring only selects the common tab and adds no ribbon group.
            return null;
        }

        /// <summary>
        /// Return the common control tab.
        /// </summary>
        public IEnumerable<string> GetEditingContexts(IEnumerable<IDesignerItem> elements)
        {
            // Must match the exported "ControlSelectionContext" name.
            return new string[] { "ControlSelectionContext" };
        }
    }
}
