using System;
using System.Linq;
using NationalInstruments.SourceModel.DataTypes;

namespace NationalInstruments.LabVIEW.DFIR
{
    /// <summary>
    /// A Constant node produces a constant value from its output.
    /// </summary>
    public sealed class Constant : Node
    {
        private Constant(Diagram parentDiagram, object value, IDataType dataType) : base(parentDiagram) 
        {
            // Create checks the diagram too; this repeat also covers the case where the data type
            // is null.
            Verifier.VerifyArgumentIsNotNull(parentDiagram, "parentDiagram");
            // A null data type is rejected even when the value is null, so every constant has a
            // typed output terminal.
            Verifier.VerifyArgumentIsNotNull(dataType, "datatype");
            
            DataType = dataType;
            // The output terminal takes the declared type, which can differ from the runtime type
            // of the value.
            OutputTerminal = CreateTerminal(Direction.Output, DataType);
            // The value is stored as given, without a copy, so later changes to a mutable value
            // made by the caller show through.
            Value = value;
        }

        private Constant(Diagram newParentDiagram, Constant nodeToCopy, NodeCopyInfo copyInfo) : 
            base(newParentDiagram, nodeToCopy, copyInfo)
        {
            DataType = nodeToCopy.DataType;
            OutputTerminal = Terminals[nodeToCopy.OutputTerminal.Index];
            // The value is passed through CopyData so that the copy and the original do not share
            // one mutable value.
            Value = DataServices.CopyData(nodeToCopy.Value);
        }

        /// <summary>
        /// Copies the node into a new parent node.
        /// </summary>
        /// <param name="newParentNode">The node where this node is to be copied into.</param>
        /// <param name="copyInfo">The copy info.</param>
        /// <returns>The new node.</returns>
        protected internal override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo) { return new Constant((Diagram)newParentNode, this, copyInfo); }

        /// <summary>
        /// Whether or not nodes of this type causes side effects at runtime.
        /// </summary>
        public override bool CausesRuntimeSideEffects { get { return false; } }

        /// <summary>
        /// Whether or not nodes of this type causes invariant side effects.
        /// </summary>
        public override bool CausesVIInvariantSideEffects { get { return false; } }

        /// <summary>
        /// Gets the data type of the value of this node.
        /// </summary>
        public IDataType DataType { get; private set; }

        /// <summary>
        /// Whether or not nodes of this type yields.
        /// </summary>
        public override bool IsYielding { get { return false; } }

        /// <summary>
        /// A convenience property to get the output terminal from the constant.  Constants only have one output
        /// terminal.
        /// </summary>
        public Terminal OutputTerminal { get; private set; }

        /// <summary>
        /// Whether or not nodes of this type reads state from a runtime environment.
        /// </summary>
        public override bool ReliesOnRuntimeState { get { return false; } }

        /// <summary>
        /// Whether or not nodes of this type reads state from an invariant environment.
        /// </summary>
        public override bool ReliesOnVIInvariantState { get { return false; } }

        /// <summary>
        /// Gets the constant value.
        /// </summary>
        public object Value { get; private set; }

        /// <summary>
        /// Creates a new constant node.
        /// </summary>
        /// <param name="parentDiagram">The diagram to create the constant node on.</param>
        /// <param name="value">The value of the constant.</param>
        /// <returns>The created constant node.</returns>
        public static Constant Create(Diagram parentDiagram, object value)
        {
            Verifier.VerifyArgumentIsNotNull(parentDiagram, "parentDiagram");
            // The one-argument overload gets its type from the value itself, so it needs a
            // non-null value.
            return new Constant(parentDiagram, value, value.GetDataType());
        }

        /// <summary>
        /// Creates a new constant node.
        /// </summary>
        /// <param name="parentDiagram">The diagram to create the constant node on.</param>
        /// <param name="value">The value of the constant.</param>
        /// <param name="dataType">The data type of the constant.</param>
        /// <returns>The created constant node.</returns>
        public static Constant Create(Diagram parentDiagram, object value, IDataType dataType)
        {
            Verifier.VerifyArgumentIsNotNull(parentDiagram, "parentDiagram");
            return new Constant(parentDiagram, value, dataType);
        }

        /// <summary>
        /// Accepts a visitor that implements the <see cref="INodeVisitor"/> interface.
        /// </summary>
        public override void AcceptVisitor(INodeVisitor visitor) { visitor.VisitConstant(this); }
    }
}
