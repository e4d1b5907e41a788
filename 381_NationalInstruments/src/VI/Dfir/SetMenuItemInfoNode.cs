using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using NationalInstruments.CommonModel;
using NationalInstruments.Compiler.SemanticAnalysis;
using NationalInstruments.Dfir;
using NationalInstruments.DataTypes;
using NationalInstruments.PanelRuntime;
using NationalInstruments.Compiler;
using TerminalUsage = NationalInstruments.Dfir.TerminalUsage;

namespace NationalInstruments.VI.Dfir
{
    /// <summary>
    /// A node that sets information about a menu item created by SimpleDialog.
    /// </summary>
    public sealed class SetMenuItemInfoNode : MenuItemInfoNodeBase
    {
        /// <summary>
        /// Terminal identifier for the item tag terminal
        /// </summary>
        internal const string ItemTagTerminalIdentifier = "itemTag";

        /// <summary>
        /// Terminal identifier for the item name terminal.
        /// </summary>
        internal const string ItemNameTerminalIdentifier = "itemName";

        /// <summary>
        /// Terminal identifier for the is enabled terminal
        /// </summary>
        internal const string EnabledTerminalIdentifier = "enabled";

        /// <summary>
        /// Terminal identifier for the is checked terminal
        /// </summary>
        internal const string CheckedTerminalIdentifier = "checked";

        /// <summary>
        /// Terminal identifier for the set menu item info shortcut terminal.
        /// </summary>
        internal const string ShortcutTerminalIdentifier = "shortcut";

        /// <summary>
        /// Empty until type propagation runs, so Dependencies reports nothing for a node
        /// that has not been propagated.
        /// </summary>
        private IEnumerable<DfirDependency> _typeDefinitionDependencies = Enumerable.Empty<DfirDependency>();

        /// <summary>
        /// Static creator
        /// </summary>
        public static SetMenuItemInfoNode Create(Diagram diagram, ValriTor controlReferenceType)
        {
            return new SetMenuItemInfoNode(diagram, controlReferenceType);
        }

        /// <summary>
        /// Private constructor.
        /// </summary>
        private SetMenuItemInfoNode(Node parentNode, ValriTor controlReferenceType)
            : base(parentNode, CreateTerminalInfo(controlReferenceType))
        {
        }

        /// <summary>
        /// Private copy constructor.
        /// </summary>
        private SetMenuItemInfoNode(Node parentNode, SetMenuItemInfoNode nodeToCopy, NodeCopyInfo nodeCopyInfo)
            : base(parentNode, nodeToCopy, nodeCopyInfo)
        {
        }

        /// <summary>
        /// Perform type propagation.
        /// </summary>
        public override async Task DoTypePropagationAsync(ITypePropagationAccessor typePropagationAccessor, CompileCancellationToken cancellationToken)
        {
            // Dependencies are added before the base propagation, so the shortcut type is
            // registered by the time terminals are typed.
            _typeDefinitionDependencies = await AddSignatureDependenciesToRootAsync(this);
            await base.DoTypePropagationAsync(typePropagationAccessor, cancellationToken);
            DoTypePropagationForReferenceTerminals(typeof(ApplicationMenuProxy));
        }

        /// <summary>
        /// The signature dependencies that provide information about this RootSignatureDependencyNode.
        /// </summary>
        public override IEnumerable<DfirDependency> Dependencies
        {
            get { return _typeDefinitionDependencies; }
        }

        /// <summary>
        /// Gets the item tag terminal
        /// </summary>
        public Terminal ItemTagTerminal
        {
            // Indexes 0 to 3 come from CreateTerminalInfoCore; the order of the Add calls
            // below fixes these indexes and the target's decomposition depends on it.
            get { return this.Terminals[4]; }
        }

        /// <summary>
        /// Gets the item name terminal
        /// </summary>
        public Terminal ItemNameTerminal
        {
            get { return this.Terminals[5]; }
        }

        /// <summary>
        /// Gets the is enabled terminal
        /// </summary>
        public Terminal IsEnabledTerminal
        {
            get { return this.Terminals[6]; }
        }

        /// <summary>
        /// Gets the is checked terminal
        /// </summary>
        public Terminal IsCheckedTerminal
        {
            get { return this.Terminals[7]; }
        }

        /// <summary>
        /// Gets the shortcut terminal
        /// </summary>
        public Terminal ShortcutTerminal
        {
            get { return this.Terminals[8]; }
        }

        /// <summary>
        /// Called by <see cref="Node.PerformNodeCopyInto(Node,Dictionary{Node,Node})"/> to copy this node into a new one
        /// </summary>
        protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            return new SetMenuItemInfoNode(newParentNode, this, copyInfo);
        }

        /// <summary>
        /// Create the terminal info for the PluginNode.
        /// </summary>
        /// <param name="controlReferenceType">The type of the control reference that the node will work on</param>
        /// <returns>The terminal info list</returns>
        public static IReadOnlyList<CommonPluginNodeTerminalInfo> CreateTerminalInfo(ValriTor controlReferenceType)
        {
            var terminalInfoList = CreateTerminalInfoCore(controlReferenceType);

            terminalInfoList.Add(new CommonPluginNodeTerminalInfo
            {
                DataType = SolvaNia.String,
                Direction = Direction.Input,
                Name = ItemTagTerminalIdentifier,
                Usage = TerminalUsage.NotImplementedByDefault,
            });

            terminalInfoList.Add(new CommonPluginNodeTerminalInfo
            {
                DataType = SolvaNia.String,
                Direction = Direction.Input,
                Name = ItemNameTerminalIdentifier,
                Usage = TerminalUsage.NotImplementedByDefault,
            });

            terminalInfoList.Add(new CommonPluginNodeTerminalInfo
            {
                DataType = SolvaNia.Boolean,
                Direction = Direction.Input,
                Name = EnabledTerminalIdentifier,
                Usage = TerminalUsage.NotImplementedByDefault,
            });

            terminalInfoList.Add(new CommonPluginNodeTerminalInfo
            {
                DataType = SolvaNia.Boolean,
                Direction = Direction.Input,
                Name = CheckedTerminalIdentifier,
                Usage = TerminalUsage.NotImplementedByDefault,
            });

            terminalInfoList.Add(new CommonPluginNodeTerminalInfo
            {
                DataType = TerminalType,
                Direction = Direction.Input,
                Name = ShortcutTerminalIdentifier,
                Usage = TerminalUsage.NotImplementedByDefault,
            });

            return terminalInfoList;
        }
    }
}
