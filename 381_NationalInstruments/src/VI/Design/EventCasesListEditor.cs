using System.Linq;
using System.Windows;
using NationalInstruments.Controls;
using NationalInstruments.Core;
using System.Collections.Generic;
using NationalInstruments.Composition;
using NationalInstruments.Shell;
using NationalInstruments.Controls.Shell;

namespace NationalInstruments.VI.Design
{
    /// <summary>
    /// A class for the drill-down dialog for an Event structure
    /// </summary>
    public class EventCasesListEditor : CasesListEditor
    {
        /// <summary>
        /// Called when the edit control associated with this designer tool view model
        /// becomes active.
        /// </summary>
        /// <param name="selectedItems">The items included in the design tool.</param>
        /// <param name="host">The composition host.</param>
        /// <param name="site">The edit site given to this view model.</param>
        public override void Attach(IEnumerable<IViewModel> selectedItems, ICompositionHost host, DocumentEditSite site)
        {
            // Throws if the selection holds no event structure; only the first one is edited.
            ViewModel = EventStructureViewModel.FilterSelectionWithPropertyNodeReplacement<EventStructureViewModel>(selectedItems).First();

            // The dialog's bindings read from the event structure view model.
            DataContext = ViewModel;

            // For the case is default field
            ((System.Windows.Controls.DataGrid)_dataGrid).Columns[1].Width = ViewModel.CaseIsDefaultColumnWidth;
        }
    }

    /// <summary>
    /// The visual factory class of the drill-down dialog for an Event structure
    /// </summary>
    public class EventCasesListVisualFactory : VisualFactory
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="EventCasesListVisualFactory"/> class.
        /// </summary>
        public EventCasesListVisualFactory()
        {
            // The dialog is shown without a label.
            CreateLabel = false;
        }

        /// <summary>
        /// Factory method to create a visual element.
        /// </summary>
        /// <returns>
        /// The created visual element.
        /// </returns>
        protected override PlatformVisual CreateVisual()
        {
            // The editor is wrapped in a shell content control so it can be hosted as a visual.
            var content = new ShellContentControl();
            content.Content = new EventCasesListEditor();

            return content;
        }
    }
}
