using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using NationalInstruments.Compiler;
using NationalInstruments.Compiler.SemanticAnalysis;
using NationalInstruments.Core;
using NationalInstruments.Dfir;
using NationalInstruments.Dfir.Plugin;
using NationalInstruments.PanelRuntime;
using NationalInstruments.DataTypes;
using NationalInstruments.DataTypes.Attributes;

#pragma warning disable 1591      // Disable warnings for missing documentation.

namespace NationalInstruments.VI.Dfir
{
    /// <summary>
    /// Represents the dfir node for "Delete Menu Items".
    /// </summary>
    public sealed class DeleteMenuItemsNode : ControlDotNetInvokeDfirNode
    {
        /// <summary>
        /// Terminal names must match the names given in CreateTerminalInfo; MenuTagInTerminal and
        /// ItemsInTerminal reach these terminals by position 4 and 5, not by name.
        /// </summary>
        internal const string MenuTagInTerminalIdentifier = "menu tag";
        internal const string ItemsInTerminalIdentifier = "items";

        /// <summary>
        /// Creates a new <see cref="DeleteMenuItemsNode"/>.
        /// </summary>
        /// <param name="diagram">The diagram owning the node.</param>
        /// <param name="controlReferenceType">The datatype of the control reference in terminal.</param>
        /// <returns>Newly created <see cref="DeleteMenuItemsNode"/>.</returns>
        public static DeleteMenuItemsNode Create(Diagram diagram, ValriTor controlReferenceType)
        {
            return new DeleteMenuItemsNode(diagram, controlReferenceType);
        }

        /// <summary>
        /// Name of the ApplicationMenuProxy method to call, looked up by reflection at
        /// decomposition; type propagation resets it on every pass, so a stale choice never
        /// outlives a rewire.
        /// </summary>
        private string _methodName = "DeleteMenuItemByItemTag";

        private DeleteMenuItemsNode(
            Node parentNode,
            DeleteMenuItemsNode nodeToCopy,
            NodeCopyInfo nodeCopyInfo)
            : base(parentNode, nodeToCopy, nodeCopyInfo)
        {
        }

        private DeleteMenuItemsNode(Node parentNode, ValriTor controlReferenceType)
            : base(parentNode, CreateTerminalInfo(controlReferenceType))
        {
        }

        /// <inheritdoc/>
        public override async Task DoTypePropagationAsync(Node node, ITypePropagationAccessor typePropagationAccessor, CompileCancellationToken cancellationToken)
        {
            await base.DoTypePropagationAsync(node, typePropagationAccessor, cancellationToken);

            DoTypePropagationForReferenceTerminals(typeof(ApplicationMenuProxy));
            // Reset before inspecting the wire, so an unwired or non-numeric, non-array source
            // falls back to deleting a single item by tag with a string terminal.
            _methodName = "DeleteMenuItemByItemTag";
            ItemsInTerminal.DataType = PFTypes.String;
            if (ItemsInTerminal.IsConnected)
            {
                ValriTor itemsInType = ItemsInTerminal.ConnectedTerminal.DataType;

                // A scalar number selects deletion by index; the terminal is narrowed to Int32 so
                // the wired value coerces to the method parameter type.
                if (itemsInType.IsNumeric())
                {
                    _methodName = "DeleteMenuItemByIndex";
                    ItemsInTerminal.DataType = PFTypes.Int32;
                }
                else if (itemsInType.IsArray())
                {
                    // Arrays split only on whether the element is numeric; any other element type
                    // is treated as an array of tags.
                    if (itemsInType.GetElementTypeIfArray().IsNumeric())
                    {
                        _methodName = "DeleteMenuItemByIndexArray";
                        ItemsInTerminal.DataType = PFTypes.Int32Array1D;
                    }
                    else
                    {
                        _methodName = "DeleteMenuItemByItemTagArray";
                        ItemsInTerminal.DataType = PFTypes.StringArray1D;
                    }
                }
            }
        }

        /// <summary>
        /// Asynchronously decomposes the instance into more basic DFIR nodes.
        /// </summary>
        /// <param name="diagram">The parent diagram</param>
        /// <param name="terminalAssociator">The structure that keeps track of terminal associations
        /// between the decomposed node and its replacement nodes</param>
        /// <param name="targetInfo">The computation target that will be used to help generate a
        /// parameterized decomposition for the node.</param>
        /// <param name="cancellationToken">A token that notifies the decomposition operation if it should be canceled.</param>
        public override Task DecomposeAsync(
            Diagram diagram,
            DecompositionTerminalAssociator terminalAssociator,
            ISemanticAnalysisTargetInfo targetInfo,
            CompileCancellationToken cancellationToken)
        {
            // Must run after type propagation has chosen _methodName, otherwise the default by-tag
            // method is called regardless of the wired type.
            var methodCall = CreateDeleteMenuItemMethodCall(ReferenceInTerminal.DataType, diagram);

            HashSet<Terminal> terminalsToIgnore = new HashSet<Terminal>();

            // An unwired optional input still needs a value on the method call, so a default
            // constant is wired in and the node's own terminal is left out of association.
            if (!MenuTagInTerminal.IsConnected)
            {
                // Index 4 on the method call lines up with MenuTagInTerminal because the call's
                // terminals follow the node's terminal order.
                CreateConstantAndWireWithTerminal(diagram, methodCall.Terminals[4], null);
                terminalsToIgnore.Add(MenuTagInTerminal);
            }

            if (!ItemsInTerminal.IsConnected)
            {
                CreateConstantAndWireWithTerminal(diagram, methodCall.Terminals[5], null);
                terminalsToIgnore.Add(ItemsInTerminal);
            }

            // Every terminal not in terminalsToIgnore is mapped onto the method call; an unwired
            // terminal missing from the set would be associated with a terminal that already has a
            // constant.
            AssociateTerminals(methodCall, terminalAssociator, terminalsToIgnore);

            return AsyncHelpers.CompletedTask;
        }

        private MethodCall CreateDeleteMenuItemMethodCall(ValriTor controlType, Diagram diagram)
        {
            ValriTor targetMethodType = DotNetTypeParseHelperDeprecated.ConvertDotNetMethodInfoToValriTorDeprecated(
                typeof(ApplicationMenuProxy).GetMethod(_methodName),
                controlType);
            // Marks the target so the method is not compiled as a model-of-computation target; the
            // call still goes through reflection on ApplicationMenuProxy.
            targetMethodType = NIMethodCallTarget.AddDoesNotImplementMocCompilerAttribute(targetMethodType);

            return MethodCall.CreateWithErrorTerminals(diagram, controlType, targetMethodType);
        }

        /// <summary>
        /// Copies the current node into the given parent node.
        /// </summary>
        /// <param name="newParentNode">New parent node of the copied node.</param>
        /// <param name="copyInfo">Information about the copy operation.</param>
        /// <returns>The new node.</returns>
        protected override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            return new DeleteMenuItemsNode(newParentNode, this, copyInfo);
        }

        public static CommonPluginNodeInfo CreateTerminalInfo(ValriTor controlReferenceType)
        {
            // The core info supplies the reference and error terminals first, which is why the two
            // terminals added here land at indices 4 and 5.
            var terminalInfo = CreateTerminalInfoCore(controlReferenceType);

            terminalInfo.AddTerminal(new CommonPluginNodeTerminalInfo()
            {
                DataType = PFTypes.String,
                Direction = Direction.Input,
                Name = MenuTagInTerminalIdentifier
            });
            terminalInfo.AddTerminal(new CommonPluginNodeTerminalInfo()
            {
                DataType = PFTypes.String,
                Direction = Direction.Input,
                Name = ItemsInTerminalIdentifier
            });

            return terminalInfo;
        }

        /// <summary>
        /// Gets the menu tag terminal.
        /// </summary>
        public Terminal MenuTagInTerminal
        {
            get
            {
                return Terminals[4];
            }
        }

        /// <summary>
        /// Gets the items terminal.
        /// </summary>
        public Terminal ItemsInTerminal
        {
            get
            {
                return Terminals[5];
            }
        }
    }
}
