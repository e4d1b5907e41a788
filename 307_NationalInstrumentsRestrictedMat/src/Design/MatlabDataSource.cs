/*
 * Shows a Matlab library definition as rows in a data grid. Entry point rows are appended at the
 * end of the list. Each parameter row is inserted below its entry point, at an offset given by the
 * parameter's position in that entry point's parameter list. The constructor sets up three shared
 * columns and registers the source as an observer of the library definition.
 */
using System.Xml.Linq;
using NationalInstruments.Controls.Tables.Model;
using NationalInstruments.ExternalCode.Design;
using NationalInstruments.ExternalCode.SourceModel;
using NationalInstruments.Restricted.Matlab.Resources;
using NationalInstruments.Restricted.Matlab.SourceModel;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Restricted.Matlab.Design
{
    /// <summary>
    /// Matlab data source when placed in a datagrid
    /// </summary>
    internal class MatlabDataSource : ExternalLibraryDataSource
    {
        public MatlabDataSource(ExternalLibraryDefinition libraryDefinition) : base(libraryDefinition)
        {
            // Columns appear in the order they are added: prototype, then data type, then the
            // add-parameter button. The descriptors are static, so every instance shares the same
            // objects.
            AddColumn(PrototypeColumnDescriptor);
            AddColumn(DataTypeColumnDescriptor);
            AddColumn(AddParameterButtonColumnDescriptor);
            // Registers this source as an observer of the definition passed to the constructor.
            LibraryDefinition.AddObserver(this);
        }

        public override ExternalLibraryEntryPointRowContent AddEntryPointRowContent(
            ExternalLibraryEntryPoint entryPoint)
        {
            // The cast throws InvalidCastException if the entry point passed in is not a Matlab
            // one.
            var matlabEntryPoint = (MatlabEntryPoint)entryPoint;
            var rowContent = new MatlabEntryPointRowContent(this, matlabEntryPoint);
            // Entry point rows go to the end of the list, and AddParameterRowContent then inserts
            // their parameter rows below them.
            Add(rowContent);
            return rowContent;
        }

        public override ExternalLibraryParameterRowContent AddParameterRowContent(
            ExternalLibraryParameter parameter,
            ExternalLibraryEntryPointRowContent entryPointRowContent)
        {
            var matlabParameter = (MatlabParameter)parameter;
            var parameterRowContent = new MatlabParameterRowContent(this, matlabParameter,
                (MatlabEntryPointRowContent)entryPointRowContent);
            var parentIndex = this.IndexOf(entryPointRowContent);
            var parameterIndex = entryPointRowContent.EntryPoint.Parameters.IndexOf(parameter);
            // Puts the row after its entry point, offset by the parameter's position. With the
            // entry point row at index 3, parameter 0 goes to index 4 and parameter 2 goes to
            // index 6. This only lines up when rows for the earlier parameters are already in
            // place.
            var insertIndex = parentIndex + parameterIndex + 1;  
            InsertItem(insertIndex, parameterRowContent);
            // Also records the row on its entry point row, so the entry point keeps its own list
            // of parameter rows.
            entryPointRowContent.ParameterRowContents.Add(parameterRowContent);
            return parameterRowContent;
        }

        /// <summary>
        /// Descriptor for add parameter button
        /// </summary>
        /// <remarks>Only used to reference the parent entry point for the button</remarks>"
        public static readonly ColumnDescriptor AddParameterButtonColumnDescriptor =
            new ColumnDescriptor(
                new DataColumn(
                    XName.Get("AddParameterButtonColumnDescriptor", DataColumn.SctNamespace),
                    string.Empty,
                    typeof(object),
                    false)
                {
                    IsSortable = false,
                });

        /// <summary>
        /// Descriptor for column that displays the type of the parameter
        /// </summary>
        public static readonly ColumnDescriptor DataTypeColumnDescriptor =
            new ColumnDescriptor(
                new DataColumn(
                    XName.Get("DataTypeColumnDescriptor", DataColumn.SctNamespace),
                    LocalizedStrings.MatlabDocument_DataTypeColumnDescriptor,
                    typeof(object), false)
                {
                    IsSortable = false,
                });

        /// <summary>
        /// Descriptor for column that displays the prototype of the entry point for this row
        /// </summary>
        public static readonly ColumnDescriptor PrototypeColumnDescriptor =
            new ColumnDescriptor(
                new DataColumn(
                    XName.Get("PrototypeColumnDescriptor", DataColumn.SctNamespace),
                    LocalizedStrings.MatlabDocument_PrototypeColumnDescriptor,
                    typeof(string), true)
                {
                    IsSortable = false,
                });
    }
}
