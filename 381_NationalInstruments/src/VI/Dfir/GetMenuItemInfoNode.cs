/*
 * Turns a get-menu-item-info node into a reflected call to ApplicationMenuProxy.GetMenuItemInfo
 * during compilation. CreateTerminalInfo adds an item tag input and outputs for submenu tags, item
 * name, enabled, checked and shortcut after the terminals from CreateTerminalInfoCore. Type
 * propagation must run first, because it collects the shortcut type's signature dependencies,
 * which SignatureDependencies reports afterwards. Decomposition then maps each terminal of this
 * node onto the call's terminals by name, and RuntimeMenuShortcutHelper joins three of the call's
 * terminals to the single shortcut output.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using NationalInstruments.Compiler;
using NationalInstruments.Compiler.SemanticAnalysis;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir;
using NationalInstruments.Dfir.Builder;
using NationalInstruments.Dfir.Plugin;
using NationalInstruments.PanelRuntime;
using NationalInstruments.VI.DataTypes;

namespace NationalInstruments.VI.Dfir
{
    /// <summary>
    /// DFIR Node corresponding to the .Net GetMenuItemInfo activity node found in VI scripting,
    /// which returns the info of the menu item selected.  
    /// </summary>
    public sealed class GetMenuItemInfoNode : ControlDotNetInvokeDfirNode
    {
        /// <summary>
        /// Each identifier becomes a terminal's Name in CreateTerminalInfo, and DecomposeAsync
        /// relies on those names when it associates terminals.
        /// </summary>
        internal const string ItemTagTerminalIdentifier = "itemTag";
        internal const string SubmenuTagsTerminalIdentifier = "subMenuTags";
        internal const string ItemNameTerminalIdentifier = "itemName";
        internal const string EnabledTerminalIdentifier = "enabled";
        internal const string CheckedTerminalIdentifier = "checked";
        internal const string ShortCutTerminalIdentifier = "shortcut";

        public static GetMenuItemInfoNode Create(NationalInstruments.Dfir.Diagram diagram, ValriTor controlReferenceType)
        {
            return new GetMenuItemInfoNode(diagram, controlReferenceType);
        }

        /// <summary>
        /// Indices 4 to 9 follow the order of the AddTerminal calls in CreateTerminalInfo, after
        /// the terminals from CreateTerminalInfoCore.
        /// </summary>
        public Terminal ItemTagTerminal
        {
            get { return this.Terminals[4]; }
        }
        public Terminal SubItemTagsTerminal
        {
            get { return this.Terminals[5]; }
        }
        public Terminal ItemNameTerminal
        {
            get { return this.Terminals[6]; }
        }

        public Terminal IsEnabledTerminal
        {
            get { return this.Terminals[7]; }
        }

        public Terminal IsCheckedTerminal
        {
            get { return this.Terminals[8]; }
        }
        public Terminal ShortcutTerminal
        {
            get { return this.Terminals[9]; }
        }

        /// <summary>
        /// Stays empty until DoTypePropagationAsync runs, so SignatureDependencies reports nothing
        /// for a node whose types have not been propagated yet.
        /// </summary>
        private IEnumerable<SignatureDependency> _typeDefinitionDependencies =  Enumerable.Empty<SignatureDependency>(); 

        /// <summary>
        /// Copying goes through the base constructor, and _typeDefinitionDependencies starts out
        /// empty again on the copy.
        /// </summary>
        private GetMenuItemInfoNode(NationalInstruments.Dfir.Node parentNode, ControlDotNetInvokeDfirNode nodeToCopy, NodeCopyInfo copyInfo)
            : base(parentNode, nodeToCopy, copyInfo)
        {
        }

        private GetMenuItemInfoNode(NationalInstruments.Dfir.Node parentNode, ValriTor controlReferenceType) : base(parentNode, CreateTerminalInfo(controlReferenceType))
        {
        }
        protected override NationalInstruments.Dfir.Node CopyNodeInto(NationalInstruments.Dfir.Node newParentNode, NodeCopyInfo copyInfo)
        {
            return new GetMenuItemInfoNode(newParentNode, this, copyInfo);
        }
        /// <summary>
        /// Dependencies are collected before base propagation runs. The reference terminals are
        /// then typed as ApplicationMenuProxy, which replaces any typing done earlier.
        /// </summary>
        public override async Task DoTypePropagationAsync(NationalInstruments.Dfir.Node node, NationalInstruments.Compiler.SemanticAnalysis.ITypePropagationAccessor typePropagationAccessor, CompileCancellationToken cancellationToken)
        {
            _typeDefinitionDependencies = await RuntimeMenuShortcutHelper.AddSignatureDependenciesToRootAsync(node);
            await base.DoTypePropagationAsync(node, typePropagationAccessor, cancellationToken);
            DoTypePropagationForReferenceTerminals(typeof(ApplicationMenuProxy));
        }

        public override Task DecomposeAsync(NationalInstruments.Dfir.Diagram diagram, DecompositionTerminalAssociator terminalAssociator, NationalInstruments.Compiler.SemanticAnalysis.ISemanticAnalysisTargetInfo targetInfo, CompileCancellationToken cancellationToken)
        {
            // The call's signature is built for the reference input's data type, so decomposition
            // depends on type propagation having set that type.
            var controlType = ReferenceInTerminal.DataType;
            var originalMethodInfo = typeof(ApplicationMenuProxy);
            var getMenuItemMethodInfo = originalMethodInfo.GetMethod("GetMenuItemInfo");
            var getMenuItemInfoMethodValriTor = NationalInstruments.DataTypes.DotNetTypeParseHelperDeprecated
                .ConvertDotNetMethodInfoToValriTorDeprecated(getMenuItemMethodInfo, controlType);
            getMenuItemInfoMethodValriTor = NationalInstruments.DataTypes.NIMethodCallTarget.AddDoesNotImplementMocCompilerAttribute(getMenuItemInfoMethodValriTor);
            var getMenuItemInfoMethodCall = MethodCall.CreateWithErrorTerminals(diagram, controlType, getMenuItemInfoMethodValriTor);

            // An unwired item tag is replaced by an empty string constant, so the call's tag input
            // at index 4 always has a source.
            if (!ItemTagTerminal.IsConnected)
            {
                CreateConstantAndWireWithTerminal(diagram, getMenuItemInfoMethodCall.Terminals[4], string.Empty);
            }
            else
            {
                terminalAssociator.AssociateTerminalByName(ItemTagTerminal.Name, getMenuItemInfoMethodCall.Terminals[4]);
            }
            // The call's terminals 0 to 3 take the reference and error terminals, in the same
            // order they hold on this node.
            terminalAssociator.AssociateTerminalByName(this.ReferenceInTerminal.Name, getMenuItemInfoMethodCall.Terminals[0]);
            terminalAssociator.AssociateTerminalByName(this.ReferenceOutTerminal.Name, getMenuItemInfoMethodCall.Terminals[1]);
            terminalAssociator.AssociateTerminalByName(this.ErrorInTerminal.Name, getMenuItemInfoMethodCall.Terminals[2]);
            terminalAssociator.AssociateTerminalByName(this.ErrorOutTerminal.Name, getMenuItemInfoMethodCall.Terminals[3]);
            // Submenu tags, item name, enabled and checked occupy the same indices, 5 to 8, on
            // this node and on the call, so each one maps straight across by name.
            terminalAssociator.AssociateTerminalByName(SubItemTagsTerminal.Name, getMenuItemInfoMethodCall.Terminals[5]);
            terminalAssociator.AssociateTerminalByName(ItemNameTerminal.Name, getMenuItemInfoMethodCall.Terminals[6]);
            terminalAssociator.AssociateTerminalByName(IsEnabledTerminal.Name, getMenuItemInfoMethodCall.Terminals[7]);
            terminalAssociator.AssociateTerminalByName(IsCheckedTerminal.Name, getMenuItemInfoMethodCall.Terminals[8]);
            // The shortcut output is the only terminal whose index does not line up with the call.
            // The node's terminal 9 is fed by the call's terminals 9, 10 and 11 through the
            // helper, which builds the node and wiring that combine them.
            RuntimeMenuShortcutHelper.CreatePropertyNodeAndBundleToShortcutTerminal(diagram, terminalAssociator, ShortcutTerminal, getMenuItemInfoMethodCall.Terminals[9], getMenuItemInfoMethodCall.Terminals[10], getMenuItemInfoMethodCall.Terminals[11]);
            return NationalInstruments.Core.AsyncHelpers.CompletedTask;
        }

        /// <summary>
        /// Returns whatever the last type propagation collected, or an empty sequence before that.
        /// </summary>
        public override IEnumerable<SignatureDependency> SignatureDependencies => _typeDefinitionDependencies;

        /// <summary>
        /// The six AddTerminal calls fix indices 4 to 9 for the terminal properties above, so
        /// inserting or reordering one shifts every later index. Every added terminal is Optional,
        /// and the shortcut output takes its type from RuntimeMenuShortcutHelper.TerminalType.
        /// </summary>
        public static CommonPluginNodeInfo CreateTerminalInfo(ValriTor controlReferenceType)
        {
            var terminalInfo = CreateTerminalInfoCore(controlReferenceType);
            terminalInfo.AddTerminal(new CommonPluginNodeTerminalInfo
            {
                Name = ItemTagTerminalIdentifier,
                DataType = PFTypes.String,
                Direction = Direction.Input,
                Usage = TerminalUsage.Optional
            });
            terminalInfo.AddTerminal(new CommonPluginNodeTerminalInfo
            {
                DataType = PFTypes.StringArray1D,
                Direction = Direction.Output,
                Name = SubmenuTagsTerminalIdentifier,
                Usage = TerminalUsage.Optional
            });
            terminalInfo.AddTerminal(new CommonPluginNodeTerminalInfo
            {
                DataType = PFTypes.String,
                Direction = Direction.Output,
                Name = ItemNameTerminalIdentifier,
                Usage = TerminalUsage.Optional
            });
            terminalInfo.AddTerminal(new CommonPluginNodeTerminalInfo
            {
                DataType = PFTypes.Boolean,
                Direction = Direction.Output,
                Name = EnabledTerminalIdentifier,
                Usage = TerminalUsage.Optional
            });
            terminalInfo.AddTerminal(new CommonPluginNodeTerminalInfo
            {
                DataType = PFTypes.Boolean,
                Direction = Direction.Output,
                Name = CheckedTerminalIdentifier,
                Usage = TerminalUsage.Optional
            });
            terminalInfo.AddTerminal(new CommonPluginNodeTerminalInfo
            {
                DataType = RuntimeMenuShortcutHelper.TerminalType,
                Direction = Direction.Output,
                Name = ShortCutTerminalIdentifier,
                Usage = TerminalUsage.Optional
            });

            return terminalInfo;
        }
    }
}
