using System;
using System.Linq;
using System.Threading.Tasks;
using NationalInstruments.Core;
using NationalInstruments.Compiler.SemanticAnalysis;

namespace NationalInstruments.Dfir
{
    /// <inheritdoc cref="INodeExtension" />
    public abstract class NodeExtension : NodeExtensionRequiredOverrides, INodeExtensionAnnotate, INodeLayer, ITypePropagationImplementation
    {
        /// <inheritdoc />
        protected NodeExtension(Diagram diagram) : base(diagram)
        {
        }

        /// <inheritdoc />
        protected NodeExtension(Diagram newParentDiagram, NodeExtension nodeToCopy, NodeCopyInfo copyInfo) :
            base(newParentDiagram, nodeToCopy, copyInfo)
        {
            // Layer flags are carried over to the copy; they are a value, so both nodes start with
            // the same set.
            Layers = nodeToCopy.Layers;
        }

        #region Annotation
        /// <inheritdoc />
        public virtual string GetNodeAnnotation() => string.Empty;

        /// <inheritdoc />
        public virtual string GetTerminalAnnotation(Terminal terminal) => string.Empty;

        /// <inheritdoc />
        public virtual string GetTerminalName(Terminal terminal) => string.Empty;
        #endregion

        #region Terminal allocation methods

        private void AllocateTerminals(UInt32 number, Direction direction)
        {
            // Terminals are appended, so calls made in sequence give contiguous index ranges.
            for (int index = 0; index < number; index++)
            {
                CreateTerminal(direction);
            }
        }

        /// <summary>Allocate all the terminals that are to to on a node.</summary>
        /// <param name="numberOfInputs">Total count of all inputs.</param>
        /// <param name="numberOfOutputs">Total count of all outputs.</param>
        protected void AllocateAllTerminals(UInt32 numberOfInputs, UInt32 numberOfOutputs)
        {
            // Inputs are allocated first, so subclasses can assume inputs precede outputs.
            AllocateTerminals(numberOfInputs, Direction.Input);
            AllocateTerminals(numberOfOutputs, Direction.Output);
        }

        #endregion

        #region Layer support

        /// <inheritdoc />
        public virtual bool SupportsLayer(DefinedLayers layer) => (Layers & layer) != 0;

        /// <inheritdoc />
        public DefinedLayers Layers { get; private set; }

        /// <summary>Helper method to setup the layer instance. The consumer is required to use this.
        /// </summary>
        /// <param name="layer">The layer the node supports.</param>
        protected void AddSupportForLayer(DefinedLayers layer)
        {
            // Flags accumulate and are never cleared here; a node supports a layer if any of its
            // bits is set.
            Layers |= layer;
        }
        #endregion

        #region Additional virtual implementations

        /// <inheritdoc />
        public virtual Task DoTypePropagationAsync(Node node, ITypePropagationAccessor typePropagationAccessor, NationalInstruments.Compiler.CompileCancellationToken cancellationToken)
        {
            // All inputs are considered to have required dataflow, so attempt to pull types from all inputs
            foreach (Terminal input in InputTerminals)
            {
                input.TestRequiredTerminalConnected();
            }
            PullInputTypes(typePropagationAccessor);
            return AsyncHelpers.CompletedTask;
        }

        /// <summary>Pulls the types across the input <see cref="Terminal"/>s.</summary>
        /// <summary>Runs this node's type propagation, <see cref="DoTypePropagationAsync(Node, ITypePropagationAccessor, NationalInstruments.Compiler.CompileCancellationToken)"/> on itself.</summary>
        Task ITypePropagationImplementation.DoTypePropagationAsync(ITypePropagationAccessor typePropagationAccessor, NationalInstruments.Compiler.CompileCancellationToken cancellationToken)
        {
            return DoTypePropagationAsync(this, typePropagationAccessor, cancellationToken);
        }

        protected void PullInputTypes(ITypePropagationAccessor typePropagationAccessor)
        {
            // Avoid modifying collection while iterating over the collection
            var inputTerminals = this.InputTerminals;
            // ToList takes a snapshot, because pulling a type can change the terminal collection.
            // Terminals that already have errors are skipped.
            foreach (var inputTerminal in inputTerminals.Where(t => !t.HasAnyErrors()).ToList())
            {
                inputTerminal.PullInputType();
            }
        }
        #endregion
    }
}
