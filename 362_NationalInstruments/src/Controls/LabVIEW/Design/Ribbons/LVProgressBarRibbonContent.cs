using System.Collections.Generic;
using System.Linq;
using System.Windows.Controls;
using NationalInstruments.SourceModel.Modeling.Proxy;
using NationalInstruments.SourceModel.Shell;

namespace NationalInstruments.Controls.LabVIEW.Design.Ribbons
{
    /// <summary>
    /// Represents configure ribbon context for LVProgressBar.
    /// </summary>
    [ExportProvideRibbonContent(typeof(XamlElement), typeof(Controls.LVProgressBar))]
    public class LVProgressBarRibbonContent : IProvideRibbonContent
    {
        /// <summary>
        /// One group instance is kept and rebound to each new selection.
        /// </summary>
        private LVProgressBarConfigureRibbonGroup _group;

        /// <summary>
        /// Creates the ribbon content for the selected progress bars.
        /// </summary>
        /// <param name="elements">The selected designer items.</param>
        /// <returns>The ribbon controls.</returns>
        public IEnumerable<Control> CreateRibbonContent(IEnumerable<IDesignerItem> elements)
        {
            if (_group == null)
            {
                // The views are not filtered by type, unlike the media viewer content, so every
                // selected view is passed on.
                _group = new LVProgressBarConfigureRibbonGroup(elements.Select(item => item.View));
            }
            else
            {
                // Rebinding also re-reads values and subscribes to model changes on the new
                // elements.
                _group.InitializeFromElements(elements.Select(item => item.View));
            }

            return new Control[] { _group };
        }

        /// <summary>
        /// Gets the editing contexts for the selected elements.
        /// </summary>
        /// <param name="elements">The selected designer items.</param>
        /// <returns>The editing context identifiers.</returns>
        public IEnumerable<string> GetEditingContexts(IEnumerable<IDesignerItem> elements)
        {
            return new string[] { "ControlSelectionContext" };
        }
    }
}
