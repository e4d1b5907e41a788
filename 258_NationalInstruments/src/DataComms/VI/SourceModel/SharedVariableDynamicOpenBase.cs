namespace NationalInstruments.DataComms.VI.SourceModel
{
    using System.Linq;
    using NationalInstruments.Compiler;
    using NationalInstruments.DataTypes;
    using NationalInstruments.Restricted.DataComms.DataTypes;
    using NationalInstruments.Restricted.DataComms.VI.Dfir;
    using NationalInstruments.SourceModel;

    /// <summary>
    /// Represents a source model object of <see cref="SharedVariableDynamicOpenNodeBase"/>.
    /// </summary>
    public abstract class SharedVariableDynamicOpenBase : SharedVariableDynamicBase, IDfirSourceModelReflector
    {
        /// <inheritdoc/>
        public void ReflectDfirToSourceModel(NationalInstruments.Dfir.Node dfirNode)
        {
            // Nodes of any other type leave the terminals unchanged.
            if (!(dfirNode is SharedVariableDynamicOpenNodeBase node))
            {
                return;
            }

            // Presence is decided by reference name, not by the terminal instance.
            bool contains = this.Components.Any(term => term.ReferenceName == SharedVariableDynamicNodeBase.DataTypeTerminalName);
            // The two conditions exclude each other, so one call makes at most one change. The
            // source model is brought in line with whether the Dfir node has a data type terminal.
            if (contains == true && node.HasDataTypeTerminal == false)
            {
                this.WritableComponents.Remove(this.DataTypeTerminal, TransactionHints.Semantic);
            }

            if (contains == false && node.HasDataTypeTerminal == true)
            {
                // The terminal goes back in as the fifth component. At least four components must
                // already be present.
                this.WritableComponents.Insert(4, this.DataTypeTerminal, TransactionHints.Semantic);
            }
        }

        /// <summary>
        /// Gets a in terminal used to pass a datatype to the VI Panel.
        /// </summary>
        public NodeTerminal DataTypeTerminal { get; } = new NodeTerminal(
            Direction.Input,
            PFTypes.Double,
            SharedVariableDynamicNodeBase.DataTypeTerminalName);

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
        /// Gets an in terminal used to pass access to the VI Panel.
        /// </summary>
        public NodeTerminal AccessTerminal { get; } = new NodeTerminal(
            Direction.Input,
            SharedVariableAccessClusterType.AccessOpenNodeType,
            SharedVariableDynamicNodeBase.AccessTerminalName);
    }
}
