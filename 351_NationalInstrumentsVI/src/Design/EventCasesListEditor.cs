namespace NationalInstruments.VI.Design
{
    using NationalInstruments.Core;
    using NationalInstruments.Shell;
    using System.Linq;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Controls.Primitives;
    using System.Windows.Data;

    /// <summary>
    /// The visual implementation of the user interface for the cases list view.
    /// </summary>
    public class EventCasesListEditor : CasesListEditor
    {
        /// <summary>
        /// Attach to the selected <see cref="EventStructureViewModel"/>
        /// </summary>
        /// <param name="selectedItems">view model selection</param>
        /// <param name="host">exported composition host. This is usually an instance of the service
        /// container.</param>
        /// <param name="site">editor's document edit site, which is an exported service
        /// for editor part.</param>
        public override void Attach(System.Collections.Generic.IEnumerable<IViewModel> selectedItems, NationalInstruments.Composition.ICompositionHost host, DocumentEditSite site)
        {
            // This takes the first matching event structure, so it needs at least one in the
            // selection or First throws.
            ViewModel = EventStructureViewModel.FilterSelectionWithPropertyNodeReplacement<EventStructureViewModel>(selectedItems).First();
            DataContext = ViewModel;
            // Column 1 is taken to be the default-case column, and its width comes from the view
            // model.
            _dataGrid.Columns[1].Width = ViewModel.CaseIsDefaultColumnWidth;
            // A two-way binding lets a row picked in the grid change the diagram shown on the
            // structure.
            _dataGrid.SetBinding(Selector.SelectedItemProperty, new Binding("SelectedDiagram") { Mode = BindingMode.TwoWay });
        }
    }
}
