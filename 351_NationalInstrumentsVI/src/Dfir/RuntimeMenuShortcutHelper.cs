/*
 * Provides one shared menu-shortcut typedef, a cluster of two Booleans and a string, together with
 * decomposition helpers that either bundle three terminals into that cluster or unbundle it into
 * three terminals. Both helpers build a property node with the same three items in field order, so
 * item indices 0, 1 and 2 always mean shift, control and key. The dependency helper registers that
 * same type with a node's root.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir;

namespace NationalInstruments.VI.Dfir
{
    internal class RuntimeMenuShortcutHelper
    {
        /// <summary>
        /// Lazy so the typedef is built once, on first use, and every caller shares the same
        /// ValriTor.
        /// </summary>
        private static readonly Lazy<ValriTor> _shortcutType = new Lazy<ValriTor>(BuildShortcutType);

        private const string IncludeShiftKeyFieldName = "include shift key";
        private const string IncludeControlKeyFieldName = "include control key";
        private const string ShortcutKeyFieldName = "shortcut key";

        /// <summary>
        /// Reading this property forces BuildShortcutType on first access and returns the cached
        /// typedef after that.
        /// </summary>
        public static ValriTor TerminalType => _shortcutType.Value;

        /// <summary>
        /// A default-valued constant of the cluster type feeds the instance input. The three wired
        /// terminals then overwrite all three fields, and the written cluster at the instance
        /// output is associated with the shortcut terminal's name.
        /// </summary>
        public static void CreatePropertyNodeAndBundleToShortcutTerminal(Diagram diagram, DecompositionTerminalAssociator terminalAssociator, Terminal shortcutTerminal, Terminal includeShiftTerminal, Terminal includeControlTerminal, Terminal shortcutKeyTermianl)
        {
            var propertyNode = CreatePropertyNodeForShortcutCluster(diagram, NIFieldAccessPolicies.Write);

            var constant = Constant.Create(diagram, TerminalType.CreateDefaultValue(), TerminalType);
            WiringHelpers.WireTogether(constant.OutputTerminal, propertyNode.InstanceInTerminal);
            WiringHelpers.WireTogether(includeShiftTerminal, propertyNode.PropertyItems[0].Terminal);
            WiringHelpers.WireTogether(includeControlTerminal, propertyNode.PropertyItems[1].Terminal);
            WiringHelpers.WireTogether(shortcutKeyTermianl, propertyNode.PropertyItems[2].Terminal);
            terminalAssociator.AssociateTerminalByIdentifier(shortcutTerminal.Name, propertyNode.InstanceOutTerminal);
        }

        /// <summary>
        /// This is the reverse of the bundling helper: the shortcut terminal's name is associated
        /// with the instance input, and each read item drives one of the three given terminals.
        /// </summary>
        public static void CreatePropertyNodeAndUnbundleFromShortcutTerminal(Diagram diagram, DecompositionTerminalAssociator terminalAssociator, Terminal shortcutTerminal, Terminal includeShiftTerminal, Terminal includeControlTerminal, Terminal shortcutKeyTermianl)
        {
            var propertyNode = CreatePropertyNodeForShortcutCluster(diagram, NIFieldAccessPolicies.Read);

            WiringHelpers.WireTogether(propertyNode.PropertyItems[0].Terminal, includeShiftTerminal);
            WiringHelpers.WireTogether(propertyNode.PropertyItems[1].Terminal, includeControlTerminal);
            WiringHelpers.WireTogether(propertyNode.PropertyItems[2].Terminal, shortcutKeyTermianl);
            terminalAssociator.AssociateTerminalByIdentifier(shortcutTerminal.Name, propertyNode.InstanceInTerminal);
        }

        /// <summary>
        /// The dependencies are derived from the shortcut typedef in the context of the node's
        /// parent diagram. They are added to the node's root, and the same collection is returned
        /// to the caller.
        /// </summary>
        public static async Task<IEnumerable<DfirDependency>> AddSignatureDependenciesToRootAsync(Node node)
        {
            var dependencies = await DfirDependencyForTypeHelper.CreateDfirDependenciesFromTypeAsync(TerminalType, node.ParentDiagram);
            node.DfirRoot.AddDependencies(node, dependencies);
            return dependencies;
        }

        /// <summary>
        /// The field order here sets the order of the cluster: shift, control, then key. The
        /// cluster is made a typedef and qualified with the given namespace name.
        /// </summary>
        private static ValriTor BuildShortcutType()
        {
            var clusterBuilder = PFTypes.Factory.DefineCluster();
            clusterBuilder.DefineField(PFTypes.Boolean, IncludeShiftKeyFieldName);
            clusterBuilder.DefineField(PFTypes.Boolean, IncludeControlKeyFieldName);
            clusterBuilder.DefineField(PFTypes.String, ShortcutKeyFieldName);

            return clusterBuilder.CreateType().MakeTypedef("Menu Shortcut.gtype").AddNamespaceName(new QualifiedName("NI", "G Core", "User Interface"));
        }

        /// <summary>
        /// Every item uses the same access policy, so the node either writes all three fields or
        /// reads all three.
        /// </summary>
        private static PropertyNode CreatePropertyNodeForShortcutCluster(Diagram diagram, NIFieldAccessPolicies accessPolicies)
        {
            var propertyNode = PropertyNode.Create(diagram, TerminalType, false);
            propertyNode.AddPropertyItem(accessPolicies, PFTypes.Boolean, IncludeShiftKeyFieldName);
            propertyNode.AddPropertyItem(accessPolicies, PFTypes.Boolean, IncludeControlKeyFieldName);
            propertyNode.AddPropertyItem(accessPolicies, PFTypes.String, ShortcutKeyFieldName);
            return propertyNode;
        }
    }
}
