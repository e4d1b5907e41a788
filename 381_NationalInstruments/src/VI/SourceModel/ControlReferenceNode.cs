/*
 * Models a diagram node that points at a visual model, either a control or a whole front panel,
 * and exposes one output terminal for that reference. The SourceVisual setter keeps the referenced
 * model's list of associated elements in step with this node and records each change in the
 * current transaction. The nested serializer writes the reference as an extended qualified name or
 * a plain identifier, and on parse it defers resolution to post-parse fixups that look the
 * identifier up once all elements exist. On paste, a fixup records in an attached flag whether the
 * originally referenced control still exists with the same name. After the merge completes,
 * ProcessItem reads and clears that flag and may repoint the node to the original control and
 * delete the pasted copy.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.DynamicProperties;
using NationalInstruments.Linking;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.PanelCommon.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.SourceModel.Persistence;
using Project = NationalInstruments.SourceModel.Envoys.Project;

namespace NationalInstruments.VI.SourceModel
{
    /// <summary>
    /// Represents a control reference in a source model.
    /// </summary>
    /// <RemarksForInternalTypes>
    /// This type has no remarks.
    /// </RemarksForInternalTypes>
    public class ControlReferenceNode : Node, IVisualModelReference, ISizeToContentModel
    {
        #region Members

        /// <summary>
        /// The name of the element.
        /// </summary>
        public const string ElementName = "ControlReference";

        /// <summary>
        /// Attached flag set by FindAndReferenceToElementByIdentifier during a paste fixup, then
        /// read and cleared by the merge-complete callback in ProcessItem; it defaults to false, so
        /// a node parsed without that fixup never triggers the swap back to the original control.
        /// </summary>
        static readonly PropertySymbol HasOriginalSourceControlFromCopySymbol = ExposeAttachedProperty(
            XName.Get("HasOriginalSourceControlFromCopy", Namespaces.VI),
            PropertySerializers.NullSerializer,
            false);

        /// <summary>
        /// The property symbol for the source content.
        /// </summary>
        public static readonly PropertySymbol SourceIdentifierSymbol =
            ExposeStaticProperty<ControlReferenceNode>(
                "SourceControl",
                obj => obj.SourceVisual,
                (obj, value) => obj.SourceVisual = (VisualModel) value,
                new UniqueIdReferenceSerializer());

        /// <summary>
        /// The property symbol for the size to content setting.
        /// </summary>
        public static readonly PropertySymbol SizeToContentSymbol =
            ExposeStaticProperty<ControlReferenceNode>(
                "SizeToContent",
                obj => obj.SizeToContent,
                (obj, value) => obj.SizeToContent = (bool) value,
                PropertySerializers.BooleanSerializer,
                true);

        /// <summary>
        /// The height of the control reference node.
        /// </summary>
        private const float DefaultHeight = 20;

        /// <summary>
        /// Backing field for SourceVisual; the transaction rollback lambda in the setter writes
        /// this field directly, bypassing the association updates.
        /// </summary>
        private VisualModel _sourceContent;
        /// <summary>
        /// Created in Init and null before that, which is why EnsureView checks it and Components
        /// may yield null on an uninitialized node.
        /// </summary>
        private NodeTerminal _controlReferenceTerminal;
        /// <summary>
        /// Starts true to match the default value declared on SizeToContentSymbol.
        /// </summary>
        private bool _sizeToContent = true;

        ///<summary>
        ///Gets the value of the source content.
        ///</summary>
        /// <RemarksForInternalTypes>
        /// This member has no remarks.
        /// </RemarksForInternalTypes>
        public VisualModel SourceVisual
        {
            get
            {
                return _sourceContent;
            }

            set
            {
                // Assigning the same model returns without touching associations, so no empty
                // transaction item is enlisted.
                if (_sourceContent != value)
                {
                    VisualModel oldItem = _sourceContent;

                    // The old model must drop this node before the new one gains it, so a node is
                    // listed on at most the model it currently references.
                    if (_sourceContent != null)
                    {
                        _sourceContent.RemoveAssociatedElement(this);
                    }

                    if (value != null)
                    {
                        value.AddAssociatedElement(this);
                    }

                    _sourceContent = value;

                    // Enlisted after the field changes, with the old and new values, under the
                    // Semantic hint so the change counts as a content edit rather than a visual
                    // one.
                    TransactionRecruiter.EnlistPropertyItem(
                        this,
                        "SourceVisual",
                        oldItem,
                        value,
                        (t, e) => _sourceContent = t,
                        TransactionHints.Semantic);
                }
            }
        }

        /// <inheritdoc/>
        public override XName XmlElementName => XName.Get(ElementName, Namespaces.VI);

        #endregion

        #region Construction / Destruction

        /// <summary>
        /// Initializes a new instance of the <see cref="ControlReferenceNode"/> class.
        /// </summary>
        /// <RemarksForInternalTypes>
        /// This member has no remarks.
        /// </RemarksForInternalTypes>
        public ControlReferenceNode()
        {
        }

        /// <summary>
        /// Creates a source model element from the specified creation info.
        /// </summary>
        /// <param name="elementCreateInfo">An object containing element
        /// creation information.</param>
        /// <returns>The created element.</returns>
        /// <RemarksForInternalTypes>
        /// This member has no remarks.
        /// </RemarksForInternalTypes>
        [XmlParserFactoryMethod(ElementName, Namespaces.VI)]
        public static ControlReferenceNode Create(IElementCreateInfo elementCreateInfo)
        {
            // Parser entry point registered through the factory attribute; Init must run before
            // the node is used, because it builds the terminal and registers the parse fixup.
            var controlReferenceNode = new ControlReferenceNode();
            controlReferenceNode.Init(elementCreateInfo);
            return controlReferenceNode;
        }

        /// <inheritdoc/>
        protected override IDocumentation CreateDocumentation()
        {
            return new ControlReferenceNodeDocumentation(this);
        }

        /// <summary>
        /// Initializes the Control Reference node.
        /// </summary>
        /// <param name="info">An object containing element creation information.</param>
        /// <RemarksForInternalTypes>
        /// This member has no remarks.
        /// </RemarksForInternalTypes>
        protected override void Init(IElementCreateInfo info)
        {
            // Base initialization runs first so that Width is available when the terminal hotspot
            // is computed from it below.
            base.Init(info);

            Height = DefaultHeight;
            _controlReferenceTerminal = new NodeTerminal(
                Direction.Output,
                PFTypes.Void,
                "control reference",
                TerminalHotspots.CreateOutputTerminalHotspot(TerminalSize.Normal, Width, 0));

            // Registers the terminal as a child component of this node; Components also yields it.
            OnComponentInserted(_controlReferenceTerminal);

            // During parse, the width read from XML can differ from the width used above, so a
            // post-parse fixup re-runs EnsureView to rebuild the hotspot.
            if (info.ForParse)
            {
                info.FixupRegistrar.RegisterPostParseFixup(this, FixupPasteSourcesLinkage);
            }
        }

        private void FixupPasteSourcesLinkage(Element element, IElementServices services)
        {
            // Passes both Init and XmlParse hints so EnsureView treats this as the first view pass
            // after loading.
            EnsureView(EnsureViewHints.Init | EnsureViewHints.XmlParse);
        }

        /// <inheritdoc/>
        /// <RemarksForInternalTypes>
        /// This member has no remarks.
        /// </RemarksForInternalTypes>
        public override void EnsureView(EnsureViewHints hints)
        {
            base.EnsureView(hints);
            // The hotspot is recomputed from the current Width on every view pass so the output
            // terminal follows resizing; the null check covers calls made before Init has created
            // the terminal.
            if (_controlReferenceTerminal != null)
            {
                _controlReferenceTerminal.Hotspot =
                    TerminalHotspots.CreateOutputTerminalHotspot(TerminalSize.Normal, Width, 0);
            }
        }

        /// <inheritdoc/>
        /// <RemarksForInternalTypes>
        /// This member has no remarks.
        /// </RemarksForInternalTypes>
        public override void AcceptVisitor(IElementVisitor visitor)
        {
            // Virtual-instrument visitors choose through BaseCalling whether base visiting runs
            // before or after VisitControlReferenceNode, or not at all for any other value; every
            // other visitor gets only the base behavior.
            if (visitor is IVirtualInstrumentVisitor virtualInstrumentVisitor)
            {
                if (virtualInstrumentVisitor.BaseCalling == ElementVisitorBaseCalling.BeforeVisit)
                {
                    base.AcceptVisitor(visitor);
                }

                virtualInstrumentVisitor.VisitControlReferenceNode(this);

                if (virtualInstrumentVisitor.BaseCalling == ElementVisitorBaseCalling.AfterVisit)
                {
                    base.AcceptVisitor(visitor);
                }
            }
            else
            {
                base.AcceptVisitor(visitor);
            }
        }

        /// <inheritdoc cref="IVisualModelReference.ShouldDeleteWhenSourceVisualIsDeleted"/>
        public bool ShouldDeleteWhenSourceVisualIsDeleted => true;

        /// <inheritdoc cref="ISizeToContentModel.SizeToContent"/>
        public bool SizeToContent
        {
            get => _sizeToContent;
            // Unlike SourceVisual, this change is enlisted with the Visual hint because it affects
            // only layout.
            set
            {
                if (_sizeToContent != value)
                {
                    bool oldValue = _sizeToContent;
                    _sizeToContent = value;
                    TransactionRecruiter.EnlistPropertyItem(
                        this,
                        nameof(SizeToContent),
                        oldValue,
                        value,
                        (v, _) => _sizeToContent = v,
                        TransactionHints.Visual);
                }
            }
        }

        /// <inheritdoc/>
        /// <RemarksForInternalTypes>
        /// This member has no remarks.
        /// </RemarksForInternalTypes>
        public override IEnumerable<Element> Components
        {
            get
            {
                // The node has exactly one component, the reference output terminal.
                yield return _controlReferenceTerminal;
            }
        }

        /// <summary>
        /// Gets the control reference terminal.
        /// </summary>
        /// <RemarksForInternalTypes>
        /// This member has no remarks.
        /// </RemarksForInternalTypes>
        public NodeTerminal ControlReferenceTerminal
        {
            get { return _controlReferenceTerminal; }
        }

        /// <inheritdoc/>
        /// <RemarksForInternalTypes>
        /// This member has no remarks.
        /// </RemarksForInternalTypes>
        public override IEnumerable<MergeElement> GetItemsToAddToBuilder(bool isPrimary)
        {
            // A reference to the whole front panel brings nothing extra into the merge.
            if (SourceVisual is FrontPanel)
            {
                return Enumerable.Empty<MergeElement>();
            }

            // Target path from this node to the owning VI's unplaced front-panel items, so the
            // referenced control and its related items are merged into that collection instead of
            // onto the diagram.
            var parentUnplacedItemsPath =
                DPath.CreatePathBetweenElements(
                    this,
                    VirtualInstrument.GetVirtualInstrument(SourceVisual).FrontPanelUnplacedItems).ToString();

            // Items the source visual wants selected along with it are sent to the same
            // unplaced-items target.
            var selectedOfUnplaced = SourceVisual.ItemsToAddToSelection.Select(
                item => new MergeElement(item, parentUnplacedItemsPath));

            // Passes true so the source visual reports its own builder items as if it were
            // primary.
            var unplacedOfUnplaced = SourceVisual.GetItemsToAddToBuilder(true);

            var sourceModel = new MergeElement(SourceVisual, parentUnplacedItemsPath);

            // Order is the referenced visual first, then its selection companions, then its own
            // builder items.
            return new[] {sourceModel}.Concat(selectedOfUnplaced).Concat(unplacedOfUnplaced);
        }

        /// <inheritdoc/>
        /// <RemarksForInternalTypes>
        /// This member has no remarks.
        /// </RemarksForInternalTypes>
        public override void ProcessItem(MergeScriptResolver resolver, IMergeTarget target, Element startingMergeLocation)
        {
            // Runs only after the whole merge, when the old-to-new id map and parsed elements are
            // complete. The flag is read and cleared so it does not linger on the node. The swap
            // happens only when the original control was found and the user did not also copy that
            // control's data accessor.
            resolver.RegisterMergeCompleteCallback(() =>
                                                       {
                                                           var hasOriginalSourceControlFromCopy = (bool)this.GetPropertyValue(HasOriginalSourceControlFromCopySymbol);
                                                           ClearPropertyValue(HasOriginalSourceControlFromCopySymbol);
                                                           if (hasOriginalSourceControlFromCopy && 
                                                               !DidUserSelectAndCopyDataAccessor(resolver, SourceVisual))
                                                           {
                                                               // Maps the pasted copy's new id back to the id it
                                                               // was copied from; if no mapping exists, the new id
                                                               // comes back unchanged.
                                                               var originalReferredControlId =
                                                                   FindOldIdFromDictionary(
                                                                       resolver.OldToNewIds,
                                                                       SourceVisual.Identifier);
                                                               ChangeReferenceToOriginalControlAndDeletePastedControl(
                                                                   originalReferredControlId);
                                                           }
                                                       });
        }

        /// <summary>
        /// Reverse lookup over the map by value, linear in its size. Example: for the map {A→B},
        /// newId B yields A; for newId C no entry matches, FirstOrDefault gives a default pair
        /// whose key is default, and C is returned.
        /// </summary>
        private static ContentId FindOldIdFromDictionary(Dictionary<ContentId, ContentId> oldToNewIds, ContentId newId)
        {
            var keyValuePair = oldToNewIds.FirstOrDefault(item => item.Value == newId);
            var oldId = keyValuePair.Key;
            return !oldId.IsDefault() ? oldId : newId;
        }

        private static bool DidUserSelectAndCopyDataAccessor(MergeScriptResolver resolver, VisualModel model)
        {
            // Takes the first data accessor of the model's default property data item; the result
            // is null when there is no data item or it has no accessors, and then the method
            // returns false.
            var dataAccessor = model.ToBindable()
                              .GetDefaultPropertyDataItem()
                             ?.DataAccessors
                              .FirstOrDefault();
            // True only if the accessor itself was among the parsed elements as a primary merge
            // item, meaning the user copied it explicitly.
            return dataAccessor != null &&
                   resolver.ParsedElements.Any(element => IsMergeItemEqualToDataAccessorAndPrimary(element, dataAccessor));
        }

        private static bool IsMergeItemEqualToDataAccessorAndPrimary(
            ParsedMergeItem element,
            DataAccessor dataAccessor)
        {
            return element.Element == dataAccessor &&
                   element.Item.IsPrimary;
        }
        private void ChangeReferenceToOriginalControlAndDeletePastedControl(ContentId originalReferredControlId)
        {
            // When the original id no longer resolves in the document, nothing changes and the
            // pasted copy stays referenced.
            if (TransactionRecruiter.IdentifierDictionary.TryGetValue(originalReferredControlId, out var content))
            {
                // The reference moves to the original before the pasted copy is deleted, so this
                // node is no longer associated with the copy when it is removed.
                var redundantModel = SourceVisual;
                SourceVisual = content as VisualModel;
                DeleteRedundantModel(redundantModel);
            }
        }

        private static void DeleteRedundantModel(UIModel redundantModel)
        {
            // A model that is already detached or detaching is left alone, so it is never deleted
            // twice.
            if (!redundantModel.IsDetachedOrDetaching())
            {
                // The context is taken from the owner or its nearest ancestor before Delete runs,
                // so it reflects where the model sat.
                var uiModelContext = redundantModel.Owner as IUIModelContext
                                     ?? redundantModel.Owner.GetFirstAncestorOfType<IUIModelContext>();
                redundantModel.Delete();
                // Removes the deleted model from that context, passing a null context in the
                // tuple's second slot.
                uiModelContext.RemoveFromContext(new Tuple<UIModel, IUIModelContext>(redundantModel, null).ToEnumerable());
            }
        }

        #endregion

        /// <summary>
        /// Custom serializer used for support updating older version of LabVIEW 
        /// with wrongly saved control references that were saved as named references.
        /// </summary>
        private class UniqueIdReferenceSerializer : BasePlatformFrameworkPropertySerializer
        {
            /// <summary>
            /// Local generation writes the extended qualified name, which yields the empty name
            /// when the value is not Content or has no XML element name. Every other generation
            /// reason writes the bare identifier and requires Content.
            /// </summary>
            public override void Generate(
                SerializablePropertySymbol symbol,
                IElementPropertyGenerator generator,
                object value)
            {
                string stringRepresentation;
                if (generator.GenerationReason == GenerationReason.Local)
                {
                    var extendedQualifiedName = GetExtendedQualifiedName(value as Content);
                    stringRepresentation = extendedQualifiedName.ToString();
                }
                else
                {
                    var content = value as Content;
                    if (content == null)
                    {
                        throw new InvalidOperationException("value must be of type Content");
                    }
                    var id = content.Identifier;
                    stringRepresentation = id.ToString();
                }

                generator.WriteValue(stringRepresentation);
            }

            /// <summary>
            /// The property value is never assigned here; value stays null, and the post-parse
            /// fixups set it through the symbol. Caught exceptions, such as an undecodable paste
            /// string from ParseIdentifier, make this return false.
            /// </summary>
            public override bool TryParse(SerializablePropertySymbol symbol, IElementPropertyParser parser, out object value)
            {
                value = null;

                try
                {
                    var identifier = ParseIdentifier(parser, out var extendedToken);

                    // A pasted panel reference is bound to the front panel of the VI the node
                    // lands in, not resolved by identifier.
                    if (IsPastingPanelReference(extendedToken))
                    {
                        parser.RegisterPostParseFixup(
                            (referenceNode, services) => FindAndReferenceToFrontPanel(referenceNode, symbol));
                    }
                    else
                    {
                        // The same container is captured by the post-parse lambda below, so the
                        // identifier read there is whatever the id fixup leaves in it.
                        var idContainer = new IdContainer(identifier);
                        if (parser.ParseReason == ParseReason.Paste)
                        {
                            //In paste the new id is unserialized from XML. We need to register an IdFixup using the 
                            //same IdContainer object and must happen before the property parse so 
                            //the lookup with the guid will be converted to a new guid at the end of the parse.
                            parser.RegisterIdentifierFixup(idContainer);
                        }
                        parser.RegisterPostParseFixup(
                            (element, services) => FindAndReferenceToElementByIdentifier(
                                symbol,
                                services,
                                element,
                                idContainer,
                                extendedToken));
                    }
                }
                catch (Exception e) when (ExceptionHelper.ShouldExceptionBeCaught(e))
                {
                    return false;
                }

                return true;
            }

            private static void FindAndReferenceToFrontPanel(Element controlReferenceNode, SerializablePropertySymbol symbol)
            {
                // Looks up the VI containing the node at fixup time, which after a paste is the
                // destination VI.
                var frontPanel = VirtualInstrument.GetVirtualInstrument(controlReferenceNode).FrontPanel;
                controlReferenceNode.SetPropertyValue(symbol, frontPanel);
            }

            private static void FindAndReferenceToElementByIdentifier(
                SerializablePropertySymbol symbol,
                IElementServices services,
                Element element,
                IdContainer idContainer,
                ExtendedQualifiedName extendedToken)
            {
                // The reference is resolved first; the original-control check then runs against
                // the same transaction services, and its result is stored for ProcessItem.
                var transactionServices = services.GetTransactionServices();
                FindAndReferenceToElementByIdentifierCore(
                    element,
                    idContainer.Identifier,
                    symbol,
                    transactionServices);
                var hasOriginal = HasOriginalReferencedElement(extendedToken, transactionServices);
                element.SetPropertyValue(HasOriginalSourceControlFromCopySymbol, hasOriginal);
            }

            private static bool IsPastingPanelReference(ExtendedQualifiedName extendedToken)
            {
                // Requires extra info to be present before searching it for the marker text.
                return extendedToken.HasExtraInfo && 
                       extendedToken.ExtraInfo.Contains("NativeFrontPanel"); // Required template indicator for panel copy only
            }

            private static ExtendedQualifiedName GetExtendedQualifiedName(Content content)
            {
                // Null content, or content without an XML element name, produces the empty name,
                // which HasOriginalReferencedElement treats as no match.
                if (content?.XmlElementName == null)
                {
                    return ExtendedQualifiedName.Empty;
                }

                var project = Project.GetProject(content);

                var elementName = content.XmlElementName.ToString();
                // Without a project or a referencing envoy, the name carries only the element name
                // and identifier, with the other parts empty.
                if (project == null || content.ElementServices.ReferencingEnvoy == null)
                {
                    return ExtendedQualifiedName.CreateName(
                        QualifiedName.Empty,
                        string.Empty,
                        elementName,
                        content.Identifier,
                        string.Empty);
                }
                else
                {
                    // Otherwise the sub-content name built from the envoy, identifier and project
                    // GUID supplies every part except the element name, which is replaced with
                    // this content's own.
                    var subContentExtendedQualifiedName =
                        ExtendedQualifiedNameHelper.CreateSubContentExtendedQualifiedName(
                            content.ElementServices.ReferencingEnvoy,
                            content.Identifier,
                            project.Guid.ToString());
                    return ExtendedQualifiedName.CreateName(subContentExtendedQualifiedName.Name,
                                                            subContentExtendedQualifiedName.ComponentName,
                                                            elementName,
                                                            subContentExtendedQualifiedName.SourceModelId,
                                                            subContentExtendedQualifiedName.SubpartId);
                }
            }

            private static void FindAndReferenceToElementByIdentifierCore(
                Element owner,
                ContentId id,
                PropertySymbol symbol,
                ITransactionServices services)
            {
                Content element = null;
                // When the services are null or the id is not in the identifier dictionary, the
                // property is silently left unset.
                if (services?.TransactionRecruiter.IdentifierDictionary.TryGetValue(id, out element) == true)
                {
                    owner.SetPropertyValue(symbol, element);
                }
            }

            private static ContentId ParseIdentifier(
                IElementPropertyParser parser,
                out ExtendedQualifiedName extendedToken)
            {
                // Paste values are encoded extended qualified names; a string that fails to decode
                // throws, and TryParse turns that into false.
                if (parser.ParseReason == ParseReason.Paste)
                {
                    if (!ExtendedQualifiedName.TryCreateFromEncodedString(parser.PropertyValue, out extendedToken))
                    {
                        throw new InvalidParseException($"Failed to parse property with value {parser.PropertyValue}");
                    }

                    return extendedToken.SourceModelId;
                }
                else
                {
                    // For other parse reasons, the raw value is the content id, and the token is
                    // empty, so HasOriginalReferencedElement later returns false.
                    extendedToken = ExtendedQualifiedName.Empty;
                    return new ContentId(parser.PropertyValue);
                }
            }

            private static bool HasOriginalReferencedElement(ExtendedQualifiedName token, ITransactionServices services)
            {
                // An empty token comes from a non-paste parse, where there is no original to
                // compare against.
                if (token.IsEmpty)
                {
                    return false;
                }

                Content element = null;
                // True only when the token's id still resolves in the destination document to a
                // UIModel that supports control references, and that model's freshly computed name
                // is non-empty and equals the pasted token, meaning the copied control's original
                // lives in the same place.
                if (services?.TransactionRecruiter.IdentifierDictionary.TryGetValue(token.SourceModelId, out element) == true &&
                    element is UIModel model && 
                    GetExtendedQualifiedName(element) is var extendedQualifiedName && 
                    model.IsControlReferenceSupported() &&
                    extendedQualifiedName != ExtendedQualifiedName.Empty && 
                    extendedQualifiedName == token)
                {
                    return true;
                }

                return false;
            }
        }
    }
}
