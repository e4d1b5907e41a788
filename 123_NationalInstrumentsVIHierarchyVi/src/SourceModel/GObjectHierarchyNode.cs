using NationalInstruments.Core;
using NationalInstruments.HierarchyViewer.SourceModel;
using NationalInstruments.SourceModel;

using VILocalization=NationalInstruments.VI.HierarchyViewer.Resources.LocalizedStrings;

namespace NationalInstruments.VI.HierarchyViewer.SourceModel
{
    /// <summary>
    /// A custom HierarchyNodeModel where the model data store is from TypeNotification service
    /// </summary>
    public class GObjectHierarchyNode : ClassHierarchyNode
    {
        /// <summary>
        /// The minimum size for this node
        /// </summary>
        public override SMSize MinimumSize => new SMSize(40, 40);

        /// <summary>
        /// Constructor for GObjectHierarchyNode.
        /// </summary>
        /// <param name="node">The actual hierarchy node model</param>
        protected GObjectHierarchyNode(HierarchyGraphNode node) : base(node)
        {
        }

        /// <inheritdoc/>
        public override string UserVisibleName => VILocalization.ClassHierarchyDocument_GObject_UserVisibleName;

        /// <summary>
        /// Static constructor to create a new ClassNode
        /// </summary>
        /// <param name="graphNode">The actual hierarchy node model</param>
        /// <returns>The constructed ClassHierarchyNodeModel</returns>        
        public static GObjectHierarchyNode Create(HierarchyGraphNode graphNode)
        {
            // The constructor is protected, so outside derived types Create is the only way to get
            // a node. It always follows construction with Init using ForNew.
            var result = new GObjectHierarchyNode(graphNode);
            result.Init(ElementCreateInfo.ForNew);
            return result;
        }

        /// <inheritDoc />
        protected override IDocumentation CreateDocumentation()
        {
            // Name and InstanceName both use the fixed localized name. Every GObject node
            // therefore documents the same, whichever graph node it wraps.
            var documentation = new Documentation
            {
                Name = UserVisibleName,
                InstanceName = UserVisibleName
            };

            return documentation;
        }
    }
}
