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
    /// Provides editing ribbon content for bubbles.
    /// </summary>
    [ExportProvideRibbonContent(typeof(XamlElement), typeof(Bubbles))]
    public class BubblesRibbonContent : IProvideRibbonContent
    {
        /// <summary>
        /// Kept across calls so repeated selections reuse one ribbon group.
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
                // The group receives the views of the selected items.
                _group = new BubblesRibbonGroup(elements.Select(item => item.View));
            }
            else
            {
                // Refreshes the existing group from the new selection instead of recreating it.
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
            // Has to match the "ControlSelectionContext" name exported by the bubbles and beaker
            // selection contexts.
            return new string[] { "ControlSelectionContext" };
        }
    }
}
