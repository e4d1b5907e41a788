using System.Collections.Generic;
using NationalInstruments.DynamicProperties;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.SystemDiagram.SourceModel;

namespace NationalInstruments.Restricted.MetaDiagram.SourceModel
{
    /// <summary>
    /// Abstract representation of a <see cref="NationalInstruments.MetaDiagram.SourceModel.ISystemDocumentContent"/>.
    /// </summary>
    public abstract class SystemDocumentNode : Node, NationalInstruments.MetaDiagram.SourceModel.ISystemDocumentContent, IAddStuffToMergeScripts
    {
        private OwnerComponentCollection _components;

        /// <summary>
        /// <see cref="DynamicProperties.PropertySymbol"/> that links this node to other SystemDocumentContent.
        /// </summary>
        public static readonly PropertySymbol SystemModelContentPropertySymbol =
            ExposeStaticProperty<SystemDocumentNode>(
                "SystemModelContent",
                obj => obj.SystemModelContent,
                (obj, value) => obj.SystemModelContent = (ISystemModelContent)value,
                SystemModelContentSerializer.InstanceNoThrow);
        
        /// <summary>
        /// <see cref="DynamicProperties.PropertySymbol"/> that determines if the document node is visible.
        /// </summary>
        public static readonly PropertySymbol IsContentVisiblePropertySymbol =
            ExposeStaticProperty<SystemDocumentNode>("IsContentVisible", obj => obj.IsContentVisible, (obj, value) => obj.IsContentVisible = (bool)value, PropertySerializers.BooleanSerializer, true);

        /// <summary>
        /// Gets the name of the SystemDocumentNode type.
        /// </summary>
        public abstract string ModelName { get; }

        private bool _isContentVisible = true;
        /// <summary>
        /// Initializes a new instance of the <see cref="SystemDocumentNode" /> class.
        /// </summary>
        protected SystemDocumentNode()
        {
            // The merge handler is created in both constructors because every merge override below
            // calls it without a null check.
            MergeSourceHandler = new MergeSourceHandler(this);
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="SystemDocumentNode" /> class.
        /// </summary>
        /// <param name="content">The SystemModelContent which represents the underlying SourceModel model.</param>
        protected SystemDocumentNode(ISystemModelContent content)
        {
            // Content is set before the merge handler, so the handler is constructed on a node
            // that already holds its content.
            SystemModelContent = content;
            MergeSourceHandler = new MergeSourceHandler(this);
        }

        /// <summary>
        /// Gets the elements inside of this element.
        /// </summary>
        public override IEnumerable<Element> Components
        {
            // The component collection is created on first access and reused after that.
            get { return _components ?? (_components = new OwnerComponentCollection(this)); }
        }

        /// <summary>
        /// Gets the <see cref="ISystemModelContent" /> associated with the node.
        /// </summary>
        public ISystemModelContent SystemModelContent { get; protected set; }
                
        /// <summary>
        /// Symbol changed to update this node.
        /// </summary>
        /// <param name="symbol">The symbol.</param>
        public virtual void OnSymbolChanged(DynamicPropertySymbol symbol)
        {
            DocumentModelUtilities.OnSymbolChanged(symbol, this);
        }

        /// <summary>
        /// Gets or sets a value indicating whether the node's content is visible.
        /// </summary>
        public bool IsContentVisible
        {
            get { return _isContentVisible; }
            set
            {
                // Only a real change is enlisted, so setting the same value adds no transaction
                // entry.
                if (_isContentVisible != value)
                {
                    // The old value is recorded before the field changes, so the transaction can
                    // restore it through the setter delegate.
                    TransactionRecruiter.EnlistPropertyItem(this, nameof(IsContentVisible), _isContentVisible, value, (val, _) => _isContentVisible = val, TransactionHints.Visual);
                    _isContentVisible = value;
                }
            }
        }

        /// <inheritdoc cref="Element.Validate"/>
        public virtual bool Validate(ValidationContext context)
        {
            // Validation always passes for this node type.
            return true;
        }

        /// <inheritdoc cref="Element.CheckModel"/>
        public override bool CheckModel(ValidationContext context)
        {
            return true;
        }

        /// <inheritdoc cref="Element.CanDelete"/>
        public override bool CanDelete => false;

        /// <summary>
        /// Finds the facade manager managing this facade.
        /// </summary>
        /// <returns>The facade manager for this object, if it exists.</returns>
        protected NationalInstruments.SourceModel.IFacade FindFacadeManager()
        {
            return DocumentModelUtilities.FindSystemModelFacade(this);
        }

        /// <inheritdoc cref="Element.Initialize"/>
        protected override void Initialize(IElementCreateInfo info)
        {
            base.Initialize(info);
            DocumentModelSerializationUtilities.ContentCreateHelper(info, this);
        }

        /// <inheritdoc cref="Node.CreateDocumentation"/>
        protected override IDocumentation CreateDocumentation()
        {
            return new Documentation();
        }

        internal IMergeSource MergeSourceHandler { get; set; }

        /// <inheritdoc cref=" NationalInstruments.SourceModel.IMergeSource.GetItemsToAddToBuilder"/>
        public override IEnumerable<MergeElement> GetItemsToAddToBuilder(bool isPrimary)
        {
            return MergeSourceHandler.GetItemsToAddToBuilder(isPrimary);
        }
        /// <inheritdoc cref="IMergeSource.ItemsToAddToSelection"/>
        public override IEnumerable<Element> ItemsToAddToSelection => MergeSourceHandler.ItemsToAddToSelection;
        /// <inheritdoc cref="IMergeSource.AddFusedParameters"/>
        public override void AddFusedParameters(MergeScriptBuilder builder)
        {
            MergeSourceHandler.AddFusedParameters(builder);
        }
        /// <inheritdoc cref="IMergeSource.ProcessItem"/>
        public override void ProcessItem(MergeScriptResolver resolver, IMergeTarget target, Element startingMergeLocation)
        {
            MergeSourceHandler.ProcessItem(resolver, target, startingMergeLocation);
        }
        
        /// <summary>
        /// Only content that is an Element is added to the merge script as an extra item; the
        /// result is Handled whether or not anything was added.
        /// </summary>
        public virtual MergeScriptAddResult AddElementToMergeScript(Element elementToAdd, MergeScriptApi api)
        {
            if (SystemModelContent is Element eSystemModelContent)
            {
                MergeHelpers.AddAdditionalItemToMergeScript(eSystemModelContent, api);
            }
            return MergeScriptAddResult.Handled;
        }
    }
}
