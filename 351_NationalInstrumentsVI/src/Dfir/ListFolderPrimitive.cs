using NationalInstruments;
using NationalInstruments.Common;
using NationalInstruments.Compiler;
using NationalInstruments.Compiler.SemanticAnalysis;
using NationalInstruments.CommonModel;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir;
using NationalInstruments.Dfir.Plugin;
using NationalInstruments.ExecutionFramework;
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using TerminalUsage = NationalInstruments.Dfir.TerminalUsage;

namespace NationalInstruments.VI.Dfir
{
    /// <summary>
    /// The List Folder primitive node
    /// </summary>
    public sealed class ListFolderPrimitive : PluginPrimitiveNode
    {
        #region Constructor

        /// <summary>
        /// Used only by Create; the terminal set always comes from _terminalData, so every new node
        /// has the same eight terminals.
        /// </summary>
        private ListFolderPrimitive(Diagram diagram)
            : base(diagram, _terminalData)
        {
        }

        /// <summary>
        /// Copy constructor used by CopyNodeInto. The base copies the terminals from nodeToCopy
        /// instead of rebuilding them from _terminalData.
        /// </summary>
        private ListFolderPrimitive(Diagram newParentDiagram, ListFolderPrimitive nodeToCopy, NodeCopyInfo copyInfo)
            : base(newParentDiagram, nodeToCopy, copyInfo)
        {
        }

        /// <summary>
        /// Create primitive node.
        /// </summary>
        /// <param name="diagram">The diagram to place the node on</param>
        public static ListFolderPrimitive Create(Diagram diagram)
        {
            return new ListFolderPrimitive(diagram);
        }

        #endregion

        #region Terminal Indices
        /// <summary>
        /// Each index is a position in _terminalData, outputs first and then inputs. Reordering
        /// either the constants or the array entries without the other makes the accessors return
        /// the wrong terminal.
        /// </summary>
        private const int ErrorOutTerminalIndex = 0;
        private const int FolderNamesTerminalIndex = 1;
        private const int FileNamesTerminalIndex = 2;
        private const int PathOutTerminalIndex = 3;
        private const int TypeTerminalIndex = 4;
        private const int PatternTerminalIndex = 5;
        private const int ErrorInTerminalIndex = 6;
        private const int PathInTerminalIndex = 7;
        #endregion

        #region Terminals Access
        /// <summary>
        /// Access the error out terminal by name
        /// </summary>
        public Terminal ErrorOutTerminal => Terminals[ErrorOutTerminalIndex];
        /// <summary>
        /// Access the folder name terminal by name
        /// </summary>
        public Terminal FolderNamesTerminal => Terminals[FolderNamesTerminalIndex];
        /// <summary>
        /// Access the file names terminal by name
        /// </summary>
        public Terminal FileNamesTerminal => Terminals[FileNamesTerminalIndex];
        /// <summary>
        /// Access the path out terminal by name
        /// </summary>
        public Terminal PathOutTerminal => Terminals[PathOutTerminalIndex];
        /// <summary>
        /// Access the type terminal by name
        /// </summary>
        public Terminal TypeTerminal => Terminals[TypeTerminalIndex];
        /// <summary>
        /// Access the pattern terminal by name
        /// </summary>
        public Terminal PatternTerminal => Terminals[PatternTerminalIndex];
        /// <summary>
        /// Access the error in terminal by name
        /// </summary>
        public Terminal ErrorInTerminal => Terminals[ErrorInTerminalIndex];
        /// <summary>
        /// Access the path terminal by name
        /// </summary>
        public Terminal PathInTerminal => Terminals[PathInTerminalIndex];
        #endregion

        #region Copy Node
        /// <summary>
        /// Copies the Node into the passed in parent node
        /// </summary>
        /// <param name="newParentNode">The parent node to copy into</param>
        /// <param name="copyInfo">Copy information</param>
        protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            // The cast assumes the new parent is always a Diagram; any other node type throws
            // InvalidCastException.
            return new ListFolderPrimitive((Diagram)newParentNode, this, copyInfo);
        }
        #endregion

        /// <summary>
        /// The order of entries here sets the terminal indices above. Only "path" is required;
        /// "datalog type" and "pattern" may be left unwired.
        /// </summary>
        private static readonly IReadOnlyList<CommonPluginNodeTerminalInfo> _terminalData = new CommonPluginNodeTerminalInfo[]
        {
            new CommonPluginNodeTerminalInfo()
            {
                Name = "error out",
                Direction = Direction.Output,
                Usage = TerminalUsage.Recommended,
                DataType = SolvaNia.Error,
            },
            new CommonPluginNodeTerminalInfo()
            {
                Name = "folder names",
                Direction = Direction.Output,
                Usage = TerminalUsage.Recommended,
                DataType = SolvaNia.StringArray1D,
            },
            new CommonPluginNodeTerminalInfo()
            {
                Name = "file names",
                Direction = Direction.Output,
                Usage = TerminalUsage.Recommended,
                DataType = SolvaNia.StringArray1D,
            },
            new CommonPluginNodeTerminalInfo()
            {
                Name = "path out",
                Direction = Direction.Output,
                Usage = TerminalUsage.Recommended,
                DataType = SolvaNia.Path,
            },
            new CommonPluginNodeTerminalInfo()
            {
                Name = "datalog type",
                Direction = Direction.Input,
                Usage = TerminalUsage.Optional,
                DataType = SolvaNia.Int32,
            },
            new CommonPluginNodeTerminalInfo()
            {
                Name = "pattern",
                Direction = Direction.Input,
                Usage = TerminalUsage.Optional,
                DataType = SolvaNia.String,
            },
            new CommonPluginNodeTerminalInfo()
            {
                Name = "error in",
                Direction = Direction.Input,
                Usage = TerminalUsage.Recommended,
                DataType = SolvaNia.Error,
            },
            new CommonPluginNodeTerminalInfo()
            {
                Name = "path",
                Direction = Direction.Input,
                Usage = TerminalUsage.Required,
                DataType = SolvaNia.Path,
            },
        };

        /// <summary>
        /// Runtime behavior flags for the node
        /// </summary>
        public override RuntimeBehaviorFlags RuntimeBehavior => RuntimeBehaviorFlags.DoesLineByLineSynchronousExecution | RuntimeBehaviorFlags.DoesLabView89ExceptionHandling;

        /// <summary>
        /// Propagates types through the node's terminals.
        /// </summary>
        /// <param name="typePropagationAccessor">The ITypePropagationAccessor for the compile</param>
        /// <param name="cancellationToken">The CompileCancellationToken for the compile</param>
        public override async Task DoTypePropagationAsync(ITypePropagationAccessor typePropagationAccessor, CompileCancellationToken cancellationToken)
        {
            // The base call runs first and gives every terminal its declared type from
            // _terminalData.
            await base.DoTypePropagationAsync(typePropagationAccessor, cancellationToken);
            // The datalog type input then pulls its type from whatever is wired to it, instead of
            // keeping the fixed Int32.
            SemanticAnalysisTools.PullInputType(TypeTerminal);
        }
    }
}
