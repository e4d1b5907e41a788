using System.Collections.Generic;
using System.Linq;

using NationalInstruments.SourceModel.Shell;
using System.Windows.Controls.Primitives;
using NationalInstruments.SourceModel.Modeling.Proxy;
using NationalInstruments.SourceModel.Modeling;
using System.Windows.Controls;

namespace NationalInstruments.Controls.LabVIEW.Design.Ribbons
{
    /// <summary>
    /// The RibbonContent for RadioButton controls.
    /// This constructor causes the instance to be returned as a IProvideRibbonContent
    /// when queried from the Composition container.
    /// </summary>
    [ExportProvideRibbonContent(typeof(XamlElement), typeof(System.Windows.Controls.RadioButton))]
    public class RadioButtonConfigRibbonContent : IProvideRibbonContent
    {
        /// <summary>
        /// One group is kept and reinitialized for each selection, not rebuilt each time.
        /// </summary>
        private RadioButtonConfigRibbonGroup _group;

        /// <summary>
        /// The Ribbon will call this method if our IProvideRibbonContent implementation returns 
        /// an Enumerable with our Control Tab identifier as the base layer.
        /// </summary>
        public IEnumerable<Control> CreateRibbonContent(IEnumerable<IDesignerItem> elements)
        {
            // Selected items whose model is not a XamlElement are dropped silently.
            IEnumerable<XamlElement> models = elements.Select(element => element.Model).OfType<XamlElement>();
            if (_group == null)
            {
                _group = new RadioButtonConfigRibbonGroup();
            }
            _group.Initialize(models);
            return new Control[] { _group };
        }

        /// <summary>
        /// Return the common control tab.
        /// </summary>
        public IEnumerable<string> GetEditingContexts(IEnumerable<IDesignerItem> elements)
        {
            // Must match the context name exported by the tab group classes, or the content is not
            // shown.
            return new string[] { "ControlSelectionContext" };
        }
    }
}
