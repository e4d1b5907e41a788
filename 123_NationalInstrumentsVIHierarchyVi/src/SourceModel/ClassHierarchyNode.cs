using System.Collections.Generic;
using System.Linq;
using NationalInstruments.SourceModel;
using NationalInstruments.HierarchyViewer.SourceModel;
using NationalInstruments.Core;
using NationalInstruments.Core.IO;

namespace NationalInstruments.VI.HierarchyViewer.SourceModel
{
    /// <summary>
    /// Class representation of the hierarchy node element for Class Hierarchy Document.
    /// </summary>
    public class ClassHierarchyNode : HierarchyNode
    {
        /// <summary>
        /// Creates ClassHierarchyNode
        /// </summary>
        /// <param name="node">HierarchyGraph Node bound to the Class Hierarchy Node.</param>
        protected ClassHierarchyNode(HierarchyGraphNode node) : base(node)
        {
        }

        /// <inheritdoc/>
        public override string SpecificKind
        {
            get
            {
                // Must match ClassHierarchyNodeSpecificKind, which also serves as this node's kind
                // identifier.
                return ClassHierarchyNodeSpecificKind;
            }
        }

        /// <summary>
        /// HierarchyGraph Representation of the nodes that depend on this node.
        /// </summary>
        public override IEnumerable<HierarchyGraphNode> OutputDependencies
        {
            get
            {
                // Graph edges point from derived to base, so the graph inputs of a class are its
                // derived classes, which depend on it.
                return AssociatedGraphNode.InputNodes;
            }
        }

        /// <summary>
        /// HierarchyGraph Dependencies of this element.
        /// </summary>
        public override IEnumerable<HierarchyGraphNode> InputDependencies
        {
            get
            {
                // By the same edge direction, the graph outputs of a class are its base classes.
                return AssociatedGraphNode.OutputNodes;
            }
        }

        /// <summary>
        /// Border Thickness for the graph representation.
        /// </summary>
        public override double BorderThickness
        {
            get
            {
                return 1.0d;
            }
        }

        /// <summary>
        /// Creates an instance of ClassHierarchyNode
        /// </summary>
        /// <param name="graphNode">HierarchyGraph Node bound to the ClassHierarchyNode</param>
        /// <returns>Returns ClassHierarchyNode</returns>
        public static ClassHierarchyNode Create(HierarchyGraphNode graphNode)
        {
            ClassHierarchyNode hierarchyNode = new ClassHierarchyNode(graphNode);
            hierarchyNode.Init(ElementCreateInfo.ForNew);
            return hierarchyNode;
        }

        /// <inheritdoc/>
        protected override IDocumentation CreateDocumentation()
        {
            // The label is the last qualified-name segment without its extension; for example,
            // "Shape.ext" becomes "Shape".
            var docString = LongPath.GetFileNameWithoutExtension(AssociatedDependencyName.Last);
            return new Documentation { Name = docString, InstanceName = docString };
        }

        /// <summary>
        /// A static field rather than a const; reassigning it would change SpecificKind for every
        /// node.
        /// </summary>
        internal static string ClassHierarchyNodeSpecificKind = "HierarchyViewer:ClassHierarchyNode";
    }
}
