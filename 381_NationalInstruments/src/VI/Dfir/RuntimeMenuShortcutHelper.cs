using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using NationalInstruments.Dfir;
using static NationalInstruments.Core.NIComponentHelpers;
using static NationalInstruments.Compiler.Diagnostics.CompileCoreErrors;
using static NationalInstruments.Compiler.Compiler;
using NationalInstruments.DataTypes;
using NationalInstruments.Compiler.SemanticAnalysis;
using NationalInstruments.Controls.Primitives;
using NationalInstruments.Core;

namespace NationalInstruments.VI.Dfir
{
	/// <summary>
	/// Helper class to make it easier to create and wire up the dependency on the shortcut type from SimpleDialog.
	/// </summary>
	internal class RuntimeMenuShortcutHelper
    {
        /// <summary>
        /// These three names must match the field names the property node items use below; the
        /// items are found by these strings, so renaming one here renames it in both places.
        /// </summary>
        private const string IncludeShiftKeyFieldName = "include shift key";
        private const string IncludeControlKeyFieldName = "include control key";
        private const string ShortcutKeyFieldName = "shortcut key";
        /// <summary>
        /// Lazy so the cluster, typedef and namespace are built once on first use and every caller
        /// gets the same ValriTor instance.
        /// </summary>
        private static readonly Lazy<ValriTor> _shortcutType = new Lazy<ValriTor>(BuildShortcutType); 

        /// <summary>
        /// Gets the terminal data type.
        /// </summary>
        public static ValriTor TerminalType
        {
            get { return _shortcutType.Value; } 
        }

        /// <summary>
        /// Builds the shortcut type cluster.
        /// </summary>
        private static ValriTor BuildShortcutType()
        {
            // Field order matters: shift, control, then key, which property item indexes 0, 1 and
            // 2 rely on in the wiring methods.
            var builder = PFTypes.Factory.DefineCluster();
            builder.DefineField(PFTypes.Boolean, IncludeShiftKeyFieldName);
            builder.DefineField(PFTypes.Boolean, IncludeControlKeyFieldName);
            builder.DefineField(PFTypes.String, ShortcutKeyFieldName);
            var type = builder.CreateType();
            // The typedef name and the namespace below give the cluster its identity; changing
            // either makes it a different type from the one other code depends on.
            type = type.MakeTypedef("Menu Shortcut.gtype");
            type = type.AddNamespaceName(new Core.QualifiedName("NI", "G Core", "User Interface"));

            return type;
        }

        /// <summary>
        /// Create Propertynode on the shortcut cluster with the proper fields
        /// </summary>
        /// <param name="diagram">Diagram to create property node in</param>
        /// <param name="accessPolicies">Permissions for the fields</param>
        /// <returns>Option property node</returns>
        private static PropertyNode CreatePropertyNodeForShortcutCluster(Diagram diagram, NIFieldAccessPolicies accessPolicies)
        {
            // Items are added in the same order as the cluster fields, so PropertyItems[0..2] line
            // up with shift, control and key.
            var propNode = PropertyNode.Create(diagram, TerminalType);
            propNode.AddPropertyItem(accessPolicies, PFTypes.Boolean, IncludeShiftKeyFieldName);
            propNode.AddPropertyItem(accessPolicies, PFTypes.Boolean, IncludeControlKeyFieldName);
            propNode.AddPropertyItem(accessPolicies, PFTypes.String, ShortcutKeyFieldName);

            return propNode;
        }

        /// <summary>
        /// Creates a property node that unpacks the shortcut cluster type and wires the properties to the given
        /// include shift key, include control key, and shortcut key terminals.
        /// </summary>
        /// <param name="diagram">The parent diagram of the new nodes.</param>
        /// <param name="terminalAssociator">The terminal associator to use to set up backend dataflow.</param>
        /// <param name="shortcutTerminal">The terminal on the parent node that gets the shortcut type from SimpleDialog.</param>
        /// <param name="includeShiftTerminal">The include shift key boolean terminal on the parent node.</param>
        /// <param name="includeControlTerminal">The include control key boolean terminal on the parent node.</param>
        /// <param name="shortcutKeyTermianl">The shortcut key string terminal on the parent node.</param>
        public static void CreatePropertyNodeAndUnbundleFromShortcutTerminal(
            Diagram diagram,
            DecompositionTerminalAssociator terminalAssociator,
            Terminal shortcutTerminal,
            Terminal includeShiftTerminal,
            Terminal includeControlTerminal,
            Terminal shortcutKeyTermianl)
        {
            // Read access unbundles: each field flows out of the property node into the parent's
            // terminals.
            PropertyNode propNode = CreatePropertyNodeForShortcutCluster(diagram, NIFieldAccessPolicies.Read);

            WiringHelpers.WireTogether(propNode.PropertyItems[0].Terminal, includeShiftTerminal);
            WiringHelpers.WireTogether(propNode.PropertyItems[1].Terminal, includeControlTerminal);
            WiringHelpers.WireTogether(propNode.PropertyItems[2].Terminal, shortcutKeyTermianl);

            // The incoming shortcut cluster is routed into the property node's instance input, so
            // the unbundled values come from it.
            terminalAssociator.AssociateTerminalByName(shortcutTerminal.Name, propNode.InstanceInTerminal);
        }

        /// <summary>
        /// Creates a property node that takes the given include shift key boolean, include control key boolean, and shortcut key string 
        /// and wires them to set up a shortcut cluster to wire to the given shortcut terminal.
        /// </summary>
        /// <param name="diagram">The parent diagram of the new nodes.</param>
        /// <param name="terminalAssociator">The terminal associator to use to set up backend dataflow.</param>
        /// <param name="shortcutTerminal">The terminal on the new node to wire to the shortcut type.</param>
        /// <param name="includeShiftTerminal">The include shift key boolean terminal to wire to the property node.</param>
        /// <param name="includeControlTerminal">The include control key boolean terminal to wire to the property node.</param>
        /// <param name="shortcutKeyTermianl">The shortcut key string terminal to wire to the property node.</param>
        public static void CreatePropertyNodeAndBundleToShortcutTerminal(Diagram diagram,
            DecompositionTerminalAssociator terminalAssociator,
            Terminal shortcutTerminal,
            Terminal includeShiftTerminal,
            Terminal includeControlTerminal,
            Terminal shortcutKeyTermianl)
        {
            PropertyNode propNode = CreatePropertyNodeForShortcutCluster(diagram, NIFieldAccessPolicies.Write);

            // The property node needs a cluster instance to write into; a default-valued constant
            // supplies one, and the written fields replace its values.
            Constant constant = Constant.Create(diagram, TerminalType.CreateDefaultValue(), TerminalType);
            WiringHelpers.WireTogether(constant.OutputTerminal, propNode.InstanceInTerminal);
            WiringHelpers.WireTogether(includeShiftTerminal, propNode.PropertyItems[0].Terminal);
            WiringHelpers.WireTogether(includeControlTerminal, propNode.PropertyItems[1].Terminal);
            WiringHelpers.WireTogether(shortcutKeyTermianl, propNode.PropertyItems[2].Terminal);

            // The result leaves through the instance output, not the input, because writes produce
            // the updated cluster there.
            terminalAssociator.AssociateTerminalByName(shortcutTerminal.Name, propNode.InstanceOutTerminal);
        }

        /// <summary>
        /// Creates a Shortcut dependency which requires that shortcut cluster type stays available at compile time
        /// and return a reference to that type when the dependency is added
        /// </summary>
        public static async Task<IEnumerable<SignatureDependency>> AddSignatureDependenciesToRootAsync(Node node)
        {
            // Registers the shortcut typedef as a dependency of the root so the type stays
            // resolvable while compiling; the list is returned so the caller can expose it.
            var signatureDependencies = await SignatureDependencyHelper.CreateSignatureDependenciesFromTypeAsync(TerminalType, node.ParentDiagram);

            node.DfirRoot.AddDependencies(node, null, signatureDependencies, null, null);
            return signatureDependencies;
        }
    }
}
