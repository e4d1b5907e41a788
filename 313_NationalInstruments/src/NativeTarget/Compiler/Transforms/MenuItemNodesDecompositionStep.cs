using System.Collections.Generic;
using System.Threading.Tasks;
using NationalInstruments.Compiler;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir;
using NationalInstruments.Dfir.Transforms;
using NationalInstruments.PanelRuntime;
using NationalInstruments.VI.Dfir;

namespace NationalInstruments.NativeTarget.Compiler.Transforms
{
    /// <summary>
    /// Decomposes the menu item nodes into calls of <see cref="ApplicationMenuProxy"/> on their menu reference: insert
    /// (by item tag or by index, one item or an array, as the node's types say), delete (the method the node chose from
    /// its items type) and get item info, whose shortcut outputs are bundled into the node's shortcut cluster.
    /// </summary>
    internal class MenuItemNodesDecompositionStep : ControlProxyMethodDecomposition
    {
        /// <inheritdoc />
        public override async Task<DecompositionTransformResult> DecomposeAsync(CompoundDecomposition caller, Node node, CompileCancellationToken cancellationToken)
        {
            if (node is InsertMenuItemsNode insertMenuItemsNode)
            {
                DecomposeIntoProxyMethodCall(node, typeof(ApplicationMenuProxy).GetMethod(GetInsertMethodName(insertMenuItemsNode)));
                return DecompositionTransformResult.DecomposedIntoNewStructure;
            }

            if (node is DeleteMenuItemsNode deleteMenuItemsNode)
            {
                DecomposeIntoProxyMethodCall(node, typeof(ApplicationMenuProxy).GetMethod(deleteMenuItemsNode.MethodName));
                return DecompositionTransformResult.DecomposedIntoNewStructure;
            }

            if (node is GetMenuItemInfoNode getMenuItemInfoNode)
            {
                DecomposeIntoProxyMethodCall(node, typeof(ApplicationMenuProxy).GetMethod(nameof(ApplicationMenuProxy.GetMenuItemInfo)),
                    getMenuItemInfoNode.Terminals.IndexOf(getMenuItemInfoNode.ShortcutTerminal),
                    (methodCall, associator, nodes) => BundleShortcut(getMenuItemInfoNode, methodCall, associator, nodes));
                return DecompositionTransformResult.DecomposedIntoNewStructure;
            }

            if (node is SetMenuItemInfoNode setMenuItemInfoNode)
            {
                DecomposeIntoProxyMethodCall(node, typeof(ApplicationMenuProxy).GetMethod(nameof(ApplicationMenuProxy.SetMenuItemInfo)),
                    setMenuItemInfoNode.Terminals.IndexOf(setMenuItemInfoNode.ShortcutTerminal),
                    (methodCall, associator, nodes) => UnbundleShortcutAndSetStatus(setMenuItemInfoNode, methodCall, associator, nodes));
                return DecompositionTransformResult.DecomposedIntoNewStructure;
            }

            return DecompositionTransformResult.DidNotDecompose;
        }

        private static string GetInsertMethodName(InsertMenuItemsNode node)
        {
            bool severalItems = node.ItemNamesInTerminal.DataType.IsArray();
            bool byIndex = !node.AfterItemInTerminal.DataType.IsString();
            if (severalItems)
            {
                return byIndex ? nameof(ApplicationMenuProxy.InsertMenuItemsByIndex) : nameof(ApplicationMenuProxy.InsertMenuItemsByItemTag);
            }

            return byIndex ? nameof(ApplicationMenuProxy.InsertMenuItemByIndex) : nameof(ApplicationMenuProxy.InsertMenuItemByItemTag);
        }

        /// <summary>
        /// The call's include shift, include control and shortcut outputs follow the node's checked output; they are
        /// written into a default shortcut cluster whose value takes the node's shortcut wires.
        /// </summary>
        // The shortcut cluster is unbundled into the call's three shortcut parameters (defaults when unwired); the last
        // parameter tells the runtime which of name, enabled, checked and shortcut were wired, the ones it sets.
        private void UnbundleShortcutAndSetStatus(SetMenuItemInfoNode node, MethodCall methodCall, DecompositionAssociator associator, List<Node> nodes)
        {
            int first = node.Terminals.IndexOf(node.ShortcutTerminal);
            var diagram = methodCall.ParentDiagram;
            string[] fields = { MenuItemInfoNodeBase.IncludeShiftKeyFieldName, MenuItemInfoNodeBase.IncludeControlKeyFieldName, MenuItemInfoNodeBase.ShortcutKeyFieldName };
            PropertyNode unbundle = null;
            if (node.ShortcutTerminal.IsConnected)
            {
                unbundle = PropertyNode.Create(diagram, node.ShortcutTerminal.DataType, false);
                associator.UpdateConnections(node.ShortcutTerminal, unbundle.InstanceInTerminal);
                nodes.Add(unbundle);
            }
            for (int i = 0; i < fields.Length; i++)
            {
                var input = methodCall.Terminals[first + i];
                if (unbundle == null)
                {
                    CreateConstantAndWireWithTerminal(node, diagram, input, null, nodes);
                    continue;
                }
                var item = unbundle.AddPropertyItem(NIFieldAccessPolicies.Read, input.DataType, new PropertyPath(fields[i]));
                WiringHelpers.WireTogether(item.Terminal, input, SourceModelIdSource.NoSourceModelId);
            }
            bool[] status = { node.ItemNameTerminal.IsConnected, node.IsEnabledTerminal.IsConnected, node.IsCheckedTerminal.IsConnected, node.ShortcutTerminal.IsConnected };
            CreateConstantAndWireWithTerminal(node, diagram, methodCall.Terminals[first + fields.Length], status, nodes);
        }

        private static void BundleShortcut(GetMenuItemInfoNode node, MethodCall methodCall, DecompositionAssociator associator, List<Node> nodes)
        {
            int first = node.Terminals.IndexOf(node.ShortcutTerminal);
            var diagram = methodCall.ParentDiagram;
            var shortcutType = node.ShortcutTerminal.DataType;
            var defaults = Constant.Create(diagram, shortcutType.CreateDefaultValue(), shortcutType);
            var bundle = PropertyNode.Create(diagram, shortcutType, false);
            WiringHelpers.WireTogether(defaults.OutputTerminal, bundle.InstanceInTerminal, SourceModelIdSource.NoSourceModelId);
            string[] fields = { MenuItemInfoNodeBase.IncludeShiftKeyFieldName, MenuItemInfoNodeBase.IncludeControlKeyFieldName, MenuItemInfoNodeBase.ShortcutKeyFieldName };
            for (int i = 0; i < fields.Length; i++)
            {
                var output = methodCall.Terminals[first + i];
                var item = bundle.AddPropertyItem(NIFieldAccessPolicies.WriteOnly, output.DataType, new PropertyPath(fields[i]));
                WiringHelpers.WireTogether(output, item.Terminal, SourceModelIdSource.NoSourceModelId);
            }
            associator.UpdateConnections(node.ShortcutTerminal, bundle.InstanceOutTerminal);
            nodes.Add(defaults);
            nodes.Add(bundle);
        }
    }
}
