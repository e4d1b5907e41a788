using System.Threading.Tasks;
using NationalInstruments.Compiler;
using NationalInstruments.Dfir.Plugin;
using NationalInstruments.Core;
using NationalInstruments.Compiler.SemanticAnalysis;

namespace NationalInstruments.Dfir.Transforms
{
    /// <summary>
    /// Simple no-operation node to aid in decomposition
    /// </summary>
    public sealed class NoOpNode : Node, IDecomposeImplementation, ITypePropagationImplementation
    {
        /// <summary>
        /// Create the no operation node as a child of the provided diagram.
        /// </summary>
        /// <param name="diagram">The diagram.</param>
        public static NoOpNode Create(Diagram diagram)
        {
            return new NoOpNode(diagram);
        }
        private NoOpNode(Diagram diagram) : base(diagram)
        {
            // Create the output & input.  Order is important here as the terminal accessors rely on it.
            CreateTerminal(Direction.Output, "Output");
            CreateTerminal(Direction.Input, "Input");
        }
        private NoOpNode(Node parentNode, NoOpNode nodeToCopy, NodeCopyInfo nodeCopyInfo)
            : base(parentNode, nodeToCopy, nodeCopyInfo)
        {
        }

        /// <inheritdoc />
        protected internal override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            return new NoOpNode(newParentNode, this, copyInfo);
        }

        /// <summary>
        /// Gets the output terminal associated with the default value, for connecting to another terminal.
        /// </summary>
        public Terminal OutputTerminal => Terminals[0];

        /// <summary>
        /// Gets the input terminal associated with the default value, for getting data from another source.
        /// </summary>
        public Terminal InputTerminal => Terminals[1];

        /// <inheritdoc />
        public Task DoTypePropagationAsync(ITypePropagationAccessor typePropagationAccessor, CompileCancellationToken cancellationToken)
        {
            SemanticAnalysisTools.PullInputType(InputTerminal);

            // The output always mirrors the input's type, so the node adds no conversion.
            OutputTerminal.DataType = InputTerminal.DataType;

            if (OutputTerminal.IsConnected)
            {
                // Tieing off a required terminal.
                SemanticAnalysisTools.TestRequiredTerminalConnected(InputTerminal);            
            }

            return AsyncHelpers.CompletedTask;
        }


        #region IDecomposeImplementation members
        /// <inheritdoc />
        public bool SynchronizeAtNodeBoundaries => false;

        /// <inheritdoc />
        public DecomposeStrategy DecomposeWhen(ISemanticAnalysisTargetInfo targetInfo)
        {
            return DecomposeStrategy.AfterSemanticAnalysis;
        }

        /// <inheritdoc />
        public Task DecomposeAsync(Diagram diagram, DecompositionTerminalAssociator terminalAssociator, ISemanticAnalysisTargetInfo targetInfo, CompileCancellationToken cancellationToken)
        {
            // When only one side is connected, nothing is rewired and the node stays as is.
            if (InputTerminal.IsConnected && OutputTerminal.IsConnected)
            {
                //Passing the wire through this non-func just complicates more things later, so pass the data through immediately.
                Terminal outputAttachment = OutputTerminal.ConnectedTerminal;
                Terminal inputAttachment = InputTerminal.ConnectedTerminal;
                // Both ends are freed before wiring so the source and sink can be joined directly.
                InputTerminal.Disconnect();
                OutputTerminal.Disconnect();

                WiringHelpers.WireTogether(inputAttachment, outputAttachment, SourceModelIdSource.SourceParentNode);
            }
            return AsyncHelpers.CompletedTask;
        }
        #endregion
    }
}
