using NationalInstruments.Compiler;
using NationalInstruments.Compiler.SemanticAnalysis;
using NationalInstruments.Core;
using NationalInstruments.Dfir;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using NationalInstruments.DataTypes;
using NationalInstruments.NativeTarget.Compiler;
using NationalInstruments.VI.Dfir.ExternalCodeModel;
using NationalInstruments.VI.DataTypes;
using NationalInstruments.Dfir.Plugin;

namespace NationalInstruments.VI.Dfir
{
    /// <summary>
    /// A node that sets information about a menu item created by SimpleDialog.
    /// </summary>
    public sealed class SetMenuItemInfoNode : ControlDotNetInvokeDfirNode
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
        /// Empty until type propagation runs, so SignatureDependencies reports nothing for a node
        /// that has not been propagated.
        /// </summary>
        private IEnumerable<SignatureDependency> _typeDefinitionDependencies = Enumerable.Empty<SignatureDependency>();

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
        public override async Task DoTypePropagationAsync(Node node, ITypePropagationAccessor typePropagationAccessor, CompileCancellationToken cancellationToken)
        {
            // Dependencies are added before the base propagation, so the shortcut type is
            // registered by the time terminals are typed.
            _typeDefinitionDependencies = await RuntimeMenuShortcutHelper.AddSignatureDependenciesToRootAsync(node);
            await base.DoTypePropagationAsync(node, typePropagationAccessor, cancellationToken);
            DoTypePropagationForReferenceTerminals(typeof(NationalInstruments.PanelRuntime.ApplicationMenuProxy));
        }

        /// <summary>
        /// Generates backend "glue" code for node using specified target.
        /// </summary>
        public override Task DecomposeAsync(Diagram diagram, DecompositionTerminalAssociator terminalAssociator, ISemanticAnalysisTargetInfo targetInfo, CompileCancellationToken cancellationToken)
        {
            var appRefType = ReferenceInTerminal.DataType;

            ValriTor methodInfoValriTor = DotNetTypeParseHelperDeprecated.ConvertDotNetMethodInfoToValriTorDeprecated(typeof(NationalInstruments.PanelRuntime.ApplicationMenuProxy).GetMethod("SetMenuItemInfo"), appRefType);
            methodInfoValriTor = methodInfoValriTor.AddDoesNotImplementMocCompilerAttribute();

            var methodCall = MethodCall.CreateWithErrorTerminals(diagram, appRefType, methodInfoValriTor);

            // One flag per optional input, in the order name, enabled, checked, shortcut; true
            // means the caller wired that input, and the array is handed to the last method-call
            // terminal.
            bool[] createConstants = { false, false, false, false };

            // Terminals 0 to 7 of this node map one-to-one onto method call terminals 0 to 7;
            // terminal 8, the shortcut cluster, is handled separately because the method takes its
            // three fields as separate parameters 8, 9 and 10.
            for (int i = 0; i < 8; i++)
            {
                var terminal = this.Terminals[i];
                var correspondingMethodCallTerminal = methodCall.Terminals[i];

                // Indexes 0 to 4 (the reference and error terminals from the base info, then item
                // tag) are always passed through, wired or not.
                if (i <= 4)
                {
                    terminalAssociator.AssociateTerminalByName(terminal.Name, correspondingMethodCallTerminal);
                }
                else if (terminal.IsConnected)
                {
                    terminalAssociator.AssociateTerminalByName(terminal.Name, correspondingMethodCallTerminal);
                    // Maps node index 5..7 to flag index 0..2, for example item name at 5 sets
                    // createConstants[0].
                    var terminalSideIndex = i - 5;
                    createConstants[terminalSideIndex] = true;
                }
                else
                {
                    // An unwired optional input still needs a value on the method call, so a
                    // default constant is wired in and its flag stays false.
                    CreateConstantAndWireWithTerminal(diagram, correspondingMethodCallTerminal);
                }
            }

            // Connect the cluster on the method call
            if (ShortcutTerminal.IsConnected)
            {
                // Flag 3 marks the shortcut as supplied; unbundling feeds method terminals 8 to 10
                // from the single cluster.
                createConstants[3] = true;
                RuntimeMenuShortcutHelper.CreatePropertyNodeAndUnbundleFromShortcutTerminal(diagram, terminalAssociator, ShortcutTerminal, 
                    methodCall.Terminals[8],
                    methodCall.Terminals[9],
                    methodCall.Terminals[10]);
            }
            else
            {
                CreateConstantAndWireWithTerminal(diagram, methodCall.Terminals[8]);
                CreateConstantAndWireWithTerminal(diagram, methodCall.Terminals[9]);
                CreateConstantAndWireWithTerminal(diagram, methodCall.Terminals[10]);
            }

            // Terminal 11 gets the flag array, which tells the runtime which optional inputs were
            // actually wired.
            CreateConstantAndWireWithTerminal(diagram, methodCall.Terminals[11], createConstants);

            return AsyncHelpers.CompletedTask;
        }
        /// <summary>
        /// The signature dependencies that provide information about this RootSignatureDependencyNode.
        /// </summary>
        public override IEnumerable<SignatureDependency> SignatureDependencies
        {
            get { return _typeDefinitionDependencies; }
        }

        /// <summary>
        /// Gets the item tag terminal
        /// </summary>
        public Terminal ItemTagTerminal
        {
            // Indexes 0 to 3 come from CreateTerminalInfoCore; the order of AddTerminal calls
            // below fixes these indexes and the loop in DecomposeAsync depends on it.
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
        public static CommonPluginNodeInfo CreateTerminalInfo(ValriTor controlReferenceType)
        {
            var terminalInfoList = CreateTerminalInfoCore(controlReferenceType);

            // Though an input, this terminal is marked as an output reference, unlike the other
            // added terminals.
            terminalInfoList.AddTerminal(new CommonPluginNodeTerminalInfo
            {
                DataType = PFTypes.String,
                Direction = Direction.Input,
                Name = ItemTagTerminalIdentifier,
                Usage = TerminalUsage.OutputReference,
            });

            terminalInfoList.AddTerminal(new CommonPluginNodeTerminalInfo
            {
                DataType = PFTypes.String,
                Direction = Direction.Input,
                Name = ItemNameTerminalIdentifier,
                Usage = TerminalUsage.Default,
            });

            terminalInfoList.AddTerminal(new CommonPluginNodeTerminalInfo
            {
                DataType = PFTypes.Boolean,
                Direction = Direction.Input,
                Name = EnabledTerminalIdentifier,
                Usage = TerminalUsage.Default,
            });

            terminalInfoList.AddTerminal(new CommonPluginNodeTerminalInfo
            {
                DataType = PFTypes.Boolean,
                Direction = Direction.Input,
                Name = CheckedTerminalIdentifier,
                Usage = TerminalUsage.Default,
            });

            terminalInfoList.AddTerminal(new CommonPluginNodeTerminalInfo
            {
                DataType = RuntimeMenuShortcutHelper.TerminalType,
                Direction = Direction.Input,
                Name = ShortcutTerminalIdentifier,
                Usage = TerminalUsage.Default,
            });

            return terminalInfoList;
        }
    }
}
