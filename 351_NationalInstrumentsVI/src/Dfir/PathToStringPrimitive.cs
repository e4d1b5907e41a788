using System.Collections.Generic;
using System.Threading.Tasks;
using NationalInstruments.CommonModel;
using NationalInstruments.Compiler.SemanticAnalysis;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir;
using NationalInstruments.Compiler;
using TerminalUsage = NationalInstruments.Dfir.TerminalUsage;

namespace NationalInstruments.VI.Dfir
{
    /// <summary>
    /// Plugin for VI Server Path To String primitive
    /// </summary>
    public sealed class PathToStringPrimitive : PluginPrimitiveNode
    {
        /// <summary>
        /// The terminal order in _terminalData fixes the Terminals indexes used by
        /// StringOutTerminal (0) and PathInTerminal (1); reordering the list breaks both accessors.
        /// </summary>
        private PathToStringPrimitive(Diagram diagram) : base(diagram, _terminalData)
        {
        }

        private PathToStringPrimitive(Diagram newParentDiagram, PathToStringPrimitive nodeToCopy, NodeCopyInfo copyInfo) : 
            base(newParentDiagram, nodeToCopy, copyInfo)
        {
        }

        /// <summary>
        /// Creating a new node
        /// </summary>
        /// <param name="diagram"> The diagram of the new node </param>
        public static PathToStringPrimitive Create(Diagram diagram)
        {
            return new PathToStringPrimitive(diagram);
        }

        /// <summary>
        /// Method string out terminal
        /// </summary>
        public Terminal StringOutTerminal => Terminals[0];

        /// <summary>
        /// Method path in terminal
        /// </summary>
        public Terminal PathInTerminal => Terminals[1];

        /// <summary>
        /// Factory method to the "Copy" facility.
        /// </summary>
        /// <param name="newParentNode"> The node's parent diagram
        /// <param name="copyInfo"> Information and tools for performing the copy
        protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            return new PathToStringPrimitive((Diagram)newParentNode, this, copyInfo);
        }

        /// <inheritdoc />
        public override async Task DoTypePropagationAsync(ITypePropagationAccessor typePropagationAccessor, CompileCancellationToken cancellationToken)
        {
            await base.DoTypePropagationAsync(typePropagationAccessor, cancellationToken);

            // Pulling the wired type first lets the strategy below see a path nested inside an
            // array or cluster rather than only the default scalar path.
            SemanticAnalysisTools.PullInputType(PathInTerminal);
            // The input is corrected toward Path; the returned type keeps any enclosing structure,
            // so a wired array of paths yields an array-shaped output.
            var output = UnaryTypePropagation.CorrectInputCalculateOutput(typePropagationAccessor, PathInTerminal, SolvaNia.Path, UnaryTypesStrategy.PathMaybeInComplexStructureStrategy);

            // Every path inside the structure becomes a string while other element types stay as
            // they are, so an array of paths becomes an array of strings.
            StringOutTerminal.DataType = TypeConversion.RecursiveConvert(output, t => SolvaNia.IsPath(t) ? SolvaNia.String : t);
        }

        /// <summary>
        /// Outputs come before inputs here, and the indexes used by the terminal accessors depend
        /// on this order.
        /// </summary>
        private static readonly IReadOnlyList<CommonPluginNodeTerminalInfo> _terminalData = new List
            <CommonPluginNodeTerminalInfo>()
        {
             new CommonPluginNodeTerminalInfo()
                {
                    Name = "string",
                    Direction = Direction.Output,
                    Usage = TerminalUsage.Readonly,
                    DataType = SolvaNia.String
                },
                new CommonPluginNodeTerminalInfo()
                {
                    Name = "path",
                    Direction = Direction.Input,
                    Usage = TerminalUsage.Optional,
                    DataType = SolvaNia.Path
                }
        };
    }
}
