/*
 * Builds the view model for one card that shows a system-model element, and keeps the card in step
 * with changes to that element. The constructor finds the element's property mapper service and
 * registers the card as an observer. After that, each property change on the element is turned
 * into view-name notifications. A "DataType" change can set a flag that makes the card refresh its
 * command content once, when the user's edit completes. A "Messages" change is passed up to the
 * root view model. When the card is selected, a private element wrapping the content is added to
 * the selection, and that element adds the content to a merge script through the system model
 * facade.
 */
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.ContextualHelp;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.DynamicProperties;
using NationalInstruments.MetaDiagram.Design;
using NationalInstruments.MetaDiagram.SourceModel;
using NationalInstruments.MocCommon;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.SharedResourceCollections.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.SystemDiagram.Design;
using NationalInstruments.SystemDiagram.SourceModel;
using static NationalInstruments.SourceModel.StaticSystemModelContentExtensions;
using NationalInstruments.Design;

namespace NationalInstruments.SharedResourceCollections.Design
{
    /// <summary>
    /// A view model of a Shared Resource Collection card.
    /// </summary>
    public class CardViewModel : BaseCardViewModel, IProvideModelElementSelection
    {
        /// <summary>
        /// Turns model property names into the card's view names. It stays null when the content
        /// has no IPropertyMapperService, and then ModelPropertyChanged raises no view-name
        /// notifications.
        /// </summary>
        private readonly IUserFacingPropertyMapper _propertyMapper;
        private readonly IPropertyMapperService _service;
        private readonly ISystemModelContent _content;
        /// <summary>
        /// Set by a "DataType" view change and cleared only in UserModificationComplete, so several
        /// such changes within one user edit cause a single command refresh.
        /// </summary>
        private bool _shouldRefreshCommandContent;

        /// <summary>
        /// Constructor for the card view model.
        /// </summary>
        /// <param name="content">The model element shown by the card.</param>
        public CardViewModel(Element content) : base(content)
        {
            // The `as` cast yields null for an element that is not ISystemModelContent, and the
            // `?.` then skips the service lookup.
            _content = content as ISystemModelContent;
            // Only the first service found is used. With none, the mapper and the service both
            // remain null.
            var service = _content?.QueryService<IPropertyMapperService>().FirstOrDefault();
            if (service != null)
            {
                _service = service;
                _propertyMapper = service.UserFacingPropertyMapper;
            }

            // Registering as an observer is what makes ModelPropertyChanged run for changes on
            // this content.
            NotificationManager.AddObserver((Element)_content, this);
            Width = SharedResourceCollectionConstants.DefaultCardWidth;
            Height = SharedResourceCollectionConstants.DefaultCardHeight;
        }

        /// <inheritdoc />
        public override ISystemModelContent SystemModelContent => _content;

        /// <inheritdoc />
        public override IFacade FindFacadeManager() => SystemModelContent.FindSystemModelFacade();

        /// <inheritdoc />
        public override IUserFacingPropertyMapper PropertyMapper => _propertyMapper;

        /// <inheritdoc />
        public override IPropertyMapperService CardService => _service;

        /// <summary>
        /// The content of a card is always visible.
        /// </summary>
        public override bool IsContentVisible => true;

        /// <summary>
        /// All cards are selectable.
        /// </summary>
        public override bool IsSelectable(PlatformVisual source) => true;

        /// <inheritdoc />
        public override void ModelPropertyChanged(Element modelElement, string propertyName, TransactionItem transactionItem)
        {
            base.ModelPropertyChanged(modelElement, propertyName, transactionItem);
            if (ReferenceEquals(modelElement, SystemModelContent))
            {
                // One model property can map to zero, one or several view names. A null mapper or
                // a null result gives an empty loop.
                var viewNames = _propertyMapper?.GetViewNamesForSymbol(propertyName);
                foreach (var viewName in viewNames ?? Enumerable.Empty<string>())
                {
                    ResourcePropertyChanged(viewName);
                    // The base notification is raised again under the view name so that anything
                    // bound to the view name also updates.
                    base.ModelPropertyChanged(modelElement, viewName, transactionItem);
                    if (viewName == "DataType")
                    {
                        // The old and new values are only read from a
                        // DynamicPropertyTransactionItem. For any other transaction item both are
                        // null, the skip test below fails, and the refresh flag gets set.
                        var oldValue = (transactionItem as DynamicPropertyTransactionItem)?.SymbolValueUpdate.OldValue;
                        var newValue = (transactionItem as DynamicPropertyTransactionItem)?.SymbolValueUpdate.NewValue;
                        if (oldValue is NationalInstruments.DataTypes.ValriTor oldValriTor && newValue is NationalInstruments.DataTypes.ValriTor newValriTor
                            && oldValriTor.IsFixedSizeArray() && newValriTor.IsFixedSizeArray()
                            && oldValriTor.GetElementType() == newValriTor.GetElementType())
                        {
                            // This skips the refresh when a fixed-size array changes but keeps its
                            // element type, for example a resize that leaves the element type the
                            // same. A change of element type, or a change to or from a non-array,
                            // falls through and sets the flag.
                            continue;
                        }

                        _shouldRefreshCommandContent = true;
                    }
                }

                // This test uses the model property name, not a mapped view name, so it works even
                // when there is no mapper.
                if (propertyName == "Messages")
                {
                    // The message change is only forwarded when the parent is the shared resource
                    // collection root; under any other parent it is dropped.
                    if (ParentViewModel is SharedResourceCollectionRootViewModel root)
                    {
                        root.NotifyOfMessageChange();
                    }
                }
            }
        }

        /// <inheritdoc />
        protected override void UserModificationComplete()
        {
            base.UserModificationComplete();
            // The refresh deferred from ModelPropertyChanged happens here, then the flag is reset
            // so that the next edit starts clean.
            if (_shouldRefreshCommandContent)
            {
                EditSite?.RefreshCommandContent();
                _shouldRefreshCommandContent = false;
            }
        }

        /// <inheritdoc />
        protected override void OnCreateContextMenu(CreateContextMenuRoutedEventArgs args)
        {
            base.OnCreateContextMenu(args);
            // Items are only added when this card raised the menu event, so events from other view
            // models get no card items from here.
            if (ReferenceEquals(args.ViewModelSource, this))
            {
                args.AllowMultipleSelectionContextMenu = true;
                // The menu items are built from the first selected view model only, even though
                // multiple selection is allowed.
                args.AddCommands(GetContextMenuItems(args.Selection.First()));
            }
        }

        /// <summary>
        /// Gets the context menu items for this card.
        /// </summary>
        /// <returns>The context menu items.</returns>
        protected IEnumerable<ShellCommandInstance> GetContextMenuItems(IViewModel viewModel)
        {
            // The iterator is lazy and yields nothing unless the view model is an
            // ISystemDocumentContentViewModel and the service agrees to build a menu for its
            // content.
            if (viewModel is ISystemDocumentContentViewModel documentContentViewModel && ContextMenuItemsService.ShouldGenerateMenuForContent(documentContentViewModel, documentContentViewModel.Element as ISystemModelContent))
            {
                foreach (var contextMenuItem in ContextMenuItemsService.GetItems(documentContentViewModel, documentContentViewModel.Element as ISystemModelContent))
                {
                    yield return contextMenuItem;
                }
            }
        }

        /// <inheritdoc />
        public override void CreateContextHelpServices()
        {
            base.CreateContextHelpServices();
            // These services are registered after the base ones, so help requests for this card
            // are answered by the system diagram help services.
            SetService<IContextHelpInfoService>(new SystemDiagramContextHelpInfoService(this));
            SetService<IContextHelpDynamicContentService>(new SystemDiagramContextHelpDynamicContentService(this));
        }

        /// <inheritdoc />
        public void AddToSelection(ElementSelection selection)
        {
            // A wrapper around the content goes into the selection, not the card or its element,
            // so that the selection can feed the merge script.
            selection.SelectedElements.Add(new SerializableSystemModelElement(this.SystemModelContent));
        }

        /// <summary>
        /// The element carried in a card selection. It is never generated into source and adds no
        /// selection or builder items. Its only work is AddFusedParameters, which adds the wrapped
        /// content to a merge script.
        /// </summary>
        private class SerializableSystemModelElement
            : Element, IMergeSource
        {
            /// <summary>
            /// A transient property symbol, used to keep one MergeScriptBuilderGlue on each
            /// MergeScriptBuilder.
            /// </summary>
            private static readonly PropertySymbol MergeScriptWrapperSymbol = new PropertySymbol(
                "MergeScriptWrapper",
                null,
                typeof(MergeScriptBuilderGlue),
                typeof(MergeSourceHandler),
                PropertySymbolAttributes.Transient);

            public SerializableSystemModelElement(ISystemModelContent content)
            {
                SystemModelContent = content;
            }

            public ISystemModelContent SystemModelContent { get; }

            public IEnumerable<Element> ItemsToAddToSelection => Enumerable.Empty<Element>();

            public IEnumerable<MergeElement> GetItemsToAddToBuilder(bool isPrimary) => Enumerable.Empty<MergeElement>();

            /// <summary>
            /// Always returning true keeps this wrapper out of element generation.
            /// </summary>
            public override bool DoNotGenerateThisElement(ElementGenerationOptions options) => true;

            /// <inheritdoc />
            public override IElementServices ElementServices => ((Element)SystemModelContent)?.ElementServices;

            /// <summary>
            /// Wraps a regular MergeScriptBuilder in a MergeScriptApi that is kept on the builder.
            /// </summary>
            /// <param name="builder">The MergeScriptBuilder.</param>
            /// <returns>The MergeScriptApi.</returns>
            protected virtual MergeScriptApi WrapMergeScriptBuilder(MergeScriptBuilder builder)
            {
                // The first call on a builder creates the glue and stores it on that builder.
                // Later calls on the same builder get the same glue back.
                var glue = builder.GetPropertyValue(MergeScriptWrapperSymbol) as MergeScriptBuilderGlue;
                if (glue == null)
                {
                    glue = new MergeScriptBuilderGlue(builder);
                    builder.SetPropertyValue(MergeScriptWrapperSymbol, glue);
                }

                return glue;
            }

            public void AddFusedParameters(MergeScriptBuilder builder)
            {
                // The facade is looked up from the content on every call, and the content is added
                // to the script through the cached wrapper.
                var facade = this.SystemModelContent.FindSystemModelFacade();
                var apiWrapper = WrapMergeScriptBuilder(builder);
                facade.AddElementToMergeScript((Element)SystemModelContent, apiWrapper);
            }

            public void ProcessItem(MergeScriptResolver resolver, IMergeTarget target, Element startingMergeLocation)
            {
            }

            /// <summary>
            /// Adapts a MergeScriptBuilder to MergeScriptApiBase and supplies the two DPath values
            /// that the base API reads.
            /// </summary>
            private class MergeScriptBuilderGlue
                        : MergeScriptApiBase
            {
                public MergeScriptBuilderGlue(MergeScriptBuilder builder)
                    : base(builder)
                {
                }

                public override string RootSuperimpositionDPath => "=EnvoySuperimpositionContainer/=MappingManager/=Mapping[@ProductName = 'Root Superimposition']";

                public override string MappingManagerDPath => "=EnvoySuperimpositionContainer/=MappingManager";
            }
        }
    }
}
