using NationalInstruments.Core;
using NationalInstruments.MetaDiagram.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.SystemDiagram.SourceModel;
using System.Linq;
using System.Xml.Linq;

namespace NationalInstruments.Restricted.SystemDiagram.SourceModel
{
    /// <summary>
    /// The nested diagram class for the system diagram. The diagram that the RootDiagram contains is a
    /// SystemDiagramNestedDiagram. It is nested per the requirement from the framework to a pane.
    /// </summary>
    /// <KeepFilteredAttributesInGatewayInterop>false</KeepFilteredAttributesInGatewayInterop>
    public class SystemDiagramNestedDiagram : NestedDiagram, IParticipatesInSelectAll
    {
        #region Element Names

        /// <summary>
        /// Element name.
        /// </summary>
        private const string ElementName = "SystemDiagramNestedDiagram";

        #endregion Element Names

        /// <inheritdoc />
        public override MergeResult Merge(MergeScriptResolver resolver, System.Collections.Generic.IEnumerable<Element> toMerge)
        {
            // Merging is delegated to the root so that the root's rule for skipping nested
            // diagrams applies; it throws if there is no root ancestor.
            return GetFirstAncestorOfType<SystemDiagramRootDiagram>().Merge(resolver, toMerge);
        }

        /// <summary>
        /// Gets the XName of the element to be persist to disk.
        /// </summary>
        public override XName XmlElementName => XName.Get(ElementName, SystemDiagramNamespaceSchema.ParsableNamespaceName);

        /// <summary>
        /// Determines whether this element and its children are persisted into an XML file.
        /// </summary>
        public override bool DoNotGenerateThisElement(ElementGenerationOptions options)
        {
            // Returning false means this diagram is always persisted, whatever the generation
            // options.
            return false;
        }

        /// <summary>
        /// Factory method for create instances of the <see cref="SystemDiagramNestedDiagram"/> class at parse.  Element parsers created automatically by the 
        /// infrastructure (as opposed to being explicitly written as these manual parsers) use factory methods rather than constructors.  The parser infrastructure 
        /// locates the factory method by the parser attribute.  For this reason, the name must be the same as the element name.  (Actually, the name can be any valid C# 
        /// identifier; but this is just asking for trouble.) 
        /// 
        /// Once an instance of this class is created from the factory method, the parser calls the Initialize method; the actual properties are initialized either with
        /// overriden Initialize method or implicitly by later parser actions.
        /// </summary>
        /// <param name="elementCreateInfo">Contains information necessary to do parsing.</param>
        /// <returns>New <see cref="SystemDiagramNestedDiagram"/> instance.</returns>
        [XmlParserFactoryMethod(
            ElementName,
            SystemDiagramNamespaceSchema.ParsableNamespaceName)]
        public static SystemDiagramNestedDiagram Create(IElementCreateInfo elementCreateInfo)
        {
            // As with the other elements, parse creation runs Initialize before the parser sets
            // any properties.
            var fixture = new SystemDiagramNestedDiagram();
            fixture.Initialize(elementCreateInfo);
            return fixture;
        }

        #region Minimum size

        /// <summary>
        /// <para>Gets the value of the MinimumSize property</para>
        /// MinimumSize is a property for all NestedDiagram elements to be able to manipulate automatic scrolling in a Viewable behavior. 
        /// </summary>
        public override SMSize MinimumSize { get { return new SMSize(25, 25); } }


        #endregion Minimum size

        /// <summary>
        /// Helper to respond of the addition of a new Element (SystemDiagramNode) to the diagram.
        /// </summary>
        /// <param name="component">The element that was recently added.</param>
        protected override void OnComponentInserted(Element component)
        {
            // Nodes without a layout manager are skipped; the root diagram assigns one only when
            // the node is inserted there.
            if (component is ISystemDiagramContent node && node.LayoutManager != null)
            {
                node.LayoutManager.OnBoundsChanged();
            }

            // The layout is notified before the base handler runs, which is the reverse of the
            // removal order.
            base.OnComponentInserted(component);
        }

        /// <summary>
        /// Helper to respond to the removal of an Element (SystemDiagramNode) from the diagram.
        /// </summary>
        /// <param name="component">The component that was recently removed.</param>
        protected override void OnComponentRemoved(Element component)
        {
            // Layout is recalculated only while the owner is active, which avoids layout work
            // while the diagram is loading or being torn down.
            if (component is ISystemDiagramContent && Owner?.State == ElementState.Active)
            {
                // If neither this diagram nor its owner provides a layout manager, this call
                // throws a null reference exception.
                LayoutManager.OnBoundsChanged();
            }

            base.OnComponentRemoved(component);
        }

        /// <inheritdoc/>
        public virtual ISystemDiagramLayoutManager LayoutManager
        {
            get
            {
                // A locally assigned manager takes precedence over the one inherited from the
                // owner.
                if (_layoutManager != null)
                {
                    return _layoutManager;
                }

                if (Owner != null)
                {
                    if (Owner is ISystemDiagramContent content)
                    {
                        return content.LayoutManager;
                    }
                }
                return null;
            }

            set
            {
                // The change is transacted but not persisted, so undo restores the manager without
                // marking the file as changed.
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
        /// This is an optimization for the AutoLayoutManager - this diagram accounts for its child boundaries in its <see cref="LayoutManager" />
        /// so treat the SizeDelta as a no-op.
        /// </summary>
        public override void SizeDelta(MakeSpaceHelper helper, SMRect newBounds)
        {
        }

        /// <inheritdoc/>
        public virtual bool ManagesLayout => true;

        /// <summary>
        /// Makes sure that this object is valid.
        /// </summary>
        /// <param name="context">The validation context.</param>
        /// <returns>True if this element is valid; false if the element is invalid.</returns>
        public override bool CheckModel(ValidationContext context)
        {
            // A nested diagram may be detached, owned by a structure, or held inside a merge
            // script during paste.
            context.Assert(Owner == null || Owner is Structure || Owner is MergeScript, "invalid parent");
            return context.IsValid;
        }

        #region IParticipatesInSelectAll Members

        /// <summary>
        /// Gets enumeration of underlying elements.
        /// </summary>
        public virtual System.Collections.Generic.IEnumerable<Element> SelectableContent => Children.Cast<Element>();

        #endregion IParticipatesInSelectAll Members

        /// <summary>
        /// A null value here means the layout manager is inherited from the owner.
        /// </summary>
        private ISystemDiagramLayoutManager _layoutManager;
    }
}
