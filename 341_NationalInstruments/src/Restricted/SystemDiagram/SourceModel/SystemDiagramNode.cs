using NationalInstruments.MetaDiagram.SourceModel;
using NationalInstruments.Restricted.MetaDiagram.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemDiagram.SourceModel;

namespace NationalInstruments.Restricted.SystemDiagram.SourceModel
{
    /// <summary>
    /// Base class for system diagram nodes
    /// Top level elements for the system diagram must all be represented by some kind of SystemDiagramNode element.
    /// </summary>
    public abstract class SystemDiagramNode : SystemDocumentNode, ISystemDiagramContent
    {
        /// <summary>
        /// Empty constructor for parsing.
        /// </summary>
        protected SystemDiagramNode()
        {
        }

        /// <summary>
        /// Constructs a node for the given content.
        /// </summary>
        protected SystemDiagramNode(ISystemModelContent content)
            : base(content)
        {
        }

        /// <summary>
        /// Determines whether a system diagram node supports delete (and rewire).
        /// </summary>
        public bool SupportsDeleteAndRewire => false;

        /// <summary>
        /// Adds a node to its parent.
        /// </summary>
        public void AddNode(ISystemDiagramContent node)
        {
            // The cast throws if the content is not a Node.
            AddComponent((Node)node);
        }

        /// <inheritdoc/>
        protected override void OnEveryOwnerChangedNonTransacting(Element oldOwner)
        {
            base.OnEveryOwnerChangedNonTransacting(oldOwner);

            // Leaving the root drops the manager that the root assigned, so the node uses its new
            // parent's manager; this is skipped during rollback and recommit because the
            // transaction restores the value itself.
            if (oldOwner is SystemDiagramRootDiagram && Owner != null && !TransactionManager.IsInRollback && !TransactionManager.IsInRecommit)
            {
                LayoutManager = null;
            }
        }

        /// <inheritdoc/>
        public virtual ISystemDiagramLayoutManager LayoutManager
        {
            get
            {
                // A manager assigned here, for example by the root diagram, wins over the one
                // inherited from the parent.
                if (_layoutManager != null)
                {
                    return _layoutManager;
                }

                // Nodes nested inside another diagram content element share that element's layout
                // manager.
                var parent = Owner as ISystemDiagramContent;
                if (parent != null)
                {
                    return parent.LayoutManager;
                }

                return null;
            }

            set
            {
                // The change is transacted as non-persisted and visual, so undo restores it
                // without dirtying the document.
                if (value != _layoutManager)
                {
                    // inform the transaction that a property is about to change
                    TransactionRecruiter.EnlistNonPersistedElementChange(
                        this,
                        nameof(LayoutManager),
                        _layoutManager,
                        value,
                        (val, _) => { _layoutManager = val; }, TransactionHints.Visual);

                    _layoutManager = value;
                }
            }
        }

        /// <summary>
        /// Local Member Storage
        /// </summary>
        private ISystemDiagramLayoutManager _layoutManager;
    }
}
