using System;
using System.Collections.Generic;
using NationalInstruments.CommonModel;
using NationalInstruments.Compiler;
using NationalInstruments.Compiler.SemanticAnalysis;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir;
using NationalInstruments.Dfir.Plugin;
using System.Threading.Tasks;
using TerminalUsage = NationalInstruments.Dfir.TerminalUsage;

namespace NationalInstruments.VI.Dfir
{
    /// <summary>
    /// Represents a Build Path Primitive node in a DFIR diagram.
    /// </summary>
    public sealed class BuildPathPrimitive : PluginPrimitiveNode
    {
        /// <summary>
        /// The terminal order fixes the indices used by the properties below: 0 is the path output,
        /// 1 is the name, 2 is the base path.
        /// </summary>
        private static readonly IReadOnlyList<CommonPluginNodeTerminalInfo> _terminalData = new[]{
            new CommonPluginNodeTerminalInfo()
            {
                Name = "appended path",
                Direction = Direction.Output,
                Usage = TerminalUsage.ValueOutputRequired,
                DataType = SolvaNia.Path
            },
            new CommonPluginNodeTerminalInfo()
            {
                Name = "name or relative path",
                Direction = Direction.Input,
                Usage = TerminalUsage.ValueInputRecommended,
                DataType = SolvaNia.String
            },
            new CommonPluginNodeTerminalInfo()
            {
                Name = "base path",
                Direction = Direction.Input,
                Usage = TerminalUsage.Required,
                DataType = SolvaNia.Path
            }
        };

        private BuildPathPrimitive(Diagram diagram)                                             
            : base(diagram, _terminalData)
        {
        }

        private BuildPathPrimitive(Diagram newParentDiagram, BuildPathPrimitive nodeToCopy, NodeCopyInfo copyInfo)
            : base(newParentDiagram, nodeToCopy, copyInfo)
        {
        }

        /// <inheritdoc/>
        protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            return new BuildPathPrimitive((Diagram)newParentNode, this, copyInfo);
        }

        /// <summary>
        /// Creates a new <see cref="BuildPathPrimitive"/> instance and adds it to the target diagram.
        /// </summary>
        /// <param name="diagram">The Diagram to add the new node to.</param>
        /// <returns>Instance of the newly created plugin node.</returns>
        public static BuildPathPrimitive Create(Diagram diagram)
        {
            return new BuildPathPrimitive(diagram);
        } 

        /// <summary>
        /// Gets the path out terminal.
        /// </summary>
        public Terminal PathOutTerminal => Terminals[0];

        /// <summary>
        /// Gets the relative name terminal.
        /// </summary>
        public Terminal NameTerminal => Terminals[1];

        /// <summary>
        /// Gets the base path in terminal.
        /// </summary>
        public Terminal PathInTerminal => Terminals[2];

        /// <inheritdoc/>
        public override async Task DoTypePropagationAsync(ITypePropagationAccessor typePropagationAccessor, CompileCancellationToken cancellationToken)
        {
            // The base class runs first, and the name terminal's type is then pulled and corrected
            // on top of its result.
            await base.DoTypePropagationAsync(typePropagationAccessor, cancellationToken);

            SemanticAnalysisTools.PullInputType(NameTerminal);
            // The name input may be a string or a path scalar. Other types are corrected toward
            // String before the output type is calculated.
            UnaryTypePropagation.CorrectInputCalculateOutput(typePropagationAccessor, NameTerminal, SolvaNia.String, UnaryTypesStrategy.StringPathScalarStrategy);
        }
    }
}
