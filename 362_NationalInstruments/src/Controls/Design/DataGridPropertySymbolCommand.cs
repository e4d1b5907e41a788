using System.Collections.Generic;

#pragma warning disable CA1801 // Review unused parameters
namespace NationalInstruments.Controls.Design
{
    /// <summary>
    /// Encapsulates the creation of a DataGrid dynamic property symbol.
    /// </summary>
    public class DataGridPropertySymbolCommand : Shell.PropertySymbolCommand
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="DataGridPropertySymbolCommand"/> class.
        /// </summary>
        /// <param name="targetProperty">The target property which should be controlled via a symbol.</param>
        /// <param name="propertySymbolDataModelCreator">The data model creator that supports directory data models.</param>
        public DataGridPropertySymbolCommand(NationalInstruments.DynamicProperties.PropertySymbol targetProperty, NationalInstruments.Shell.PropertySymbolDataModelCreator propertySymbolDataModelCreator)
        : base(targetProperty, propertySymbolDataModelCreator)
        {
        }

        /// <summary>
        /// Gets all selected elements that can be associated with dynamic property symbols.
        /// </summary>
        /// <param name="selection">The current user selection.</param>
        /// <param name="selectedModels">The current user selection, expressed as <see cref="NationalInstruments.SourceModel.Element"/>.</param>
        /// <returns>The <see cref="NationalInstruments.SourceModel.Element"/>s of the selection that provide dynamic properties.</returns>
        public override IEnumerable<NationalInstruments.SourceModel.Element> GetSelectedModelsWithSymbols(IEnumerable<NationalInstruments.Core.IViewModel> selection, IEnumerable<NationalInstruments.SourceModel.Element> selectedModels)
        {
            // The incoming selectedModels is ignored; only the data grid column found in the
            // selection is offered for symbols, so a selection with no column yields whatever
            // ToEnumerable makes of that result rather than the grid itself.
            return base.GetSelectedModelsWithSymbols(selection, EnumerableHelper.ToEnumerable(DataGridCommands.GetColumnElementFromSelection(selection)));
        }
    }
}
#pragma warning restore CA1801 // Review unused parameters
