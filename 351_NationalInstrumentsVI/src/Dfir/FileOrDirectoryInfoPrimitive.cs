using System.Collections.Generic;
using NationalInstruments.CommonModel;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir;
using TerminalUsage = NationalInstruments.Dfir.TerminalUsage;

namespace NationalInstruments.VI.Dfir
{
    /// <summary>
    /// FileOrDirectoryInfoPrimitive is a node that provides a wrapper for the NCGFileDirectoryInfo from LabVIEW.
    /// </summary>
    public sealed class FileOrDirectoryInfoPrimitive : PluginPrimitiveNode
    {
        /// <summary>
        /// Creates an instance with the specified parent.
        /// </summary>
        /// <param name="diagram">The diagram that will contain this node.</param>
        private FileOrDirectoryInfoPrimitive(Diagram diagram)
            : base(diagram, _terminalData)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="FileOrDirectoryInfoPrimitive"/> class.
        /// When this constructor is used, the caller must call
        /// <c>ConnectCopyTerminalsToOriginalTerminals(nodeToCopy.Terminals)</c>.
        /// </summary>
        /// <param name="newParentDiagram">The diagram that will contain this node once it is copied.</param>
        /// <param name="nodeToCopy">The node being copied.</param>
        /// <param name="copyInfo">Contains information about the node being copied.</param>
        private FileOrDirectoryInfoPrimitive(Diagram newParentDiagram, FileOrDirectoryInfoPrimitive nodeToCopy, NodeCopyInfo copyInfo)
            : base(newParentDiagram, nodeToCopy, copyInfo)
        {
        }

        /// <summary>
        /// Provides a factory method for instantiation of this node.
        /// </summary>
        /// <param name="diagram">The diagram that will contain this node.</param>
        /// <returns>An instance the <see cref="FileOrDirectoryInfoPrimitive"/> node.</returns>
        public static FileOrDirectoryInfoPrimitive Create(Diagram diagram)
        {
            // The diagram is passed on to the base constructor along with the shared terminal
            // data.
            return new FileOrDirectoryInfoPrimitive(diagram);
        }

        #region Terminals

        /// <summary>
        /// Gets the ErrorOut Terminal ('error out' output)
        /// </summary>
        public Terminal ErrorOutTerminal => this.Terminals[0];

        /// <summary>
        /// Gets the LastModified terminal ('last mod' output)
        /// </summary>
        public Terminal LastModifiedTerminal => this.Terminals[1];

        /// <summary>
        /// Gets the Size terminal ('size' output)
        /// </summary>
        public Terminal SizeTerminal => this.Terminals[2];

        /// <summary>
        /// Gets the Path Out terminal ('path out' output)
        /// </summary>
        public Terminal PathOutTerminal => this.Terminals[3];

        /// <summary>
        /// Gets the ResolvedPath terminal ('resolved path' output)
        /// </summary>
        public Terminal ResolvedPathOutTerminal => this.Terminals[4];

        /// <summary>
        /// Gets the IsDirectory terminal ('directory' output)
        /// </summary>
        public Terminal IsDirectoryTerminal => this.Terminals[5];

        /// <summary>
        /// Gets the IsShortcut terminal ('shortcut' output)
        /// </summary>
        public Terminal IsShortcutTerminal => this.Terminals[6];

        /// <summary>
        /// Gets the ErrorIn terminal ('error in' input)
        /// </summary>
        public Terminal ErrorInTerminal => this.Terminals[7];

        /// <summary>
        /// Gets the PathIn terminal ('path' input)
        /// </summary>
        public Terminal PathInTerminal => this.Terminals[8];
        #endregion // Terminals


        /// <inheritdoc/>
        public override RuntimeBehaviorFlags RuntimeBehavior => RuntimeBehaviorFlags.RemovedAtDevelopment
                                                                | RuntimeBehaviorFlags.NonPrimitiveOnTarget;

        /// <inheritdoc/>
        protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            // The cast assumes the new parent is a Diagram; any other parent node type throws an
            // InvalidCastException.
            return new FileOrDirectoryInfoPrimitive((Diagram)newParentNode, this, copyInfo);
        }

        #region Private Constants and Read Only Members

        /// <summary>
        /// Contains all of the terminal information for each terminal on this node.
        /// </summary>
        private static readonly IReadOnlyList<CommonPluginNodeTerminalInfo> _terminalData = new []
        {
            new CommonPluginNodeTerminalInfo
            {
                // The terminal order here must match the fixed indices 0 to 8 used by the Terminal
                // properties above; outputs come first, then the error and path inputs.
                Name = "error out",
                Direction = Direction.Output,
                Usage = TerminalUsage.RequiredRecommended,
                DataType = SolvaNia.Error
            },
            new CommonPluginNodeTerminalInfo
            {
                Name = "last mod",
                Direction = Direction.Output,
                Usage = TerminalUsage.RequiredRecommended,
                DataType = SolvaNia.Timestamp
            },
            new CommonPluginNodeTerminalInfo
            {
                Name = "size",
                Direction = Direction.Output,
                Usage = TerminalUsage.RequiredRecommended,
                DataType = SolvaNia.Int64
            },
            new CommonPluginNodeTerminalInfo
            {
                Name = "path out",
                Direction = Direction.Output,
                Usage = TerminalUsage.RequiredRecommended,
                DataType = SolvaNia.Path
            },
            new CommonPluginNodeTerminalInfo
            {
                Name = "resolved path",
                Direction = Direction.Output,
                Usage = TerminalUsage.RequiredRecommended,
                DataType = SolvaNia.Path
            },
            new CommonPluginNodeTerminalInfo
            {
                Name = "directory",
                Direction = Direction.Output,
                Usage = TerminalUsage.RequiredRecommended,
                DataType = SolvaNia.Boolean
            },
            new CommonPluginNodeTerminalInfo
            {
                Name = "shortcut",
                Direction = Direction.Output,
                Usage = TerminalUsage.RequiredRecommended,
                DataType = SolvaNia.Boolean
            },
            new CommonPluginNodeTerminalInfo
            {
                Name = "error in",
                Direction = Direction.Input,
                Usage = TerminalUsage.RequiredRecommended,
                DataType = SolvaNia.Error
            },
            new CommonPluginNodeTerminalInfo
            {
                Name = "path",
                Direction = Direction.Input,
                Usage = TerminalUsage.Optional,
                DataType = SolvaNia.Path
            }
        };

        #endregion
    }
}
