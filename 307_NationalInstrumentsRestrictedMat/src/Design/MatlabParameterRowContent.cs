using System.Windows.Media;
using NationalInstruments.Composition;
using NationalInstruments.Controls.Tables.Model;
using NationalInstruments.Core;
using NationalInstruments.ExternalCode.Design;
using NationalInstruments.ExternalCode.SourceModel;
using NationalInstruments.Linking;
using NationalInstruments.Restricted.Matlab.SourceModel;
using NationalInstruments.SourceModel;
namespace NationalInstruments.Restricted.Matlab.Design
{
    /// <summary>
    /// Wraps a matlab parameter for representation in a table.
    /// </summary>
    internal class MatlabParameterRowContent : ExternalLibraryParameterRowContent, IQueryService
    {
        /// <summary>
        /// Seeds the name, member path and data type cells at construction, so the row shows values
        /// before any model change notification arrives.
        /// </summary>
        public MatlabParameterRowContent(MatlabDataSource dataSource, MatlabParameter parameter, MatlabEntryPointRowContent entryPointRowContent) :
            base(dataSource, parameter, entryPointRowContent)
        {
            SetValue(MatlabDataSource.NameTreeColumnDescriptor.Column, parameter.Name);
            SetValue(ExternalLibraryDataSource.MemberPathColumnDescriptor.Column, Path);
            // The cell takes the type's description and color once, so a type change needs a new
            // cell rather than an update.
            SetValue(MatlabDataSource.DataTypeColumnDescriptor.Column, new DataTypeCell(parameter.DataType, parameter.Host));
        }

        /// <summary>
        /// Gets the underlying MATLAB parameter.
        /// </summary>
        public MatlabParameter MatlabParameter => (MatlabParameter) Parameter;

        /// <summary>
        /// Indicates if a cell is editable.
        /// </summary>
        /// <param name="column">An <see cref="IDataColumn" /> representing the column we want editability information for.</param>
        /// <returns>True if the cell corresponding to the IDataColumn is editable.</returns>
        public override bool IsEditable(IDataColumn column)
        {
            // The data type column is always editable here; every other column follows the base
            // class rules.
            if (column == MatlabDataSource.DataTypeColumnDescriptor.Column)
            {
                return true;
            }
            return base.IsEditable(column);
        }

        public override void ModelPropertyChanged(Element modelElement, string propertyName, TransactionItem transactionItem)
        {
            // Only a "DataType" change rebuilds the type cell, because DataTypeCell is fixed once
            // built. The base class still sees every property change.
            if (propertyName.Equals("DataType"))
            {
                SetAndNotifyRowValueChanged(MatlabDataSource.DataTypeColumnDescriptor.Column, new DataTypeCell(MatlabParameter.DataType, MatlabParameter.Host));
            }
            base.ModelPropertyChanged(modelElement, propertyName, transactionItem);
        }

        /// <summary>
        /// Allows a row content object to service various queries from handlers.
        /// A handler adds a query handler to its Host when it is created that
        /// handles a certain query interface(s), and this method is an access
        /// point to those queries that have been registered. This pattern allows for
        /// a great deal of decoupling and increased testability.
        /// </summary>
        /// <typeparam name="T">The <see cref="Type" /> of interface being queried.</typeparam>
        /// <returns>A result containing null or a query object.</returns>
        public QueryResult<T> QueryService<T>() where T : class
        {
            // IQualifiedScope is answered with the parameter's parent scope instead of being
            // forwarded. The result holds null if that scope does not implement the interface.
            if (typeof (T) == typeof (IQualifiedScope))
            {
                return new QueryResult<T>(Parameter.ParentScope as T);
            }
            return Parameter.QueryService<T>();
        }

        /// <summary>
        /// Handles cell value changed notifications that require action when committed.
        /// </summary>
        /// <param name="column">The column in which the value was changed.</param>
        /// <param name="newValue">The new value.</param>
        protected override void UpdateModelOnCellValueSet(IDataColumn column, object newValue)
        {
            if (column == MatlabDataSource.DataTypeColumnDescriptor.Column)
            {
                //Note that this will overwrite changes made directly to model objects.
                //This will be fine since the purpose of this method is to update the model
                //from the UI -- so we don't expect any changes to the model that we want to keep.
                _values[column] = newValue;
            }
            base.UpdateModelOnCellValueSet(column, newValue);
        }

        /// <summary>
        /// Immutable value holding what the data type column displays. The host must export
        /// StockDiagramUIResources, or building the cell fails.
        /// </summary>
        private struct DataTypeCell
        {
            public DataTypeCell(NationalInstruments.DataTypes.ValriTor dataType, ICompositionHost host)
            {
                ITypeAssetProvider assets = host.GetSharedExportedValue<StockDiagramUIResources>().GetTypeAssets(null, dataType);
                Description = assets.DescribeType(dataType);
                Color = assets.SolidColor;
            }

            public string Description { get; private set; }
            public Brush Color { get; private set; }
        }
    }
}
