using NationalInstruments.CommonModel;
using NationalInstruments.Compiler;
using NationalInstruments.Compiler.SemanticAnalysis;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir;
using NationalInstruments.Dfir.Plugin;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using TerminalUsage = NationalInstruments.Dfir.TerminalUsage;

namespace NationalInstruments.VI.Dfir
{
    #region Description
    /// <summary>
    /// This class serves as the primitive definition for the GenerateOccurrence primitive. This primitive creates and manages the node's terminals and defines the type propagation behavior.
    /// </summary>
    #endregion
    public class GenerateOccurrencePrimitive : PluginPrimitiveNode
    {
        private GenerateOccurrencePrimitive(Diagram diagram) : base(diagram, _terminalData)
        {
        }

        private GenerateOccurrencePrimitive(Diagram newParentDiagram, GenerateOccurrencePrimitive nodeToCopy, NodeCopyInfo copyInfo) : base(newParentDiagram, nodeToCopy, copyInfo)
        {
        }

        /// <summary>
        /// Factory method to create an instance of the GenerateOccurrence primitive.
        /// </summary>
        public static GenerateOccurrencePrimitive Create(Diagram diagram)
        {
            return new GenerateOccurrencePrimitive(diagram);
        }

        /// <inheritdoc/>
        public override RuntimeBehaviorFlags RuntimeBehavior
        {
            get
            {
                // HasSideEffects marks the node as having side effects even though it has no
                // inputs, so it is not treated as a pure computation.
                return RuntimeBehaviorFlags.HasSideEffects;
            }
        }

        /// <summary>
        /// Creates a copy of the GenerateOccurrence primitive.
        /// </summary>
        protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            return new GenerateOccurrencePrimitive((Diagram)newParentNode, this, copyInfo);
        }

        /// <summary>
        /// Output occurrence terminal for the GenerateOccurrence primitive.
        /// </summary>
        public Terminal OutputTerminal
        {
            get { return this.Terminals[0]; }
        }

        /// <inheritdoc/>
        public override async Task DoTypePropagationAsync(ITypePropagationAccessor typePropagationAccessor, CompileCancellationToken cancellationToken)
        {
            await base.DoTypePropagationAsync(typePropagationAccessor, cancellationToken).ConfigureAwait(false);

            // This overrides the Int32 declared in the table, so after propagation the output is
            // always an occurrence.
            OutputTerminal.DataType = SolvaNia.Occurrence;
        }

        private static readonly IReadOnlyList<CommonPluginNodeTerminalInfo> _terminalData = new CommonPluginNodeTerminalInfo[]
        {
            new CommonPluginNodeTerminalInfo
            {
                // The Int32 here is only the type before propagation replaces it.
                Name = "occurrence",
                Direction = Direction.Output,
                Usage = TerminalUsage.Error,
                DataType = SolvaNia.Int32,
            },
        };
    }
}
