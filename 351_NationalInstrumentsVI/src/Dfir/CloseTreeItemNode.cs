using NationalInstruments.CommonModel;
using NationalInstruments.Compiler;
using NationalInstruments.Compiler.SemanticAnalysis;
using NationalInstruments.Controls.Runtime;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir;
using NationalInstruments.MocCommon.Dfir;
using NationalInstruments.PanelCommon.DataTypes;
using System.Collections.Generic;
using System.Threading.Tasks;

namespace NationalInstruments.VI.Dfir
{
    #region CloseTreeItemNode

    /// <summary>
    /// Node that closes a tree control item given by a string location, on top of the shared
    /// control method terminals.
    /// </summary>
    public sealed class CloseTreeItemNode : ControlMethodNodeBase
    {
        /// <summary>
        /// The name of the location terminal.
        /// </summary>
        public const string LocationInTerminalName = "location";

        /// <summary>
        /// Resolved once per process with a fresh resolver and no describer, unlike ClearDataNode,
        /// which resolves again on every Create.
        /// </summary>
        private static readonly ValriTor _baseTreeControlReferenceType = typeof(TreeControlBaseProxy).ConvertDotNetTypeToValriTorDeprecated(null, new ControlProxyPropertyTypeResolver());

        #region Construction

        /// <summary>
        /// Constructs a <see cref="CloseTreeItemNode"/>.
        /// </summary>
        /// <param name="diagram">The diagram that is the parent of the node.</param>
        /// <returns>The constructed node.</returns>
        public static CloseTreeItemNode Create(Diagram diagram)
        {
            return new CloseTreeItemNode(diagram, CreateTerminalInfo());
        }

        /// <summary>
        /// Creates the <see cref="CommonPluginNodeTerminalInfo" /> that defines the <see cref="CloseTreeItemNode" />.
        /// </summary>
        /// <returns>
        /// The terminal information.
        /// </returns>
        public static IReadOnlyList<CommonPluginNodeTerminalInfo> CreateTerminalInfo()
        {
            // The base list is built first and the location is appended after it, so
            // LocationInTerminal sits at index 4 and assumes the base supplies exactly four
            // terminals.
            var result = ControlMethodNodeBase.CreateTerminalInfoCore(_baseTreeControlReferenceType);
            result.Add(new CommonPluginNodeTerminalInfo { DataType = SolvaNia.String, Direction = Direction.Input, Name = LocationInTerminalName });
            return result;
        }

        /// <summary>
        /// Constructs a <see cref="CloseTreeItemNode"/> from its constituent parts.
        /// </summary>
        /// <param name="parentNode">The parent node.</param>
        /// <param name="terminalInfo">The terminal info.</param>
        private CloseTreeItemNode(Node parentNode, IReadOnlyList<CommonPluginNodeTerminalInfo> terminalInfo)
            : base(parentNode, terminalInfo)
        {
        }
        #endregion

        #region Copy Construction
        /// <summary>
        /// Constructs a <see cref="CloseTreeItemNode"/> as a copy of another and adds it to the <see cref="Diagram"/>.
        /// </summary>
        /// <param name="parentNode">The parent node of the copy.</param>
        /// <param name="nodeToCopy">The node to use as the source for the copy.</param>
        /// <param name="nodeCopyInfo">Information about how to copy <paramref name="nodeToCopy" /></param>
        private CloseTreeItemNode(Node parentNode, CloseTreeItemNode nodeToCopy, NodeCopyInfo nodeCopyInfo)
            : base(parentNode, nodeToCopy, nodeCopyInfo)
        {
        }

        #endregion

        #region Terminals
        /// <summary>
        /// Gets the location in terminal.
        /// </summary>
        public Terminal LocationInTerminal => Terminals[4];
        #endregion

        /// <inheritdoc/>
        public override RuntimeBehaviorFlags RuntimeBehavior => RuntimeBehaviorFlags.NodeProvidesBehaviorForClassicErrorHandling;

        /// <inheritdoc/>
        public override async Task DoTypePropagationAsync(ITypePropagationAccessor typePropagationAccessor, CompileCancellationToken cancellationToken)
        {
            await base.DoTypePropagationAsync(typePropagationAccessor, cancellationToken);
            // The reference terminals are restricted to TreeControlBaseProxy, so references to
            // other controls are not valid here.
            DoTypePropagationForReferenceTerminals(typeof(TreeControlBaseProxy));
        }

        /// <inheritdoc/>
        protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            return new CloseTreeItemNode(newParentNode, this, copyInfo);
        }
    }

    #endregion
}
