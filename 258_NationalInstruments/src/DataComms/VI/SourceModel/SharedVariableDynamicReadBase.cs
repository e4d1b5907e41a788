namespace NationalInstruments.DataComms.VI.SourceModel
{
    using System.Linq;
    using NationalInstruments.Compiler;
    using NationalInstruments.DataTypes;
    using NationalInstruments.Restricted.DataComms.DataTypes;
    using NationalInstruments.Restricted.DataComms.VI.Dfir;
    using NationalInstruments.SourceModel;

    /// <summary>
    /// Represents a source model of <see cref="SharedVariableDynamicReadNodeBase"/>.
    /// </summary>
    public abstract class SharedVariableDynamicReadBase : SharedVariableDynamicBase, IDfirSourceModelReflector
    {
        /// <inheritdoc/>
        public void ReflectDfirToSourceModel(NationalInstruments.Dfir.Node dfirNode)
        {
            // When the node is not a SharedVariableDynamicReadNodeBase, it is null, every branch
            // below is skipped, and nothing changes.
            var node = dfirNode as SharedVariableDynamicReadNodeBase;
            // Both presence flags are read before any change. A data type edit therefore cannot
            // affect the timestamp checks.
            var containsDataType = this.Components.Any(term => term.ReferenceName == SharedVariableDynamicNodeBase.DataTypeTerminalName);
            var containsTimestamp = this.Components.Any(term => term.ReferenceName == SharedVariableDynamicNodeBase.TimestampTerminalName);
            if (node != null && containsDataType == true && node.HasDataTypeTerminal == false)
            {
                // The data type and timestamp terminals are synchronised independently. Either
                // one, both or neither may change in a single call.
                this.RemoveComponent(this.DataTypeTerminal);
            }

            if (node != null && containsDataType == false && node.HasDataTypeTerminal == true)
            {
                // The data type terminal is restored as the fifth component, which requires at
                // least four components before it.
                this.InsertComponent(4, this.DataTypeTerminal);
            }

            if (node != null && containsTimestamp == true && node.HasTimestampTerminal == false)
            {
                this.RemoveComponent(this.TimestampTerminal);
            }

            if (node != null && containsTimestamp == false && node.HasTimestampTerminal == true)
            {
                // Count is taken after any data type change, so the timestamp terminal is always
                // appended as the last component.
                this.InsertComponent(Components.Count(), this.TimestampTerminal);
            }
        }

        /// <summary>
        /// Gets an in terminal used to pass a reference to the VI Panel.
        /// </summary>
        public NodeTerminal ReferenceInTerminal { get; } = new NodeTerminal(
            Direction.Input,
            SharedVariableRefnumDataType.ReadWriteTimestampVariableReferenceDataType,
            SharedVariableDynamicNodeBase.ReferenceInTerminalName);

        /// <summary>
        /// Gets an out terminal used to pass a reference from the VI Panel.
        /// </summary>
        public NodeTerminal ReferenceOutTerminal { get; } = new NodeTerminal(
            Direction.Output,
            SharedVariableRefnumDataType.ReadWriteTimestampVariableReferenceDataType,
            SharedVariableDynamicNodeBase.ReferenceOutTerminalName);

        /// <summary>
        /// Gets an in terminal used to pass a datatype to the VI Panel.
        /// </summary>
        public NodeTerminal DataTypeTerminal { get; } = new NodeTerminal(
            Direction.Input,
            PFTypes.Double,
            SharedVariableDynamicNodeBase.DataTypeTerminalName);

        /// <summary>
        /// Gets an out terminal used to pass data from the VI Panel.
        /// </summary>
        public NodeTerminal DataOutTerminal { get; } = new NodeTerminal(
            Direction.Output,
            PFTypes.Double,
            SharedVariableDynamicNodeBase.DataOutTerminalName);

        /// <summary>
        /// Gets an out terminal used to pass a timestamp from the VI Panel.
        /// </summary>
        public NodeTerminal TimestampTerminal { get; } = new NodeTerminal(
            Direction.Output,
            PFTypes.Timestamp,
            SharedVariableDynamicNodeBase.TimestampTerminalName);
    }
}
