/*
 * Adapts a MultiColumnListBoxModel to an LVDataGrid view. SetupNewView sets up the grid for
 * full-row selection with no row headers, applies the model's read-only setting, and attaches a
 * listener that reports changes in the view's selected row indices through ListBoxViewModelHelper.
 * That helper sets the _changingSelectedIndices flag through a callback, and SetProperty passes
 * the same flag back when it pushes the model's Value into the view, so both directions of
 * selection sync share one piece of state. The view model also adds behavior commands to the
 * configuration pane.
 */
using NationalInstruments.Controls;
using NationalInstruments.Controls.Design;
using NationalInstruments.Controls.Design.Internal;
using NationalInstruments.Controls.Internal;
using NationalInstruments.Controls.SourceModel;
using NationalInstruments.Design;
using NationalInstruments.DynamicProperties;
using NationalInstruments.PanelCommon.SourceModel;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Restricted.Controls.Design
{
    /// <summary>
    /// Provides support for the Native MultiColumnListBox and selects the appropriate visual representation based
    /// on the current settings of the Model.
    /// </summary>
    public class MultiColumnListBoxViewModel : LVDataGridViewModelBase
    {
        /// <summary>
        /// Creates a new instance of MultiColumnListBoxViewModel.
        /// </summary>
        /// <param name="model">Source model getting observed.</param>
        public MultiColumnListBoxViewModel(MultiColumnListBoxModel model)
            : base(model)
        {
        }

        /// <summary>
        /// The constructor only accepts a MultiColumnListBoxModel and passes it to the base, and
        /// this property casts the base Model back to that type.
        /// </summary>
        private MultiColumnListBoxModel MultiColumnListBoxModel
        {
            get { return (MultiColumnListBoxModel)Model; }
        }

        /// <inheritdoc/>
        protected override void SetupNewView(LVDataGrid dataGrid)
        {
            // The settings below are applied after the base setup, so they win over any values the
            // base assigns to the same grid properties.
            base.SetupNewView(dataGrid);
            // IsReadOnly is read from the model once, at the moment the view is set up.
            dataGrid.IsReadOnly = MultiColumnListBoxModel.IsReadOnly;
            dataGrid.RowHeaderVisibility = System.Windows.Visibility.Collapsed;
            dataGrid.SelectionUnit = DataGridSelectionUnit.FullRow;
            // The listener is kept in a field so this view model holds a reference to it; setting
            // up another view replaces that reference.
            _selectedIndicesListener = new DependencyPropertyListener(dataGrid, DataGrid.SelectedRowIndicesProperty);
            // The lambda gives the helper a setter for _changingSelectedIndices so it can mark
            // when it is updating selection; the "Value" case in SetProperty reads the same flag.
            _selectedIndicesListener.Changed += (o, e) => ListBoxViewModelHelper.OnViewSelectedIndicesChanged(this, b => _changingSelectedIndices = b);
        }

        /// <inheritdoc/>
        protected override void SetAlternatingRowBackgrounds(bool shouldAlternateRowBackground)
        {
            var dataGrid = LVDataGridProxiedElement;
            // True clears the local value so the grid's default or styled alternating backgrounds
            // apply again; false sets null so rows get no alternating backgrounds.
            if (shouldAlternateRowBackground)
            {
                dataGrid.ClearValue(DataGrid.AlternatingRowBackgroundsProperty);
            }
            else
            {
                dataGrid.AlternatingRowBackgrounds = null;
            }
        }

        /// <inheritdoc/>
        protected override void SetProperty(PropertySymbol identifier, object value)
        {
            var dataGrid = LVDataGridProxiedElement;
            // With no view yet, every property goes to the base, so the cases below only run once
            // the grid exists.
            if (dataGrid == null)
            {
                base.SetProperty(identifier, value);
                return;
            }

            switch (identifier.Name)
            {
                case "AllowEmptySelection":
                    dataGrid.AllowEmptySelection = (bool)value;
                    break;
                case "Value":
                    // Selection writes are delegated together with the model and the flag, so the
                    // helper can tell writes that come from the view's own selection change.
                    ListBoxViewModelHelper.SetViewSelectedIndices(dataGrid, MultiColumnListBoxModel, value, _changingSelectedIndices);
                    break;
                case "ItemsSource":
                    // The value must be an IList or null; any other type throws
                    // InvalidCastException.
                    dataGrid.ItemsSource = (System.Collections.IList)value;
                    break;
                default:
                    base.SetProperty(identifier, value);
                    break;
            }
        }

        /// <inheritdoc/>
        public override void CreateAdditionalConfigurationPaneCommandContent(NationalInstruments.Core.ICommandPresentationContext context)
        {
            // The using scope closes the behavior group, so these four items land in that group in
            // this order, ending with a separator.
            using (context.AddGroup(ConfigurationPaneCommands.BehaviorGroupCommand))
            {
                context.Add(ListBoxCommands.AllowEmptySelectionCommand);
                context.Add(ListBoxCommands.SetListBoxSelectionModeCommand);
                context.Add(ListBoxCommands.SetListBoxDataTypeCommand);
                context.Add(NationalInstruments.Core.CommandHelpers.SeparatorItem);
            }
        }

        #region Private fields

        /// <summary>
        /// Whether or not we are currently changing the selected indices.
        /// </summary>
        private bool _changingSelectedIndices;

        /// <summary>
        /// Listens for changes to the selected indices
        /// </summary>
        private DependencyPropertyListener _selectedIndicesListener;
        #endregion
    }
}
