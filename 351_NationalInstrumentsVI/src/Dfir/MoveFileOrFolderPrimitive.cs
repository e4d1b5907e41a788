using System.Collections.Generic;
using NationalInstruments.CommonModel;
using NationalInstruments.Dfir;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir.Plugin;
using TerminalUsage = NationalInstruments.Dfir.TerminalUsage;

namespace NationalInstruments.VI.Dfir
{
    /// <summary>
    /// Node that can be used to move a file or folder.
    /// </summary>
    public sealed class MoveFileOrFolderPrimitive : PluginPrimitiveNode
    {
        /// <summary>
        /// Terminal order fixes the indexes used by the accessors below. Outputs come first: error
        /// out 0, cancelled 1, new path 2. Inputs follow: prompt 3, error in 4, overwrite 5, target
        /// path 6, source path 7. Inserting or moving an entry silently remaps every accessor after
        /// it.
        /// </summary>
        private static readonly IReadOnlyList<CommonPluginNodeTerminalInfo> _terminalData = new[]
            {
                new CommonPluginNodeTerminalInfo
                {
                    // Error out is index 0, so it pairs with ErrorOutTerminal. Its name must stay
                    // aligned with the error in terminal at index 4.
                    Name = "error out",
                    Direction = Direction.Output,
                    Usage = TerminalUsage.Required | TerminalUsage.Data,
                    DataType = SolvaNia.Error,
                },
                new CommonPluginNodeTerminalInfo
                {
                    Name = "cancelled",
                    Direction = Direction.Output,
                    Usage = TerminalUsage.Required | TerminalUsage.Data,
                    DataType = SolvaNia.Boolean,
                },
                new CommonPluginNodeTerminalInfo
                {
                    Name = "new path",
                    Direction = Direction.Output,
                    Usage = TerminalUsage.Required | TerminalUsage.Data,
                    DataType = SolvaNia.Path,
                },
                new CommonPluginNodeTerminalInfo
                {
                    Name = "prompt (Choose or enter target path for move)",
                    Direction = Direction.Input,
                    Usage = TerminalUsage.Required | TerminalUsage.Data,
                    DataType = SolvaNia.String,
                },
                new CommonPluginNodeTerminalInfo
                {
                    Name = "error in",
                    Direction = Direction.Input,
                    Usage = TerminalUsage.Required | TerminalUsage.Data,
                    DataType = SolvaNia.Error,
                },
                new CommonPluginNodeTerminalInfo
                {
                    Name = "overwrite (F)",
                    Direction = Direction.Input,
                    Usage = TerminalUsage.Defaulted | TerminalUsage.Data,
                    DataType = SolvaNia.Boolean,
                },
                new CommonPluginNodeTerminalInfo
                {
                    Name = "target path (use dialog)",
                    Direction = Direction.Input,
                    Usage = TerminalUsage.Required | TerminalUsage.Data,
                    DataType = SolvaNia.Path,
                },
                new CommonPluginNodeTerminalInfo
                {
                    Name = "source path",
                    Direction = Direction.Input,
                    Usage = TerminalUsage.RequiredInput,
                    DataType = SolvaNia.Path,
                },
            };

        /// <summary>
        /// Construction goes through Create so each node is built from the shared static terminal
        /// list.
        /// </summary>
        private MoveFileOrFolderPrimitive(Diagram diagram)
            : base(diagram, _terminalData)
        {
        }

        /// <summary>
        /// Used only by CopyNodeInto; it copies the existing node's terminals into the new parent
        /// diagram.
        /// </summary>
        private MoveFileOrFolderPrimitive(Diagram newParentDiagram, MoveFileOrFolderPrimitive nodeToCopy, NodeCopyInfo copyInfo)
            : base(newParentDiagram, nodeToCopy, copyInfo)
        {
        }

        /// <summary>
        /// Creates a new instance of the <see cref="MoveFileOrFolderPrimitive"/> class.
        /// </summary>
        /// <param name="diagram">The DFIR diagram where the new <see cref="MoveFileOrFolderPrimitive"/> node will be created.</param>
        /// <returns>A new node of type <see cref="MoveFileOrFolderPrimitive"/>.</returns>
        public static MoveFileOrFolderPrimitive Create(Diagram diagram)
        {
            // This factory is the only public way to build the node, because both constructors are
            // private.
            return new MoveFileOrFolderPrimitive(diagram);
        }

        /// <summary>
        /// Gets the Error Out terminal.
        /// </summary>
        public Terminal ErrorOutTerminal => Terminals[0];

        /// <summary>
        /// Gets the Cancelled terminal.
        /// </summary>
        public Terminal CanceledTerminal => Terminals[1];

        /// <summary>
        /// Gets the New Path terminal.
        /// </summary>
        public Terminal TargetPathOutTerminal => Terminals[2];

        /// <summary>
        /// Gets the Prompt (Select Target Path for move) terminal.
        /// </summary>
        public Terminal PromptTerminal => Terminals[3];

        /// <summary>
        /// Gets the Error In terminal.
        /// </summary>
        public Terminal ErrorInTerminal => Terminals[4];

        /// <summary>
        /// Gets the Overwrite terminal.
        /// </summary>
        public Terminal OverwriteTerminal => Terminals[5];

        /// <summary>
        /// Gets the Target Path terminal.
        /// </summary>
        public Terminal TargetPathInTerminal => Terminals[6];

        /// <summary>
        /// Gets the Source Path terminal.
        /// </summary>
        public Terminal SourcePathInTerminal => Terminals[7];

        /// <inheritdoc />
        public override RuntimeBehaviorFlags RuntimeBehavior => RuntimeBehaviorFlags.ShouldNotInline | RuntimeBehaviorFlags.RequiresOutOfProcessExecution | RuntimeBehaviorFlags.MustRunOnHost;

        /// <inheritdoc />
        protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo) => new MoveFileOrFolderPrimitive((Diagram)newParentNode, this, copyInfo);
    }
}
