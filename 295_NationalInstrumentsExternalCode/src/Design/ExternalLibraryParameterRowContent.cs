/*
 * Shows one parameter of an external library entry point as a table row and keeps its name and
 * path cells in step with the model. The path is built from the owning entry point row's path plus
 * the parameter's index, so the entry point row must be set before the path is computed. A name
 * edit in the grid goes through a user transaction, and the model's Name change returns through
 * ModelPropertyChanged to refresh the cell. Deleting the row removes it both from the grid and
 * from the entry point row's parameter list.
 */
using System;
using System.Globalization;
using NationalInstruments.Controls.Tables.Model;
using NationalInstruments.ExternalCode.SourceModel;
using NationalInstruments.Restricted;
using NationalInstruments.SourceModel;

namespace NationalInstruments.ExternalCode.Design
{
    /// <summary>
    /// Base class for row content of External Library parameters.
    /// </summary>
    public class ExternalLibraryParameterRowContent : ExternalLibraryTableRowContent
    {
        /// <summary>
        /// Parameter model element
        /// </summary>
        public ExternalLibraryParameter Parameter => (ExternalLibraryParameter)Model;

        /// <summary>
        /// Entry point row the parameter belongs to.
        /// </summary>
        public ExternalLibraryEntryPointRowContent EntryPointRowContent { get; }

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="dataSource">Data source</param>
        /// <param name="parameter">Parameter</param>
        /// <param name="entryPointRowContent">Parameter entry point row</param>
        public ExternalLibraryParameterRowContent(ExternalLibraryDataSource dataSource,
            ExternalLibraryParameter parameter,
            ExternalLibraryEntryPointRowContent entryPointRowContent) : base(dataSource, parameter)
        {
            // This must be assigned before ComputePath runs, because ComputePath reads
            // EntryPointRowContent.Path.
            EntryPointRowContent = entryPointRowContent;
            Path = ComputePath();
            ObserveDiagramParameter();
        }

        private void ObserveDiagramParameter()
        {
            var externalLibraryParameter = (ExternalLibraryParameter)Model;
            // Input is preferred, and Output is used only when Input is null; when both are null,
            // no diagram label is observed.
            var parameterDiagramLabel = externalLibraryParameter.Input ?? externalLibraryParameter.Output;
            parameterDiagramLabel?.AddObserver(this);
        }

        /// <inheritdoc />
        protected override void UpdateModelOnCellValueSet(IDataColumn column, object newValue)
        {
            if (column == ExternalLibraryDataSource.NameTreeColumnDescriptor.Column)
            {
                var newParameterName = (string)newValue;
                if (Parameter.Name != newParameterName)
                {
                    // No cell is written here; the cell updates when the committed Name change
                    // reaches ModelPropertyChanged.
                    Parameter.TransactionManager.TransactUser("Set parameter name", () => { Parameter.Name = newParameterName; });
                }
                else
                {
                    // When the name is unchanged, the value is stored directly and no transaction
                    // is opened.
                    _values[column] = newParameterName;
                }
            }
        }

        /// <inheritdoc />
        public override void ModelPropertyChanged(Element modelElement, string propertyName, TransactionItem transactionItem)
        {
            if (propertyName.Equals(nameof(Parameter.Name)))
            {
                SetAndNotifyRowValueChanged(ExternalLibraryDataSource.NameTreeColumnDescriptor.Column, Parameter.Name);
                // The existing Path object is changed in place so its display name follows the new
                // parameter name.
                Path.DisplayName = Parameter.Name;
            }
        }

        /// <inheritdoc />
        public override void ComponentAdded(Element owner, Element newComponent, int insertedAtIndex, TransactionItem transactionItem)
        {
        }

        /// <inheritdoc />
        public override void ComponentRemoved(Element owner, Element oldComponent, TransactionItem transactionItem)
        {
        }

        /// <inheritdoc />
        public override bool ModelDetached(Element modelElement)
        {
            return true;
        }

        /// <inheritdoc />
        public override void DeleteRowContent()
        {
            // remove itself from the UI and from the entry point parameters
            base.DeleteRowContent();
            // The base call removes the row from the grid through DataSource.IndexOf(this) before
            // the row is dropped from the entry point's list.
            EntryPointRowContent.ParameterRowContents.Remove(this);
        }

        /// <summary>
        /// Sets the row path value
        /// </summary>
        internal void SetPathAndNotifyRowValueChanged()
        {
            PathData path = ComputePath();
            SetAndNotifyRowValueChanged(ExternalLibraryDataSource.MemberPathColumnDescriptor.Column, path);
        }

        /// <summary>
        /// Computes row content path
        /// </summary>
        private PathData ComputePath()
        {
            // For example, the third parameter has index 2, so under an entry point row whose path
            // is "1" it gets child segment "2". If the parameter is not in the list, IndexOf
            // returns -1, which gives "-1".
            int parameterIndex = Parameter.EntryPoint.Parameters.IndexOf(Parameter);
            return new PathData(EntryPointRowContent.Path, Convert.ToString(parameterIndex, CultureInfo.InvariantCulture))
            {
                DisplayName = Parameter.Name
            };
        }
    }
}
