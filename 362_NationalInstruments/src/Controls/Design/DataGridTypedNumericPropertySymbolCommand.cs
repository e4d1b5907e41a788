using System.Collections.Generic;
using NationalInstruments.Controls.SourceModel;
using NationalInstruments.SourceModel;

#pragma warning disable CA1801 // Review unused parameters
namespace NationalInstruments.Controls.Design
{
    /// <summary>
    /// Encapsulates the creation of a DataGrid dynamic property symbol for a numeric column.
    /// </summary>
    public class DataGridTypedNumericPropertySymbolCommand : TypedNumericPropertySymbolCommand
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="DataGridTypedNumericPropertySymbolCommand"/> class.
        /// </summary>
        /// <param name="targetProperty">The target property which should be controlled via a symbol.</param>
        /// <param name="propertySymbolDataModelCreator">The data model creator that supports directory data models.</param>
        public DataGridTypedNumericPropertySymbolCommand(NationalInstruments.DynamicProperties.PropertySymbol targetProperty, NationalInstruments.Shell.PropertySymbolDataModelCreator propertySymbolDataModelCreator)
        : base(targetProperty, propertySymbolDataModelCreator)
        {
        }

        /// <summary>
        /// Gets all selected elements that can be associated with dynamic property symbols.
        /// </summary>
        /// <param name="selection">The current user selection.</param>
        /// <param name="selectedModels">The current user selection, expressed as <see cref="NationalInstruments.SourceModel.Element"/>.</param>
        /// <returns>The <see cref="NationalInstruments.SourceModel.Element"/>s of the selection that provide dynamic properties.</returns>
        public override IEnumerable<NationalInstruments.SourceModel.Element> GetSelectedModelsWithSymbols(IEnumerable<NationalInstruments.Core.IViewModel> selection, IEnumerable<Element> selectedModels)
        {
            // As in the general data grid command, selectedModels is replaced by the column
            // element taken from the selection, so symbols attach to the column and not to the
            // grid.
            return base.GetSelectedModelsWithSymbols(selection, EnumerableHelper.ToEnumerable(DataGridCommands.GetColumnElementFromSelection(selection)));
        }

        /// <summary>
        /// Determines whether the command can be executed.
        /// </summary>
        /// <param name="parameter">the <see cref="NationalInstruments.Core.ICommandParameter"/> that controls the commands behavior.</param>
        /// <param name="selection">The target models.</param>
        /// <param name="host">The <see cref="NationalInstruments.Composition.ICompositionHost"/> which can be used to import dependencies.</param>
        /// <param name="site">The <see cref="NationalInstruments.Shell.DocumentEditSite"/> on which this command will be executed.</param>
        /// <returns><b>true</b> if the command can be executed; otherwise <b>false</b>.</returns>
        public override bool CanExecute(NationalInstruments.Core.ICommandParameter parameter, IEnumerable<NationalInstruments.Core.IViewModel> selection, NationalInstruments.Composition.ICompositionHost host, NationalInstruments.Shell.DocumentEditSite site)
        {
            // The command is available only when the selected column is a numeric model that is
            // also directional and set as an indicator; a control column, a non-numeric column or
            // no column at all disables it.
            var element = DataGridCommands.GetColumnElementFromSelection(selection);
            // Both type tests are required: a NumericControlModel that does not implement
            // IDirectionalControl is rejected.
            return element is NumericControlModel model && model is IDirectionalControl directional && directional.Directionality == Directionality.Indicator;
        }
    }
}
#pragma warning restore CA1801 // Review unused parameters
