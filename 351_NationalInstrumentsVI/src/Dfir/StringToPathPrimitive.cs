/*
 * A primitive that converts string data to path data, with one string input and one path output.
 * Type propagation pulls the wired input type and corrects it against String using a strategy that
 * accepts strings inside complex structures. The output type is then the corrected input type with
 * each string type replaced by Path.
 */
using NationalInstruments.CommonModel;
using NationalInstruments.Compiler;
using NationalInstruments.Compiler.SemanticAnalysis;
using NationalInstruments.Dfir;
using System.Threading.Tasks;
using System.Collections.Generic;
using NationalInstruments.DataTypes;
using TerminalUsage = NationalInstruments.Dfir.TerminalUsage;

namespace NationalInstruments.VI.Dfir
{
    public sealed class StringToPathPrimitive : PluginPrimitiveNode
    {
        /// <summary>
        /// The constructors are private, so new nodes come from Create and copies come from
        /// CopyNodeInto.
        /// </summary>
        private StringToPathPrimitive(Diagram diagram)
            : base(diagram, _terminalData)
        {
        }

        private StringToPathPrimitive(
            Diagram newParentDiagram,
            StringToPathPrimitive nodeToCopy,
            NodeCopyInfo copyInfo)
            : base(newParentDiagram, nodeToCopy, copyInfo)
        {
        }

        public static StringToPathPrimitive Create(Diagram diagram)
        {
            return new StringToPathPrimitive(diagram);
        }

        /// <summary>
        /// Terminal indices follow _terminalData, where the output is declared first and the input
        /// second.
        /// </summary>
        public Terminal PathOutTerminal => Terminals[0];

        public Terminal StringInTerminal => Terminals[1];

        protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            return new StringToPathPrimitive((Diagram)newParentNode, this, copyInfo);
        }

        /// <summary>
        /// For example, a plain string input gives a Path output. Non-string parts of the input
        /// type are returned unchanged by the converter, so only the string parts become paths.
        /// </summary>
        public override async Task DoTypePropagationAsync(ITypePropagationAccessor typePropagationAccessor, CompileCancellationToken cancellationToken)
        {
            await base.DoTypePropagationAsync(typePropagationAccessor, cancellationToken);

            // The wired type is pulled onto the input terminal first, because the correction step
            // reads the input terminal's type.
            SemanticAnalysisTools.PullInputType(StringInTerminal);

            var correctInput = UnaryTypePropagation.CorrectInputCalculateOutput(typePropagationAccessor, StringInTerminal, SolvaNia.String, UnaryTypesStrategy.StringMaybeInComplexStructureStrategy);

            PathOutTerminal.DataType = TypeConversion.RecursiveConvert(
                correctInput,
                t => t.IsString() ? SolvaNia.Path : t);
        }

        /// <summary>
        /// These types are defaults; propagation overwrites the path output's type from the input
        /// on each pass.
        /// </summary>
        private static readonly IReadOnlyList<CommonPluginNodeTerminalInfo> _terminalData = new[]
        {
            new CommonPluginNodeTerminalInfo
            {
                Name = "path",
                Direction = Direction.Output,
                Usage = TerminalUsage.Display,
                DataType = SolvaNia.Path,
            },
            new CommonPluginNodeTerminalInfo
            {
                Name = "string",
                Direction = Direction.Input,
                Usage = TerminalUsage.Output,
                DataType = SolvaNia.String,
            },
        };
    }
}
