using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using NationalInstruments.CommonModel;
using NationalInstruments.Compiler.SemanticAnalysis;
using NationalInstruments.Dfir;
using NationalInstruments.DataTypes;
using NationalInstruments.MocCommon.Dfir;
using NationalInstruments.PanelRuntime;
using NationalInstruments.Compiler;
using TerminalUsage = NationalInstruments.Dfir.TerminalUsage;

namespace NationalInstruments.VI.Dfir
{
    /// <summary>
    /// Represents the get menu tree data custom node
    /// </summary>
    public sealed class GetMenuItemInfoNode : MenuItemInfoNodeBase
    {
        #region Constants

        /// <summary>
        /// These names become the terminal names in CreateTerminalInfo.
        /// </summary>
        internal const string ItemTagTerminalIdentifier = "itemTag";
        internal const string SubmenuTagsTerminalIdentifier = "subMenuTags";
        internal const string ItemNameTerminalIdentifier = "itemName";
        internal const string EnabledTerminalIdentifier = "enabled";
        internal const string CheckedTerminalIdentifier = "checked";
        internal const string ShortCutTerminalIdentifier = "shortcut";

        #endregion

        /// <summary>
        /// Creator for the node
        /// </summary>
        public static GetMenuItemInfoNode Create(Diagram diagram, ValriTor controlReferenceType)
        {
            // controlReferenceType may be null. It is passed to CreateTerminalInfo and on to
            // ControlMethodNodeBase.CreateTerminalInfoCore.
            return new GetMenuItemInfoNode(diagram, controlReferenceType);
        }

        /// <summary>
        /// Gets the TagName of the menu item terminal
        /// </summary>
        public Terminal ItemTagTerminal => Terminals[4];

        /// <summary>
        /// Gets the Submenu tags of the menu item terminal
        /// </summary>
        public Terminal SubItemTagsTerminal => Terminals[5];

        /// <summary>
        /// Gets the Name of the menu item terminal
        /// </summary>
        public Terminal ItemNameTerminal => Terminals[6];

        /// <summary>
        /// Gets the isenabled of the menu item terminal
        /// </summary>
        public Terminal IsEnabledTerminal => Terminals[7];

        /// <summary>
        /// Gets the ischecked of the menu item terminal
        /// </summary>
        public Terminal IsCheckedTerminal => Terminals[8];

        /// <summary>
        /// Gets the shortcut of the menu item terminal
        /// </summary>
        public Terminal ShortcutTerminal => Terminals[9];

        #region Constructors

        private GetMenuItemInfoNode(Node parentNode, GetMenuItemInfoNode nodeToCopy, NodeCopyInfo copyInfo)
            : base(parentNode, nodeToCopy, copyInfo)
        {
        }

        /// <summary>
        /// Terminals come from CreateTerminalInfo, so the index-based properties above depend on
        /// its add order.
        /// </summary>
        private GetMenuItemInfoNode(Node parentNode, ValriTor controlReferenceType)
            : base(parentNode, CreateTerminalInfo(controlReferenceType))
        {
        }

        /// <inheritdoc />
        protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            return new GetMenuItemInfoNode(newParentNode, this, copyInfo);
        }

        #endregion

        #region Overrides
        /// <inheritdoc />
        public override RuntimeBehaviorFlags RuntimeBehavior => RuntimeBehaviorFlags.HasSynchronousCost;

        /// <inheritdoc />
        public override async Task DoTypePropagationAsync(ITypePropagationAccessor typePropagationAccessor, CompileCancellationToken cancellationToken)
        {
            // The dependencies are collected before the base propagation runs and then replace the
            // previous set. The Dependencies property reports this latest result.
            this._typeDefinitionDependencies = await AddSignatureDependenciesToRootAsync(this);

            await base.DoTypePropagationAsync(typePropagationAccessor, cancellationToken);

            // Reference terminals are typed for ApplicationMenuProxy after the base pass, so that
            // setting is the one that remains.
            DoTypePropagationForReferenceTerminals(typeof(ApplicationMenuProxy));
        }

        /// <summary>
        /// The set starts empty so that Dependencies is never null before the first type
        /// propagation.
        /// </summary>
        private IEnumerable<DfirDependency> _typeDefinitionDependencies = Enumerable.Empty<DfirDependency>();

        /// <inheritdoc />
        public override IEnumerable<DfirDependency> Dependencies => _typeDefinitionDependencies;

        /// <summary>
        /// Creates the terminal info for the MenuItemInfoNodeBase
        /// </summary>
        /// <param name="controlReferenceType">The ValriTor of the provided reference terminal.  Can be null.</param>
        /// <returns>The created Common plugin node info list.</returns>
        public static IReadOnlyList<CommonPluginNodeTerminalInfo> CreateTerminalInfo(ValriTor controlReferenceType)
        {
            // The control-method terminals come first. Everything added below must keep its order,
            // because the properties read Terminals[4] to Terminals[9] by position.
            var commonCode = ControlMethodNodeBase.CreateTerminalInfoCore(controlReferenceType);

            // The item tag is the only input added here, and it maps to Terminals[4].
            commonCode.Add(new CommonPluginNodeTerminalInfo
            {
                DataType = SolvaNia.String,
                Direction = Direction.Input,
                Name = ItemTagTerminalIdentifier,
                Usage = TerminalUsage.NotImplementedByDefault
            });

            // Outputs follow in property order: submenu tags, name, enabled, checked, shortcut, at
            // indexes 5 to 9.
            commonCode.Add(new CommonPluginNodeTerminalInfo
            {
                DataType = SolvaNia.StringArray1D,
                Direction = Direction.Output,
                Name = SubmenuTagsTerminalIdentifier,
                Usage = TerminalUsage.NotImplementedByDefault
            });

            commonCode.Add(new CommonPluginNodeTerminalInfo
            {
                DataType = SolvaNia.String,
                Direction = Direction.Output,
                Name = ItemNameTerminalIdentifier,
                Usage = TerminalUsage.NotImplementedByDefault
            });

            commonCode.Add(new CommonPluginNodeTerminalInfo
            {
                DataType = SolvaNia.Boolean,
                Direction = Direction.Output,
                Name = EnabledTerminalIdentifier,
                Usage = TerminalUsage.NotImplementedByDefault
            });

            commonCode.Add(new CommonPluginNodeTerminalInfo
            {
                DataType = SolvaNia.Boolean,
                Direction = Direction.Output,
                Name = CheckedTerminalIdentifier,
                Usage = TerminalUsage.NotImplementedByDefault
            });

            // The shortcut uses TerminalType, taken from the base type, rather than a fixed
            // SolvaNia value.
            commonCode.Add(new CommonPluginNodeTerminalInfo
            {
                DataType = TerminalType,
                Direction = Direction.Output,
                Name = ShortCutTerminalIdentifier,
                Usage = TerminalUsage.NotImplementedByDefault
            });

            return commonCode;
        }

        #endregion
    }
}
