using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using NationalInstruments.CommonModel;
using NationalInstruments.Compiler;
using NationalInstruments.Compiler.SemanticAnalysis;
using NationalInstruments.Dfir;
using NationalInstruments.Dfir.Plugin;
using NationalInstruments.DataTypes;
using TerminalUsage = NationalInstruments.Dfir.TerminalUsage;

namespace NationalInstruments.VI.Dfir
{
    /// <summary>
    /// Compiler primitive node that converts any input data into a variant
    /// </summary>
    public sealed class ToVariantPrimitive : PluginPrimitiveNode
    {
        /// <summary>
        /// Terminal order here fixes the indices used by the accessors below: output at 0, input at
        /// 1. Reordering entries silently remaps OutputTerminal and InputTerminal.
        /// </summary>
        static readonly IReadOnlyList<CommonPluginNodeTerminalInfo> _terminalData = new[]
        {
            new CommonPluginNodeTerminalInfo()
            {
                // Optional output, so the node compiles even when nothing is wired to the variant.
                Name = "variant",
                Direction = Direction.Output,
                Usage = TerminalUsage.Optional,
                DataType = SolvaNia.Variant
            },
            new CommonPluginNodeTerminalInfo()
            {
                Name = "anything",
                Direction = Direction.Input,
                Usage = TerminalUsage.Required,
                DataType = SolvaNia.Void
            }
        };

        private ToVariantPrimitive(Diagram diagram)
            : base(diagram, _terminalData)
        {
        }

        private ToVariantPrimitive(Diagram newParentDiagram, ToVariantPrimitive nodeToCopy, NodeCopyInfo copyInfo)
            : base(newParentDiagram, nodeToCopy, copyInfo)
        {
        }

        /// <summary>
        /// Creates a new ToVariantPrimitive
        /// </summary>
        public static ToVariantPrimitive Create(Diagram diagram)
        {
            return new ToVariantPrimitive(diagram);
        }

        /// <summary>
        /// Getter to access the variant terminal
        /// </summary>
        public Terminal OutputTerminal
        {
            get
            {
                // Index 0 matches the first entry of _terminalData.
                return Terminals[0];
            }
        }

        /// <summary>
        /// Getter to access the anything input Terminal
        /// </summary>
        public Terminal InputTerminal
        {
            get
            {
                // Index 1 matches the second entry of _terminalData, whose declared Void type is
                // only a placeholder until type propagation pulls the wired type.
                return Terminals[1];
            }
        }

        #region Node Copy

        /// <summary>
        /// Creates a new ToVariant node as a child of <paramref name="newParentNode"/> that is a copy of this ToVariant
        /// </summary>
        protected override NationalInstruments.Dfir.Node CopyNodeInto(NationalInstruments.Dfir.Node newParentNode, NodeCopyInfo copyInfo)
        {
            return new ToVariantPrimitive((Diagram)newParentNode, this, copyInfo);
        }
        #endregion

        #region Semantic Analysis

        /// <summary>
        /// Base propagation runs first, then the input takes whatever type is wired to it, so any
        /// value type is accepted without a fixed declaration.
        /// </summary>
        public override async Task DoTypePropagationAsync(ITypePropagationAccessor typePropagationAccessor, CompileCancellationToken cancellationToken)
        {
            await base.DoTypePropagationAsync(typePropagationAccessor, cancellationToken);
            // Without this pull the input stays Void and the connected wire would not match.
            SemanticAnalysisTools.PullInputType(InputTerminal);
        }
        #endregion Semantic Analysis
    }
}
