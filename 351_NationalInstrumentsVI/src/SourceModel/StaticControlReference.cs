using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Threading.Tasks;
using System.Xml.Linq;
using NationalInstruments.CommonModel;
using NationalInstruments.Compiler;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir;
using NationalInstruments.Dfir.Plugin;
using NationalInstruments.DynamicProperties;
using NationalInstruments.Linking;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.PanelCommon.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.SourceModel.Persistence;
using DataAccessor = NationalInstruments.MocCommon.SourceModel.DataAccessor;
using Direction = NationalInstruments.SourceModel.Direction;

namespace NationalInstruments.VI.SourceModel
{
    /// <summary> Node representing a reference to a control. </summary>
    public class StaticControlReference : NationalInstruments.SourceModel.Node, IVisualModelReference, ISizeToContentModel, IDfirBuilderNodeProvider, IQualifiedSource, IDependencyTargetExportChanged
    {
        internal const string ElementName = "ControlReference";
        private NationalInstruments.SourceModel.VisualModel _sourceContent = null;
        private NodeTerminal _controlReferenceTerminal;
        private bool _sizeToContent = true;
        private DependencyCollection _dependencies;

        private const float DefaultHeight = 20;

        private static readonly PropertySymbol HasOriginalSourceControlFromCopySymbol = ExposeAttachedProperty(
            XName.Get("HasOriginalSourceControlFromCopy", VirtualInstrumentNamespaceSchema.ParsableNamespaceName),
            PropertySerializers.NullSerializer,
            false,
            typeof(bool),
            PropertySymbolAttributes.ExpandByDefaultToNext);
        
        /// <summary>
        /// Gets the <see cref="IPropertySymbol"/> that represents the source model identifier exposed by this element.
        /// </summary>
        public static readonly PropertySymbol SourceIdentifierSymbol = ExposeStaticProperty<StaticControlReference>(
            "SourceControl",
            obj => obj.SourceVisual,
            (obj, value) => obj.SourceVisual = (VisualModel)value,
            new UniqueIdReferenceSerializer(),
            null);

        /// <summary>
        /// The <see cref="IPropertySymbol"/> that represents the size to content of this element.
        /// </summary>
        public static readonly PropertySymbol SizeToContentSymbol = ExposeStaticProperty<StaticControlReference>(
            "SizeToContent",
            obj => obj.SizeToContent,
            (obj, value) => obj.SizeToContent = (bool)value,
            PropertySerializers.BooleanSerializer,
            true);

        /// <summary>
        /// Gets the <see cref="NodeTerminal"/> that represents the output terminal of the control reference node.
        /// </summary>
        public NodeTerminal OutputTerminal => _controlReferenceTerminal;

        private static readonly Action<IQualifiedSource, DependencyCollection> _setDependencyCollection = (s, d) =>
                                                                                                           ((StaticControlReference)s)._dependencies = d;

        /// <summary> Gets a string that uniquely identifies the document element associated with this instance in
        /// XML documents. </summary>
        /// <remarks> This property must be overridden in derived classes to indicate the element to be written as
        /// part of the document.
        /// Also, a parsing method must be attached to the element for it to be parsed. This can be done by
        /// adding an attribute to the parsing method (<see cref="XmlParserFactoryMethodAttribute"/>). </remarks>
        public override XName XmlElementName => XName.Get(ElementName, VirtualInstrumentNamespaceSchema.ParsableNamespaceName);

        /// <inheritdoc />
        protected override IDocumentation CreateDocumentation()
        {
            return new ControlReferenceNodeDocumentation(Host, this);
        }

        /// <inheritdoc cref="IVisualModelReference"/>
        public NationalInstruments.SourceModel.VisualModel SourceVisual
        {
            get => _sourceContent;
            set
            {
                if (!ReferenceEquals(_sourceContent, value))
                {
                    // The old source must drop this node and the new one must list it before the
                    // field changes, so that deleting either control finds the right associated
                    // elements; null is allowed on both sides.
                    _sourceContent?.RemoveAssociatedElement(this);
                    value?.AddAssociatedElement(this);

                    // The previous control is kept so the transaction item can restore it on undo;
                    // the callback only resets the field and does not redo the associated-element
                    // bookkeeping.
                    var sourceControlToDelete = _sourceContent;
                    _sourceContent = value;
                    // Runs after the field is assigned so the dependency reflects the new control
                    // type. SourceVisual is read without a null check here, so assigning null
                    // depends on GetControlType accepting a null receiver.
                    TypeAppearanceDependency.CreateOrUpdateTypeAppearanceDependency(this, SourceVisual.GetControlType());

                    TransactionRecruiter.EnlistPropertyItem(this, "SourceVisual", sourceControlToDelete, value,
                        delegate(NationalInstruments.SourceModel.VisualModel t, TransactionItemCallbackReason e)
                        {
                            _sourceContent = t;
                        }, TransactionHints.Semantic);
                }
            }
        }

        /// <inheritdoc cref="IVisualModelReference"/>
        public bool ShouldDeleteWhenSourceVisualIsDeleted { get; } = true;

        /// <summary>
        /// Gets and sets a value indicating whether the node will size to content.
        /// This is true by default. The only time this property should be false is during paste operations.
        /// This is because it is impossible to fully copy StaticControlReferences because the original control
        /// must be referenced in a post parse fixup.
        /// The <see cref="SizeToContent"/> setter enlists the change with the transaction recruiter so
        /// that it is undoable.  The setter is public so that the element can be copied and pasted when it does
        /// not size to content.
        /// </summary>
        public bool SizeToContent
        {
            get => _sizeToContent;
            set
            {
                // Assigning the current value does nothing and enlists no transaction item, so
                // repeated sets do not pile up undo entries.
                if (_sizeToContent != value)
                {
                    var previousValue = _sizeToContent;
                    _sizeToContent = value;

                    // The hint is Visual rather than Semantic because sizing affects only layout,
                    // not what the node references.
                    TransactionRecruiter.EnlistPropertyItem(this, "SizeToContent", previousValue, value,
                        delegate(bool v, TransactionItemCallbackReason _)
                        {
                            _sizeToContent = v;
                        }, TransactionHints.Visual);
                }
            }
        }

        /// <inheritdoc cref="Element.Components"/>
        public override IEnumerable<Element> Components
        {
            get { yield return _controlReferenceTerminal; }
        }

        /// <inheritdoc/>
        protected override void OnFirstAttach()
        {
            base.OnFirstAttach();

            // While parsing, SourceVisual is still unset until the post-parse fixup resolves the
            // identifier, so the dependency is left to the parse-complete fixup in that case.
            if (SourceVisual != null)
            {
                TypeAppearanceDependency.CreateOrUpdateTypeAppearanceDependency(this, SourceVisual.GetControlType());
            }
        }

        /// <summary> Factory method for creating an instance of Control Reference from XML. </summary>
        [XmlParserFactoryMethod(ElementName, VirtualInstrumentNamespaceSchema.ParsableNamespaceName)]
        public static StaticControlReference Create(IElementCreateInfo elementCreateInfo)
        {
            var result = new StaticControlReference();
            result.Initialize(elementCreateInfo);
            return result;
        }

        /// <inheritdoc />
        protected override void Initialize(IElementCreateInfo info)
        {
            base.Initialize(info);

            // The height is fixed before the terminal is created so the hotspot is built against
            // the initial size; the width is read as it stands at this point.
            Height = DefaultHeight;

            // Note that this uses TerminalSize.Small because of the requirements for
            // hotspots creation.
            _controlReferenceTerminal = new NodeTerminal(Direction.Output, SolvaNia.Void, "control reference", TerminalHotspots.CreateOutputTerminalHotspot(
                    TerminalSize.Small, Width, 0));

            OnComponentInserted(_controlReferenceTerminal);
            // Everything that depends on the referenced control is deferred, because the control
            // may be parsed after this node and is only resolved by a post-parse fixup.
            if (info.ForParse)
            {
                // The hotspot depends on Width, which is only final once the shape is known after
                // parsing, so the view is rebuilt at that point.
                info.FixupRegistrar.RegisterPostParseFixup(
                    this,
                    delegate { EnsureView(EnsureViewHints.Shape); });

                info.FixupRegistrar.RegisterParseCompleteFixup(
                    this,
                    (element, services) =>
                    {
                        TypeAppearanceDependency.CreateOrUpdateTypeAppearanceDependency(this, SourceVisual.GetControlType());
                    }, "TypeAppearanceDependencyFixupName");

                // The type appearance dependency must be created after the array viewer type
                // fixup, so that the control type it reads is already final.
                info.FixupRegistrar.AddParseCompleteFixupOrder("ArrayViewerModelArrayTypeFixup",
                                                               "TypeAppearanceDependencyFixupName");
            }
        }

        /// <summary>
        /// Ensures that the visual for the element is correct. This will primarily be invoked after parsing is
        /// complete.
        /// </summary>
        /// <param name="hints">Indicates what aspects of the view need to be ensured.</param>
        public override void EnsureView(EnsureViewHints hints)
        {
            base.EnsureView(hints);

            if (_controlReferenceTerminal != null)
            {
                // Rebuilt on every EnsureView so the output terminal stays on the right edge when
                // the width changes.
                _controlReferenceTerminal.Hotspot = TerminalHotspots.CreateOutputTerminalHotspot(
                    TerminalSize.Small,
                    Width,
                    0);
            }
        }

        /// <inheritdoc/>
        public DependencyCollection Dependencies
        {
            get
            {
                // Created lazily on first access; the setter delegate lets DependencyCollection
                // replace the stored instance later.
                if (_dependencies == null)
                {
                    _dependencies = DependencyCollection.Create(this, _setDependencyCollection);
                }

                return _dependencies;
            }
        }

        /// <inheritdoc />
        public override IEnumerable<MergeElement> GetItemsToAddToBuilder(bool isPrimary)
        {
            // FrontPanels get special handling and are added in the configurator
            if (SourceVisual is FrontPanel)
            {
                return Enumerable.Empty<MergeElement>();
            }

            // Merge elements are placed relative to the VI's unplaced front-panel items, so a
            // pasted reference brings its control along even when the panel itself was not copied.
            var path = DPath.CreatePathBetweenElements(this, VirtualInstrument.GetVirtualInstrument(SourceVisual).FrontPanelUnplacedItems).ToString();
            var items = SourceVisual.ItemsToAddToSelection
                .Select(item => new MergeElement(item, path));
            var referenceSourceItems = SourceVisual.GetItemsToAddToBuilder(true);
            return new MergeElement(SourceVisual, path)
                .ToEnumerable()
                .Concat(items)
                .Concat(referenceSourceItems);
        }

        /// <inheritdoc />
        public override void ProcessItem(MergeScriptResolver resolver, IMergeTarget target, Element startingMergeLocation)
        {
            resolver.RegisterMergeCompleteCallback(() =>
            {
                // The flag is read once and cleared at once, so it never survives past this paste
                // or gets serialized later.
                var hasOriginalControlOnCopy = (bool)this.GetPropertyValue(HasOriginalSourceControlFromCopySymbol);
                this.ClearPropertyValue(HasOriginalSourceControlFromCopySymbol);

                // no point in fixing if we were pasting the reference by itself
                if (hasOriginalControlOnCopy && !DidUserSelectAndCopyDataAccessor(resolver, SourceVisual))
                {
                    var oldControlId = FindOldIdFromDictionary(resolver.OldToNewIds, SourceVisual.Identifier);

                    // if we didn't select the original control we need to change what the reference refers to
                    ChangeReferenceToOriginalControlAndDeletePastedControl(oldControlId);
                }
            });
        }

        /// <summary>
        /// Since source content can only be set once and does not take into consideration if the idDictionary has
        /// been updated, we need to find the old model id using the new model id.  This uses a reversed lookup to
        /// what the resolver offers.
        /// </summary>
        private static ContentId FindOldIdFromDictionary(Dictionary<ContentId, ContentId> oldToNewIds,
            ContentId newId)
        {
            // Reverse lookup: the first pair whose new id matches gives the old id. When nothing
            // matches, the default key comes back and the new id is returned unchanged.
            var result = oldToNewIds.FirstOrDefault(
                item => item.Value == newId).Key;

            return result.IsDefault() ? newId : result;
        }

        private static bool DidUserSelectAndCopyDataAccessor(MergeScriptResolver resolver, NationalInstruments.SourceModel.VisualModel model)
        {
            var dataAccessor = model
                .ToBindable()
                .GetDefaultPropertyDataItem()?
                .DataAccessors
                .FirstOrDefault();
            // A control counts as copied by the user only when its first data accessor was parsed
            // as a primary merge item; a control without a default data item is treated as not
            // copied.
            return dataAccessor != null && resolver.ParsedElements.Any(element =>
                IsMergeItemEqualToDataAccessorAndPrimary(element, dataAccessor));
        }

        private static bool IsMergeItemEqualToDataAccessorAndPrimary(ParsedMergeItem element, DataAccessor dataAccessor)
        {
            return ReferenceEquals(element.Element, dataAccessor) && element.Item.IsPrimary;
        }

        private void ChangeReferenceToOriginalControlAndDeletePastedControl(ContentId originalReferredControlId)
        {
            // When the original id is no longer in the dictionary the pasted control is kept and
            // the reference stays on it.
            if (TransactionRecruiter.IdentifierDictionary.TryGetValue(originalReferredControlId, out var originalModel))
            {
                // SourceVisual is reassigned before the duplicate is deleted, so this node is no
                // longer associated with the duplicate when it is removed.
                var redundantModel = SourceVisual;
                SourceVisual = originalModel as NationalInstruments.SourceModel.VisualModel;
                DeleteRedundantModel(redundantModel);
            }
        }

        private static void DeleteRedundantModel(UIModel redundantModel)
        {
            if (!redundantModel.IsDetachedOrDetaching())
            {
                // The owner may itself be the context, or the context may sit higher in the tree;
                // the model's context is looked up before Delete detaches it.
                var context = redundantModel.Owner as IUIModelContext
                              ?? redundantModel.Owner.GetFirstAncestorOfType<IUIModelContext>();

                redundantModel.Delete();

                context.RemoveFromContext(new Tuple<UIModel, IUIModelContext>(redundantModel, null).ToEnumerable());
            }
        }

        /// <inheritdoc />
        public virtual NationalInstruments.Dfir.Node BuildDfirNode(PluginNodeTerminalInfo terminalInfo, NationalInstruments.Compiler.IPluginNodeDfirBuilderHelper helper)
        {
            // A control reference node could point to any of the VI's front panel elements,
            // including the front panel itself, so we must handle all possible cases here.
            return ((VirtualInstrument)Definition).FrontPanel.BuildControlReferenceDfirNode(this, terminalInfo, helper);
        }

        /// <summary>
        /// Custom serializer and parser for the source control identifier property for the control reference node.
        /// </summary>
        private class UniqueIdReferenceSerializer : BasePlatformFrameworkPropertySerializer
        {
            public override void Generate(SerializablePropertySymbol symbol, IElementPropertyGenerator generator, object value)
            {
                string propertyValue;

                // Copy and binding write a qualified name so the target can be matched across
                // documents; ordinary saves write only the local identifier.
                if (generator.GenerationReason == GenerationReason.Copy ||
                    generator.GenerationReason == GenerationReason.Binding)
                {
                    ExtendedQualifiedName sourceContentName = GetExtendedQualifiedName(value as Content);
                    propertyValue = sourceContentName.ToString();
                }
                else
                {
                    // Only Content can be saved by identifier; any other value, null included,
                    // throws here.
                    propertyValue = value is Content content ? content.Identifier.ToParsableString() :
                        throw new InvalidOperationException($"{nameof(value)} must be of type {nameof(Content)}");
                }

                generator.WriteValue(propertyValue);
            }

            [SuppressMessage("Style", "IDE0062:Make local function 'static'", Justification = "Bad automated suggestion; would break functionality")]
            public override bool TryParse(SerializablePropertySymbol symbol, IElementPropertyParser parser, out object value)
            {
                value = null;
                try
                {
                    ContentId id = ParseIdentifier(parser, out var extendedToken);

                    // A front-panel reference is resolved to the panel of the VI it lands in, not
                    // by identifier, because the panel has no copied counterpart.
                    if (IsPastingPanelReference(extendedToken))
                    {
                        parser.RegisterPostParseFixup((referenceNode, services) =>
                        {
                            FindAndReferenceToFrontPanel(referenceNode, symbol);
                        });
                        return true;
                    }

                    var idContainer = new IdContainer(id);
                    if (parser.ParseReason == ParseReason.Copy)
                    {
                        // During copy the id is registered so the resolver can rewrite it to the
                        // new id before the post-parse fixup reads the container.
                        parser.RegisterIdentifierFixup(idContainer);
                    }

                    parser.RegisterPostParseFixup((element, services) =>
                        FindAndReferenceToElementByIdentifier(symbol, services, element, idContainer, extendedToken));
                    return true;
                }
                catch (Exception ex) when (ExceptionHelper.ShouldExceptionBeCaught(ex))
                {
                    return false;
                }
            }

            private static void FindAndReferenceToFrontPanel(Element controlReferenceNode, SerializablePropertySymbol symbol)
            {
                FrontPanel frontPanel = VirtualInstrument.GetVirtualInstrument(controlReferenceNode).FrontPanel;
                controlReferenceNode.SetPropertyValue(symbol, frontPanel);
            }

            private static void FindAndReferenceToElementByIdentifier(SerializablePropertySymbol symbol,
                IElementServices services, Element element, IdContainer idContainer, ExtendedQualifiedName extendedToken)
            {
                var transactionServices = services.GetTransactionServices();
                FindAndReferenceToElementByIdentifierCore(element, idContainer.Identifier, symbol, transactionServices);
                bool foundReferencedElement = HasOriginalReferencedElement(extendedToken, transactionServices);
                // Recorded on the pasted node so ProcessItem can decide after the merge whether to
                // redirect the reference to the original control.
                element.SetPropertyValue(HasOriginalSourceControlFromCopySymbol, foundReferencedElement);
            }

            private static bool IsPastingPanelReference(ExtendedQualifiedName extendedToken)
            {
                return extendedToken.HasExtraInfo && extendedToken.ExtraInfo.Contains(Constants.NativeFrontPanel);
            }

            private static ExtendedQualifiedName GetExtendedQualifiedName(Content content)
            {
                if (content?.XmlElementName == null)
                {
                    return ExtendedQualifiedName.Empty;
                }

                var project = Project.GetProject(content);
                var contentKind = content.XmlElementName.ToString();

                // This is a special case where the copied element is not part of a project so it does not have a GUID.
                if (project == null
                    || content.ElementServices.ReferencingEnvoy == null)
                {
                    return ExtendedQualifiedName.CreateName(
                        QualifiedName.Empty, string.Empty, contentKind, content.Identifier);
                }

                var baseExtendedName =
                    content.ElementServices.ReferencingEnvoy.CreateSubContentExtendedQualifiedName(
                        content.Identifier,
                        project.Guid.ToString());

                return ExtendedQualifiedName.CreateName(
                    baseExtendedName.Name,
                    baseExtendedName.OwningComponentRuntimeName,
                    contentKind,
                    baseExtendedName.SourceModelId,
                    baseExtendedName.SubpartId);
            }

            private static void FindAndReferenceToElementByIdentifierCore(
                Element owner,
                ContentId id,
                PropertySymbol symbol,
                ITransactionServices services)
            {
                Content content = null;
                if (services?.TransactionRecruiter.IdentifierDictionary.TryGetValue(id, out content) == true)
                {
                    owner.SetPropertyValue(symbol, content);
                }
            }

            private static ContentId ParseIdentifier(IElementPropertyParser parser, out ExtendedQualifiedName extendedToken)
            {
                if (parser.ParseReason == ParseReason.Copy)
                {
                    if (!ExtendedQualifiedName.TryCreateFromEncodedString(parser.PropertyValue, out extendedToken))
                    {
                        throw new InvalidParseException("Failed to parse property with value " + parser.PropertyValue);
                    }
                    return extendedToken.SourceModelId;
                }
                else
                {
                    // Non-copy parses carry no extended token, so the empty token later makes
                    // HasOriginalReferencedElement return false.
                    extendedToken = ExtendedQualifiedName.Empty;
                    return ContentId.Parse(parser.PropertyValue);
                }
            }

            private static bool HasOriginalReferencedElement(ExtendedQualifiedName token,
                ITransactionServices services)
            {
                if (token.IsEmpty)
                {
                    return false;
                }

                if (services?.TransactionRecruiter.IdentifierDictionary.TryGetValue(token.SourceModelId, out var content) == true
                    && content is UIModel control)
                {
                    var currentToken = GetExtendedQualifiedName(content);
                    // A match requires a control that supports references and whose current
                    // qualified name equals the copied one; an equal identifier from another
                    // project or document does not count.
                    if (control.IsControlReferenceSupported()
                        && currentToken != ExtendedQualifiedName.Empty
                        && currentToken == token)
                    {
                        return true;
                    }
                }

                return false;
            }
        }

        /// <inheritdoc />
        public Task OnExportsChangedAsync(Envoy envoy, ExportsChangedData data)
        {
            if (!this.ShouldProcessExportChange(envoy, data)) 
                return AsyncHelpers.CompletedTask;

            // On resolve, or when the type appearance changes, this node's own dependency is
            // re-announced, because this node's dependency decides whether it is valid.
            if (data.IsForResolve || data.HasChangedProperty("TypeAppearanceProperty"))
            {
                // Although the original TADs may have been updated, 
                // we have to update the one on this node because it decides whether it is valid.
                TransactionRecruiter.EnlistPropertyChanged(this, "TypeAppearanceProperty");
            }

            return AsyncHelpers.CompletedTask;
        }
    }
}
