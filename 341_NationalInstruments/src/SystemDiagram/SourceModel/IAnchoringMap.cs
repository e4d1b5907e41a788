using System.Collections.Generic;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemDiagram.Design;

namespace NationalInstruments.SystemDiagram.SourceModel
{
    /// <summary>
    /// Maintains the ISystemModelContent that reference specific Nodes, this information is used to find which Nodes need updating in
    /// response to an ISystemModelPropertyObserver callback.
    /// </summary>
    internal interface IAnchoringMap
    {
        /// <summary>
        /// Returns true if anchoring information was found for this node.
        /// </summary>
        bool TryGetAnchoringInfo(Node node, out IEnumerable<AnchoringInfo> elements);

        /// <summary>
        /// Associates the node with the associated ISystemModelContent.
        /// </summary>
        /// <param name="node">The node that is on the diagram.</param>
        /// <param name="info">The anchoring info.</param>
        /// <remarks>We attach updaters to nodes, as opposed to using RelationShapeHelpers
        /// like we'd normally expect, because it's more performant for both understanding which document a given
        /// symbol change should occur on and decreases the number of updaters. If the pattern can hold up in other visualizations we
        /// should generalize the functionality to a mixinplugin executed onload for any SourceModel.</remarks>
        void InsertAnchoringInfo(Node node, AnchoringInfo info);

        /// <summary>
        /// Unassociates the specified anchoring info from it's affected items.
        /// </summary>
        /// <param name="node">The node that is on the diagram.</param>
        /// <param name="info">The anchoring info.</param>
        bool RemoveAnchoringInfo(Node node, AnchoringInfo info);
    }
}
