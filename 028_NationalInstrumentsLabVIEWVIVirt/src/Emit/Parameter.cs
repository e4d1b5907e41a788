using System.Collections.Generic;
using NationalInstruments.SourceModel.DataTypes;

namespace NationalInstruments.LabVIEW.VI.VirtualMachine.Compiler.Emit
{
    /// <summary>
    /// A connector pane parameter of a VI, or an argument of a call to it.
    /// </summary>
    public class Parameter
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="Parameter"/> class.
        /// </summary>
        /// <param name="dataBuilder">The data passed, or null for an unwired argument.</param>
        /// <param name="type">The data type.</param>
        /// <param name="connectorIndex">The connector pane index.</param>
        /// <param name="isInput">Whether data flows into the VI.</param>
        /// <param name="isOutput">Whether data flows out of the VI.</param>
        public Parameter(DataBuilder dataBuilder, IDataType type, int connectorIndex, bool isInput, bool isOutput)
        {
            DataBuilder = dataBuilder;
            DBType = type;
            ConnectorIndex = connectorIndex;
            IsInput = isInput;
            IsOutput = isOutput;
        }

        /// <summary>Gets the data passed.</summary>
        public DataBuilder DataBuilder { get; private set; }

        /// <summary>Gets the data type.</summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1709:IdentifiersShouldBeCasedCorrectly", MessageId = "DB", Justification = "TODO")]
        public IDataType DBType { get; private set; }

        /// <summary>Gets the connector pane index.</summary>
        public int ConnectorIndex { get; private set; }

        /// <summary>Gets a value indicating whether data flows into the VI.</summary>
        public bool IsInput { get; private set; }

        /// <summary>Gets a value indicating whether data flows out of the VI.</summary>
        public bool IsOutput { get; private set; }

        /// <summary>
        /// Orders parameters by connector index, an input before an output at the same index;
        /// ordered by type, wider types (higher type codes) come first.
        /// </summary>
        /// <param name="orderByType">Whether the type decides first.</param>
        /// <returns>The comparer.</returns>
        public static IComparer<Parameter> ParameterComparer(bool orderByType)
        {
            return Comparer<Parameter>.Create((a, b) =>
            {
                int result = orderByType ? b.DBType.TypeCode.CompareTo(a.DBType.TypeCode) : 0;
                if (result == 0)
                {
                    result = a.ConnectorIndex.CompareTo(b.ConnectorIndex);
                }

                return result != 0 ? result : b.IsInput.CompareTo(a.IsInput);
            });
        }
    }
}
