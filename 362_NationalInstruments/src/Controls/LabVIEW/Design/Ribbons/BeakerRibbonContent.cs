using NationalInstruments.SourceModel.Shell;
using NationalInstruments.Controls.LabVIEW.Design.Ribbons;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using NationalInstruments.Controls;
using NationalInstruments.SourceModel;
using System.Windows.Controls;

namespace NationalInstruments.Controls.LabVIEW.Design.Ribbons
{
    /// <summary>
    /// Provides editing ribbon content for beakers.
    /// </summary>
    [ExportProvideRibbonContent(typeof(XamlElement), typeof(Beaker))]
    public class BeakerRibbonContent : IProvideRibbonContent
    {
        /// <summary>
        /// Created on first use and then reused, so later selections refill the same group instead
        /// of building a new control each time.
        /// </summary>
        BubblesRibbonGroup _group;

        /// <summary>
        /// Creates the ribbon content for the given elements.
        /// </summary>
        /// <param name="elements">The selected elements for the ribbon content.</param>
        /// <returns>The ribbon content.</returns>
        public IEnumerable<Control> CreateRibbonContent(IEnumerable<IDesignerItem> elements)
        {
            if (_group == null)
            {
                // Beakers reuse the bubbles ribbon group; the group is handed the selected items'
                // views, not the designer items.
                _group = new BubblesRibbonGroup(elements.Select(item => item.View));
            }
            else
            {
                // Reinitializing keeps the single cached group in step with the current selection;
                // the selection is passed lazily, so it is enumerated only when the group reads
                // it.
                _group.InitializeFromElements(elements.Select(item => item.View));
            }

            return new Control[] { _group };
        }

        /// <summary>
        /// Gets the editing contexts for a specified set of designer items
        /// </summary>
        /// <param name="elements">The set of designer items</param>
        /// <returns>The list of editing contexts</returns>
        public IEnumerable<string> GetEditingContexts(IEnumerable<IDesignerItem> elements)
        {
            // Must match the name exported by the selection context attributes, or the contextual
            // ribbon group is not activated.
            return new string[] { "ControlSelectionContext" };
        }
    }
}
