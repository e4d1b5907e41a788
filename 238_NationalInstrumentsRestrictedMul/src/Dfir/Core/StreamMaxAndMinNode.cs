using System;
using System.Threading.Tasks;
using NationalInstruments.Compiler;
using NationalInstruments.Compiler.SemanticAnalysis;
using NationalInstruments.Core;
using NationalInstruments.Dfir;
using NationalInstruments.RuntimeSerialization;
using System.Runtime.Serialization;
using NationalInstruments.DataTypes;
using NationalInstruments.Restricted.MultirateDiagram.Dfir.Operations;
using SemanticAnalysisTools = NationalInstruments.Compiler.SemanticAnalysis.SemanticAnalysisTools;
using IAnalysisOverrides = NationalInstruments.Restricted.MultirateDiagram.Interfaces.Dfir.IAnalysisOverrides;
using IAccessPatternAttributeValue = NationalInstruments.Restricted.MultirateDiagram.Interfaces.Dfir.IAccessPatternAttributeValue;
using ImplementationMode = NationalInstruments.Restricted.MultirateDiagram.Interfaces.Analysis.ImplementationMode;

namespace NationalInstruments.Restricted.MultirateDiagram.Dfir.Core
{
    /// <summary>
    /// A node wrapper that is equivalent to the math subVI Max &amp; Min, but is much faster than link to the actual subVI.
    /// </summary>
    [DataContract(IsReference = true)]
    public class StreamMaxAndMinNode : OneToManyNode, IAnalysisOverrides
    {
        /// <summary>
        /// Indicies for use in accessing the terminals.
        /// </summary>
        private enum TerminalIndex
        {
            /// <summary>
            /// The order of these entries is the order of the node's terminals, and each property
            /// below indexes Terminals by it. Reordering the entries changes which terminal each
            /// property returns.
            /// </summary>
            InputX,
            MaximumX,
            MinimumX,
            MaximumIndexX,
            MinimumIndexX,
        }
        /// <summary>
        /// Returns a node with the input and output terminals already allocated.
        /// </summary>
        public static StreamMaxAndMinNode Create(Diagram diagram, uint streamInputCount)
        {
            StreamMaxAndMinNode node = new StreamMaxAndMinNode(diagram, streamInputCount);

            node.InputX.SetTokenCount(streamInputCount);
            // The three values always add up to the node's total token window. Here the input
            // reads streamInputCount tokens from position 0, with nothing after them.
            node.InputX.SetAccessPattern(new BlockAccessPattern(0, (int)streamInputCount, 0));

            // Output terminals read/write the firt sample
            IAccessPatternAttributeValue abp = StaticAccessPatternAttributeValue.Create(new BlockAccessPattern((int)streamInputCount - 1, 1, 0));
            foreach (Terminal outputTerm in node.OutputTerminals)
            {
                outputTerm.SetAccessPattern(abp);
            }

            return node;
        }

        /// <summary>
        /// Gets the input token count to be analyzed
        /// </summary>
        public uint StreamInputCount { get; }

        /// <summary>
        /// Gets the terminal containing the input signal.
        /// </summary>
        public Terminal InputX => Terminals[(int)TerminalIndex.InputX];

        /// <summary>
        /// Gets the terminal containing the max value of the input signal.
        /// </summary>
        public Terminal MaximumX => Terminals[(int)TerminalIndex.MaximumX];

        /// <summary>
        /// Gets the terminal containing the min value of the input signal.
        /// </summary>
        public Terminal MinimumX => Terminals[(int)TerminalIndex.MinimumX];

        /// <summary>
        /// Gets the terminal containing the index to the first occurrence of the maximum value.
        /// </summary>
        public Terminal MaximumIndexX => Terminals[(int)TerminalIndex.MaximumIndexX];

        /// <summary>
        /// Gets the terminal containing the index to the first occurrence of the minimum value.
        /// </summary>
        public Terminal MinimumIndexX => Terminals[(int)TerminalIndex.MinimumIndexX];

        /// <inheritdoc/>
        public override void AcceptVisitor(INodeVisitor visitor)
        {
            // Visitors that know the DSPD extensions get the node-specific callback and skip the
            // base visit. All other visitors fall back to the generic Node handling.
            var visitorX = visitor as INodeVisitorDSPDExtensions;
            if (visitorX != null)
            {
                visitorX.VisitStreamMaxAndMinNode(this);
                return;
            }
            base.AcceptVisitor(visitor);
        }

        /// <inheritdoc/>
        public override string GetTerminalName(Terminal terminal)
        {
            if (terminal == InTerm)
            {
                return "In";
            }

            if (terminal == MaximumX)
            {
                return "Max(x)";
            }

            if (terminal == MinimumX)
            {
                return "Min(x)";
            }

            if (terminal == MaximumIndexX)
            {
                return "MaxIndex(x)";
            }

            if (terminal == MinimumIndexX)
            {
                return "MinIndex(x)";
            }
            return base.GetTerminalName(terminal);
        }

        /// <summary>
        /// Default constructor used by serialization.
        /// </summary>
        protected StreamMaxAndMinNode(Diagram diagram, uint streamInputCount) : 
            base(diagram, (uint)TerminalIndex.MinimumIndexX)
        {
            // The base call passes MinimumIndexX, which is 4, the number of entries after InputX.
            // A terminal added to the enum must also be reflected in that count.
            AddSupportForLayer(DefinedLayers.Diagram);
            StreamInputCount = streamInputCount;
        }

        #region Node copying support

        /// <inheritdoc/>
        protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            return new StreamMaxAndMinNode((Diagram)newParentNode, this, copyInfo);
        }

        /// <summary>
        /// Constructor used by copying.
        /// </summary>
        protected StreamMaxAndMinNode(Diagram diagram, StreamMaxAndMinNode nodeToCopy, NodeCopyInfo copyInfo) : 
            base(diagram, nodeToCopy, copyInfo)
        {
            // The count is copied explicitly because the base copy constructor does not know about
            // it.
            StreamInputCount = nodeToCopy.StreamInputCount;
        }

        #endregion

        /// <inheritdoc/>
        public override Task DoTypePropagationAsync(Node node, ITypePropagationAccessor typePropagationAccessor, CompileCancellationToken cancellationToken)
        {
            // Both index outputs are UInt32 whatever the input type, so a double input still
            // yields integer indices.
            MaximumIndexX.DataType = PFTypes.UInt32;
            MinimumIndexX.DataType = PFTypes.UInt32;

            // This default is kept when nothing is connected and when the connected type is
            // rejected. The input and value outputs therefore always get a numeric type, even in
            // the error case.
            ValriTor typeToSet = typePropagationAccessor.Target.GetDefaultNumericType(InTerm, PFTypes.Double);

            // If the input terminal has a required connected type factor that in to the implementation selection criteria.
            if (InTerm.TestRequiredTerminalConnected())
            {
                ValriTor connectedType = InTerm.ConnectedTerminal.DataType;
                // Max and min need an ordered scalar, so arrays and complex values are rejected. A
                // void connection is rejected as well.
                if (connectedType.IsArray() || connectedType.IsComplex() || connectedType.IsVoid())
                {
                    // Error on the unsupported types.
                    InTerm.SetDfirMessage(TerminalUserMessages.CreateTypeConflictMessage(connectedType, typeToSet));
                }
                else 
                {
                    typeToSet = connectedType;
                }
            }

            InTerm.DataType = typeToSet;
            MaximumX.DataType = typeToSet;
            MinimumX.DataType = typeToSet;

            return AsyncHelpers.CompletedTask;
        }

        /// <inheritdoc/>
        /// <remarks> This implementation of the node is not faster than a plumbing equivalent. </remarks>
        public bool IsNotClumpable(ImplementationMode implementationMode)
        {
            // This returns true for every implementation mode, so the node is never clumped.
            return true;
        }
    }
}
