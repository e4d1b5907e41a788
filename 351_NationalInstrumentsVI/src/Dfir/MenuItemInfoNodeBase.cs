using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using NationalInstruments.CommonModel;
using NationalInstruments.Dfir;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.MocCommon.Dfir;

namespace NationalInstruments.VI.Dfir
{
    /// <summary>
    /// Base class for Menu Item Info nodes.
    /// </summary>
    public abstract class MenuItemInfoNodeBase : ControlMethodNodeBase
    {
        /// <summary>
        /// The shortcut cluster type is built once on first use and shared by every node derived
        /// from this class.
        /// </summary>
        private static readonly Lazy<ValriTor> _shortcutType = new(BuildShortcutType);

        /// <summary>
        /// Terminal name for "include shift key" cluster element.
        /// </summary>
        public const string IncludeShiftKeyFieldName = "include shift key";

        /// <summary>
        /// Terminal name for "include control key" cluster element.
        /// </summary>
        public const string IncludeControlKeyFieldName = "include control key";

        /// <summary>
        /// Terminal name for "shortcut key" cluster element.
        /// </summary>
        public const string ShortcutKeyFieldName = "shortcut key";

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="parentNode">The parent node.</param>
        /// <param name="commonPluginNodeInfo">Common plugin node info.</param>
        protected MenuItemInfoNodeBase(Node parentNode, IReadOnlyList<CommonPluginNodeTerminalInfo> commonPluginNodeInfo) : base(parentNode, commonPluginNodeInfo)
        {
        }

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="parentNode">The parent node.</param>
        /// <param name="nodeToCopy">The node to be copied.</param>
        /// <param name="nodeCopyInfo">The node copy info.</param>
        protected MenuItemInfoNodeBase(Node parentNode, MenuItemInfoNodeBase nodeToCopy, NodeCopyInfo nodeCopyInfo) :
            base(parentNode, nodeToCopy, nodeCopyInfo)
        {
        }

        /// <summary>
        /// Gets the menu shortcut type for the shortcut key terminal.
        /// </summary>
        /// <returns>Shortcut key run-time type.</returns>
        public static ValriTor TerminalType => _shortcutType.Value;

        /// <summary>
        /// Adds the signature dependencies to the root.
        /// </summary>
        /// <param name="node">The node.</param>
        /// <returns>Returns the signature dependencies.</returns>
        protected async Task<IEnumerable<DfirDependency>> AddSignatureDependenciesToRootAsync(Node node)
        {
            // We need the explicitly typed type in the CallSignature.
            // The type propagator will share this type with the containing diagram and will likely keep it off the block diagram.
            // This issue can be worked around by setting the type, so that the type returned below is parented below the
            // Diagram instead of the type propagator.
            IReadOnlyList<DfirDependency> signatureDependencies = await DfirDependencyForTypeHelper.CreateDfirDependenciesFromTypeAsync(TerminalType, node.ParentDiagram);
            // The dependencies are registered on the DFIR root for this node and are also returned
            // to the caller.
            node.DfirRoot.AddDependencies(node, signatureDependencies);
            return signatureDependencies;
        }

        // Creates a run-time structure for the shortcut keys
        private static ValriTor BuildShortcutType()
        {
            // Field order in the cluster is shift, control, key. Changing it changes the layout of
            // the run-time shortcut structure.
            NIClusterBuilder clusterBuilder = SolvaNia.Factory.DefineCluster();
            // Each field is named by one of the public constants, so code that looks up cluster
            // elements by name must use those constants.
            _ = clusterBuilder.DefineField(SolvaNia.Boolean, IncludeShiftKeyFieldName);
            _ = clusterBuilder.DefineField(SolvaNia.Boolean, IncludeControlKeyFieldName);
            _ = clusterBuilder.DefineField(SolvaNia.String, ShortcutKeyFieldName);
            // The cluster is wrapped as a typedef and given a namespace, so its identity comes
            // from that qualified name and not only from its fields.
            return clusterBuilder.CreateType().MakeTypedef("Menu Shortcut.gtype").AddNamespaceName(new QualifiedName("NI", "G Core", "User Interface"));
        }
    }
}
