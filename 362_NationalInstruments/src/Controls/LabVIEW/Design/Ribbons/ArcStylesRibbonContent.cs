/*
 * Supplies the ribbon, for XamlElement models with LVArc views as the export attribute declares,
 * one line-style group that is created once and reused, and names the editing context the content
 * belongs to.
 */
using System.Collections.Generic;
using System.Windows.Controls;
using NationalInstruments.LabVIEW.Design;
using NationalInstruments.SourceModel.Modeling.Proxy;
using NationalInstruments.ShellControls.Ribbon;
using NationalInstruments.SourceModel.Shell;

namespace NationalInstruments.Controls.LabVIEW.Design.Ribbons
{
    /// <summary>
    /// Plug-in for the ribbon to display line style appearance controls
    /// </summary>
    [ExportProvideRibbonContent(typeof(XamlElement), typeof(LVArc))]
    public class ArcStylesRibbonContent : IProvideRibbonContent
    {
        /// <summary>
        /// Created lazily on the first request and kept for the life of this provider, so every
        /// later selection reuses the same group instance.
        /// </summary>
        private ArcStylesRibbonGroup _lineStylesGroup;

        /// <summary>
        /// <see cref="IProvideRibbonContent.CreateRibbonContent"/>
        /// </summary>
        public IEnumerable<Control> CreateRibbonContent(IEnumerable<IDesignerItem> elements)
        {
            if (_lineStylesGroup == null)
            {
                _lineStylesGroup = new ArcStylesRibbonGroup();
            }

            // Rebinding runs on every call, not only the first, so the group reflects the current
            // selection each time.
            _lineStylesGroup.InitializeFromElements(elements);

            return new[] { _lineStylesGroup };
        }

        /// <summary>
        /// <see cref="IProvideRibbonContent.GetEditingContexts"/>
        /// </summary>
        public IEnumerable<string> GetEditingContexts(IEnumerable<IDesignerItem> elements)
        {
            // Yields the name ArcSelectionContext exports, "Control" plus "SelectionContext",
            // whatever elements are passed.
            return new[] { ArcSelectionContext.ArcPrefix + ControlRibbonContext.ControlRibbonPostfix };
        }
    }
}
