using System;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Linq;
using NationalInstruments.Core;
using NationalInstruments.DynamicProperties;
using NationalInstruments.MetaDiagram.SourceModel;
using NationalInstruments.Restricted.SourceModel.Persistence;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.SystemDiagram.Design;
using NationalInstruments.SystemDiagram.SourceModel;
using NationalInstruments.SystemModel;


namespace NationalInstruments.Restricted.SystemDiagram.SourceModel
{
    /// <summary>
    /// Represents a shape which is rendered to show a hierarchical relationship (dataflow) between two documents. When
    /// a canvas is added to another canvas, a SHA is created and used to graphically represent the model hierarchy.
    /// </summary>
    public class SystemHardwareArrow : LineModel, ISystemDiagramContent, ISystemDocumentContent, IToggleVisibility, IAddStuffToMergeScripts, IEnsureOwnView
    {
        #region Fields

        private const string ElementName = "SystemHardwareArrow";

        private ISystemDiagramLayoutManager _layoutManager;

        private bool _fromLoad;
        private ISystemDocumentContent _lastHeadTopMostAncestor;
        private ISystemDocumentContent _lastTailTopMostAncestor;
        private bool _isResize;

        #endregion

        /// <summary>
        /// Fixup name to coordinate delta processing occuring on shape parse.
        /// </summary>
        public const string SystemHardwareArrowParseCompleteFixup = "SystemHardwareArrowParseCompleteFixup";

        /// <summary>
        /// Padding kept between an adjusted delta and the bounds it is clamped to.
        /// </summary>
        internal const int ResizePadding = 1;

        private bool _systemDiagramContentVisible = true;

        private SMPoint _headVerticalViewModifier;
        private SMPoint _tailVerticalViewModifier;

        private ISystemDocumentContent _headDocumentModel;
        private ISystemDocumentContent _tailDocumentModel;

        private IAnchoringMap _anchoringMap;

        // Store the percent difference of the heads current position within the bounds of the node
        // it is anchored to.  This value should only be saved if deltas are stored in the icon view
        private SMPoint _tailDeltaIconViewPercentModifier = SMPoint.InvalidSMPoint;
        private SMPoint _headDeltaIconViewPercentModifier = SMPoint.InvalidSMPoint;

        private IUIModelMergeSourceService _uiModelMergeSourceService;

        /// <summary>
        /// For serialization constructor
        /// </summary>
        protected SystemHardwareArrow(bool isLoad, bool isParsed) : base()
        {
            if (!isParsed)
            {
                PlacementHelper = "ShapeBuilder";
            }

            ShapeBuilder = ElementName;
            _fromLoad = isLoad;
        }

        /// <summary>
        /// Constructor used for post-persist creation
        /// </summary>
        /// <param name="content">System Model Content</param>
        protected SystemHardwareArrow(ISystemModelContent content)
        {
            PlacementHelper = "ShapeBuilder";
            ShapeBuilder = ElementName;
            SystemModelContent = content;
            Fill = new SMSolidColorBrush(SMColors.Black);
            Stroke = new SMSolidColorBrush(SMColors.White);
            StrokeThickness = 2f;
        }

        /// <summary>
        /// Factory method to create a SystemHardwareArrow
        /// </summary>
        /// <param name="content">System Model Content</param>
        /// <returns>SystemHardwareArrow for a populated SystemModelContent</returns>
        public static SystemHardwareArrow CreateSystemHardwareArrow(ISystemModelContent content)
        {
            var systemHardwareArrow = new SystemHardwareArrow(content);

            systemHardwareArrow.Initialize(ElementCreateInfo.ForNew);

            // Turn on decorations if they're not already on
            var context = ((Element)content).GetFirstAncestorOfType<SystemDesignDefinition>();
            // Only hidden decorations are changed, so a visible opacity chosen by the user is
            // never overwritten.
            if (context != null && context.DecorationsAreVisible == false)
            {
                context.DecorationsOpacity = 0.5;
                context.DecorationsAreVisible = true;
            }

            return systemHardwareArrow;
        }

        /// <summary>
        /// Parser for SystemHardwareArrow.
        /// </summary>
        /// <param name="info">IElementCreateInfo</param>
        /// <returns>SystemHardwarArrow element.</returns>
        [XmlParserFactoryMethod(ElementName, "http://www.vendor.example/SystemDesigner/Common/Decoration/SystemDiagram")]
        public static SystemHardwareArrow Create(IElementCreateInfo info)
        {
            var isLoad = false;
            var isParsed = false;
            if (info.FixupRegistrar is XmlModelParser parser)
            {
                isLoad = parser.ParseReason == ParseReason.Load;
                isParsed = true;
            }

            var arrow = new SystemHardwareArrow(isLoad, isParsed);
            arrow.Initialize(info);

            return arrow;
        }

        /// <summary>
        /// Initializes the new instance of the <see cref="SystemHardwareArrow"/>.
        /// </summary>
        /// <param name="info">Create Info.</param>
        protected override void Initialize(IElementCreateInfo info)
        {
            base.Initialize(info);
            if (info.ForParse)
            {
                info.FixupRegistrar.RegisterParseCompleteFixup(this, (element, services) => ParseCompleteFixup(), SystemHardwareArrowParseCompleteFixup);
                // This fixup is ordered relative to "systemDiagramParseCompleteFixup", so it runs
                // once the diagram's parse-complete work is ordered with it.
                info.FixupRegistrar.AddParseCompleteFixupOrder("systemDiagramParseCompleteFixup", SystemHardwareArrowParseCompleteFixup);
            }
        }

        private void ParseCompleteFixup()
        {
            // Only a load needs delta fixup. Other parses, such as paste, skip it, and _fromLoad
            // is cleared at the end so the fixup runs only once.
            if (_fromLoad == false)
            {
                // The source model system diagram is not doing any editing or updates regarding delta clamping.
                return;
            }

            if (HeadAttachedTo != null)
            {
                var retrieved = SystemDocumentContent.TryGetSystemDocumentContent(HeadAttachedTo, out _headDocumentModel);
                Log.Assert(2856856413u, retrieved, "Unable to find head document model.");
                Log.Assert(2398166838u, _headDocumentModel is Node, "Invalid head document model type for arrow.");
                RegisterAncestors(_headDocumentModel as Element, EndpointOperation.Head);
                // Deltas are relative to the outermost node ancestor, so the coordinates and
                // percentages below use that node and not the directly attached one.
                var nextAnchoredNodeAncestor = ((Element)_headDocumentModel).GetSelfAndNodeAncestors().Last();

                // Saved coordinates were translated for an arrow that is rooted.  However, on copy and paste
                // of a selection from one canvas to another, the wires are preserved through all operations.
                // If so, an arrow may be re-rooted and there will be no need to translate the coordinates.
                UpdateEndpointCoordinatesUsingDeltas(nextAnchoredNodeAncestor, EndpointOperation.Head);

                // Configure the percentage modifier when returning into icon view.  It depends on deltas and bounds being set.
                if (nextAnchoredNodeAncestor.IsNodeInPartsView() == false)
                {
                    var bounds = new SMSize(nextAnchoredNodeAncestor.Width, nextAnchoredNodeAncestor.Height);
                    // The percentage is derived from the loaded icon-view delta, so it must come
                    // after the coordinates are restored. Example: delta (30,10) on a 60x40 node
                    // gives (0.5,0.25).
                    HeadDeltaIconViewPercentModifier = bounds.GetDeltaPercent(HeadDeltaIconView);
                }

                ComputeVerticalViewModifiers(_headDocumentModel as Node, EndpointOperation.Head);
            }

            if (TailAttachedTo != null)
            {
                var retrieved = SystemDocumentContent.TryGetSystemDocumentContent(TailAttachedTo, out _tailDocumentModel);
                Log.Assert(2185560510u, retrieved, "Unable to find tail document model.");
                Log.Assert(4060150111u, _tailDocumentModel is Node, "Invalid tail document model type for arrow.");
                RegisterAncestors(_tailDocumentModel as Element,EndpointOperation.Tail);
                // Deltas are relative to the outermost node ancestor, so the coordinates and
                // percentages below use that node and not the directly attached one.
                var nextAnchoredNodeAncestor = ((Element)_tailDocumentModel).GetSelfAndNodeAncestors().Last();

                // Saved coordinates were translated for an arrow that is rooted.  However, on copy and paste
                // of a selection from one canvas to another, the wires are preserved through all operations.
                // If so, an arrow may be re-rooted and there will be no need to translate the coordinates.
                UpdateEndpointCoordinatesUsingDeltas(nextAnchoredNodeAncestor, EndpointOperation.Tail);

                // Configure the percentage modifier when returning into icon view.  It depends on deltas and bounds being set.
                if (nextAnchoredNodeAncestor.IsNodeInPartsView() == false)
                {
                    var bounds = new SMSize(nextAnchoredNodeAncestor.Width, nextAnchoredNodeAncestor.Height);
                    // The percentage is derived from the loaded icon-view delta, so it must come
                    // after the coordinates are restored.
                    TailDeltaIconViewPercentModifier = bounds.GetDeltaPercent(TailDeltaIconView);
                }

                ComputeVerticalViewModifiers(_tailDocumentModel as Node, EndpointOperation.Tail);
            }

            _fromLoad = false;
        }

        #region Properties

        /// <inheritdoc/>
        public ISystemDiagramLayoutManager LayoutManager
        {
            get
            {
                if (_layoutManager != null)
                {
                    return _layoutManager;
                }

                var systemDiagram = Owner as ISystemDiagramContent;
                return systemDiagram?.LayoutManager;
            }

            set
            {
                if (value != _layoutManager)
                {
                    TransactionRecruiter.EnlistNonPersistedElementChange(
                        this, nameof(LayoutManager),
                        _layoutManager, value,
                        (val, _) => _layoutManager = val,
                        TransactionHints.Visual);
                    _layoutManager = value;
                }
            }
        }

        /// <summary>
        /// Returns the system model content
        /// </summary>
        public ISystemModelContent SystemModelContent { get; protected set;}

        /// <inheritdoc />
        public string ModelName
        {
            get { return ElementName; }
        }

        /// <inheritdoc/>
        public void OnSymbolChanged(DynamicPropertySymbol symbol)
        {
            DocumentModelUtilities.OnSymbolChanged(symbol, this);
        }

        /// <inheritdoc />
        public bool IsContentVisible
        {
            get
            {
                return _systemDiagramContentVisible;
            }
            set
            {
                if (_systemDiagramContentVisible != value)
                {
                    TransactionRecruiter.EnlistPropertyItem(this, nameof(IsContentVisible), _systemDiagramContentVisible, value, (val, _) => _systemDiagramContentVisible = val, TransactionHints.Visual);
                    _systemDiagramContentVisible = value;
                }
            }
        }

        /// <inheritdoc />
        public override System.Xml.Linq.XName XmlElementName
        {
            get
            {
                return System.Xml.Linq.XName.Get(ElementName, "http://www.vendor.example/SystemDesigner/Common/Decoration/SystemDiagram");
            }
        }

        /// <inheritdoc />
        public override float Top
        {
            get
            {
                return base.Top;
            }

            set
            {
                // Delta between two positions.  This value is used to compute the head and tail
                // coordinates.  Calling Arrowhead's SetValue does not call this method.
                float outsideChange = value - Top;

                base.Top = value;

                // The move needs to be applied algorithmically
                if (_isResize == false)
                {
                    ShiftEndpoints(0, outsideChange);
                }
            }
        }

        /// <inheritdoc />
        public override float Left
        {
            get
            {
                return base.Left;
            }

            set
            {
                // Delta between two positions.  This value is used to compute the head and tail
                // coordinates.  Calling Arrowhead's SetValue does not call this method.
                float outsideChange = value - Left;

                base.Left = value;

                // The move needs to be applied algorithmically
                if (_isResize == false)
                {
                    ShiftEndpoints(outsideChange, 0);
                }
            }
        }

        internal SMPoint HeadCoordinate
        {
            get
            {
                SMPoint value;
                if (SystemModelContent.IsRooted() &&
                    SystemModelContent.TryGetValue(DecorationSymbols.HeadCoordinate, out value))
                {
                    return value;
                }

                // When the content is unrooted or has no value, this returns (0,0), which
                // ShiftEndpoints treats as "not set".
                return new SMPoint();
            }

            set
            {
                // The write is skipped when there is no facade or the value is unchanged, so equal
                // writes add no model change.
                if (SystemModelContent == null ||
                    SystemModelContent.FindSystemModelFacade() == null ||
                    HeadCoordinate == value)
                {
                    return;
                }

                SystemModelContent.FindSystemModelFacade().SetValue(
                    SystemModelContent, 
                    DecorationSymbols.HeadCoordinate, 
                    value);
            }
        }

        internal SMPoint TailCoordinate
        {
            get
            {
                SMPoint value;
                if (SystemModelContent.IsRooted() &&
                    SystemModelContent.TryGetValue(DecorationSymbols.TailCoordinate, out value))
                {
                    return value;
                }

                return new SMPoint();
            }

            set
            {
                if (SystemModelContent == null ||
                    SystemModelContent.FindSystemModelFacade() == null ||
                    TailCoordinate == value)
                {
                    return;
                }

                SystemModelContent.FindSystemModelFacade().SetValue(
                    SystemModelContent, 
                    DecorationSymbols.TailCoordinate, 
                    value);
            }
        }
        
        internal SMPoint HeadDeltaPartsView
        {
            get
            {
                SMPoint value;
                if (SystemModelContent.IsRooted() &&
                    SystemModelContent.TryGetValue(DecorationSymbols.HeadDeltaPartsView, out value))
                {
                    return value;
                }

                // Delta getters return InvalidSMPoint when unrooted or unset.
                // HandleViewFacadeChanged tests for that value to apply defaults.
                return SMPoint.InvalidSMPoint;
            }

            private set
            {
                if (SystemModelContent == null ||
                    SystemModelContent.FindSystemModelFacade() == null ||
                    HeadDeltaPartsView == value)
                {
                    return;
                }

                SystemModelContent.FindSystemModelFacade().SetValue(
                    SystemModelContent, 
                    DecorationSymbols.HeadDeltaPartsView, 
                    value);
            }
        }

        internal SMPoint TailDeltaPartsView
        {
            get
            {
                SMPoint value;
                if (SystemModelContent.IsRooted() &&
                    SystemModelContent.TryGetValue(DecorationSymbols.TailDeltaPartsView, out value))
                {
                    return value;
                }

                return SMPoint.InvalidSMPoint;
            }

            private set
            {
                if (SystemModelContent == null ||
                    SystemModelContent.FindSystemModelFacade() == null ||
                    TailDeltaPartsView == value)
                {
                    return;
                }

                SystemModelContent.FindSystemModelFacade().SetValue(
                    SystemModelContent, 
                    DecorationSymbols.TailDeltaPartsView, 
                    value);
             }
        }

        internal SMPoint HeadDeltaIconView
        {
            get
            {
                SMPoint value;
                if (SystemModelContent.IsRooted() &&
                    SystemModelContent.TryGetValue(DecorationSymbols.HeadDeltaIconView, out value))
                {
                    return value;
                }

                return SMPoint.InvalidSMPoint;
            }

            private set
            {
                if (SystemModelContent == null ||
                    SystemModelContent.FindSystemModelFacade() == null ||
                    HeadDeltaIconView == value)
                {
                    return;
                }

                SystemModelContent.FindSystemModelFacade().SetValue(
                    SystemModelContent, 
                    DecorationSymbols.HeadDeltaIconView, 
                    value);
            }
        }
        
        internal SMPoint TailDeltaIconView
        {
            get
            {
                SMPoint value;
                if (SystemModelContent.IsRooted() &&
                    SystemModelContent.TryGetValue(DecorationSymbols.TailDeltaIconView, out value))
                {
                    return value;
                }

                return SMPoint.InvalidSMPoint;
            }

            private set
            {
                if (SystemModelContent == null ||
                    SystemModelContent.FindSystemModelFacade() == null ||
                    TailDeltaIconView == value)
                {
                    return;
                }

                SystemModelContent.FindSystemModelFacade().SetValue(
                    SystemModelContent, 
                    DecorationSymbols.TailDeltaIconView, 
                    value);
            }
        }

        internal SMPoint HeadDeltaIconViewPercentModifier
        {
            get
            {
                return _headDeltaIconViewPercentModifier;
            }

            private set
            {
                if (_headDeltaIconViewPercentModifier == value)
                {
                    return;
                }

                TransactionRecruiter.EnlistPropertyItem(this, nameof(HeadDeltaIconViewPercentModifier), _headDeltaIconViewPercentModifier, value, (val, _) => _headDeltaIconViewPercentModifier = val, TransactionHints.Visual);
                _headDeltaIconViewPercentModifier = value;
            }
        }
        
        internal SMPoint TailDeltaIconViewPercentModifier
        {
            get
            {
                return _tailDeltaIconViewPercentModifier;
            }

            private set
            {
                if (_tailDeltaIconViewPercentModifier == value)
                {
                    return;
                }

                TransactionRecruiter.EnlistPropertyItem(this, nameof(TailDeltaIconViewPercentModifier), _tailDeltaIconViewPercentModifier, value, (val, _) => _tailDeltaIconViewPercentModifier = val, TransactionHints.Visual);
                _tailDeltaIconViewPercentModifier = value;
            }
        }

        private SMPoint GetArrowHeadDeltas(Node node)
        {
            if (node.IsNodeInPartsView() == false)
            {
                return HeadDeltaIconView;
            }

            return HeadDeltaPartsView + _headVerticalViewModifier;
        }

        private SMPoint GetArrowTailDeltas(Node node)
        {
            if (node.IsNodeInPartsView() == false)
            {
                return TailDeltaIconView;
            }

            return TailDeltaPartsView + _tailVerticalViewModifier;
        }

        internal ISystemModelContent HeadAttachedTo
        {
            get
            {
                return SystemModelContent?.GetValue(DecorationSymbols.HeadAttachedTo);
            }

            private set
            {
                // Unlike the coordinate setters, this one dereferences SystemModelContent without
                // a null check. Setting null resets the value to the catalog value instead of
                // storing null.
                var facade = SystemModelContent.FindSystemModelFacade();
                if (facade == null ||
                    HeadAttachedTo == value)
                {
                    return;
                }

                if (value != null)
                {
                    facade.SetValue(
                        SystemModelContent, 
                        DecorationSymbols.HeadAttachedTo, 
                        value);
                }
                else
                {
                    facade.ResetToCatalogValue(SystemModelContent, DecorationSymbols.HeadAttachedTo);
                }
            }
        }

        internal ISystemModelContent TailAttachedTo
        {
            get
            {
                return SystemModelContent?.GetValue(DecorationSymbols.TailAttachedTo);
            }
            
            private set
            {
                var facade = SystemModelContent.FindSystemModelFacade();
                if (facade == null ||
                    TailAttachedTo == value)
                {
                    return;
                }

                if (value != null)
                {
                    facade.SetValue(
                        SystemModelContent, 
                        DecorationSymbols.TailAttachedTo, 
                        value);
                }
                else
                {
                    facade.ResetToCatalogValue(SystemModelContent, DecorationSymbols.TailAttachedTo);
                }
            }
        }

        internal ISystemDocumentContent HeadDocumentModel
        {
            get
            {
                return _headDocumentModel;
            }
        }

        internal ISystemDocumentContent TailDocumentModel
        {
            get
            {
                return _tailDocumentModel;
            }
        }

        private IAnchoringMap AnchoringMap
        {
            get
            {
                if (_anchoringMap == null)
                {
                    // Resolved once on first use. This requires SystemModelContent and its Curator
                    // to be set by then.
                    _anchoringMap = SystemModelContent.Curator.Host.GetSharedExportedValue<IAnchoringMap>();
                }

                return _anchoringMap;
            }
        }

        #endregion

        #region Methods

        private void UpdateDocumentContent(
            ref ISystemDocumentContent documentContent,
            ISystemDocumentContent newDocumentContent,
            EndpointOperation endpoint)
        {
            // Returning early when the content is unchanged avoids re-registering ancestors and
            // enlisting a no-op undo item.
            if (documentContent == newDocumentContent)
            {
                return;
            }

            // If the new document content is not in parts view and was previously anchored, treat this change
            // as a no-op and allow the HandleViewFacadeChanged event to perform the update.  Otherwise,
            // the update will conflict with this arrow's document content's decision to abandon the update since
            // the new document content is not in parts view.  This occurs when a node's view facade is switching
            // and the arrow has already updated the delta for the new facade.  Without doing this, the arrow
            // will indiscriminantly update the old facade's delta and destroy the newly-updated facade's delta.
            if (newDocumentContent is Node
                && (newDocumentContent as Node).IsNodeInPartsView() == false
                && documentContent != null
                && newDocumentContent.IsDocumentContentRelated(documentContent)
            )
            {
                return;
            }

            if (documentContent != null)
            {
                UnregisterAncestors(documentContent as Element, endpoint);
            }

            // The undo action assigns only the backing field. It does not touch ancestor
            // registration.
            TransactionRecruiter.EnlistPropertyItem(
                this, 
                "Change document content", 
                documentContent, 
                newDocumentContent, 
                (val, _) => UpdateSpecificDocumentContent(val, endpoint));

            documentContent = newDocumentContent;
            if (documentContent != null)
            {
                RegisterAncestors(documentContent as Element, endpoint);
            }
        }

        private void UpdateSpecificDocumentContent(ISystemDocumentContent newValue, EndpointOperation endpoint)
        {
            if (endpoint == EndpointOperation.Head)
            {
                _headDocumentModel = newValue;
            }
            else
            {
                _tailDocumentModel = newValue;
            }
        }

        internal void RegisterAncestorsAndResetDeltas(Element element, EndpointOperation endpoint, bool forceReset)
        {
            if (RegisterAncestors(element, endpoint) == false)
            {
                return;
            }

            ISystemDocumentContent topMostAncestor = endpoint == EndpointOperation.Head ? _lastHeadTopMostAncestor : _lastTailTopMostAncestor;
            if (topMostAncestor == null)
            {
                return;
            }

            // Icon-view deltas are cleared when forced, or when the new element is unrelated to
            // the top-most ancestor recorded at unregister time. Parts-view deltas are kept. A
            // null top-most ancestor means a reset already happened, so nothing is done.
            if (forceReset || !(element as ISystemDocumentContent).IsDocumentContentRelated(topMostAncestor))
            {
                ResetDeltas(endpoint, SystemHardwareConstants.IconViewFacade);
            }
        }

        // Since there could be changes to higher level containers, we must listen to all the changes the node
        // makes.
        internal bool RegisterAncestors(Element element, EndpointOperation endpoint)
        {
            if (element == null)
            {
                return false;
            }

            // Inserts and removals use an AnchoringInfo built from the same arrow and endpoint, so
            // unregister can remove exactly what register added.
            var anchoringInfo = new AnchoringInfo(this, endpoint);
            var items = element.GetSelfAndNodeAncestors();

            foreach (var item in items)
            {
                AnchoringMap.InsertAnchoringInfo(item, anchoringInfo);
            }

            return true;
        }

        internal void UnregisterAndTrackAncestors(Element element, EndpointOperation endpoint)
        {
            if (UnregisterAncestors(element, endpoint) == false)
            {
                return;
            }

            if (endpoint == EndpointOperation.Head)
            {
                // The outermost node ancestor is remembered here so a later re-register can tell
                // whether the endpoint stayed under the same top-level content.
                _lastHeadTopMostAncestor = element.GetSelfAndNodeAncestors().LastOrDefault() as ISystemDocumentContent;
            }
            else
            {
                _lastTailTopMostAncestor = element.GetSelfAndNodeAncestors().LastOrDefault() as ISystemDocumentContent;
            }
        }

        internal bool UnregisterAncestors(Element element, EndpointOperation endpoint)
        {
            if (element == null)
            {
                return false;
            }

            var anchoringInfo = new AnchoringInfo(this, endpoint);
            var ancestors = element.GetSelfAndNodeAncestors();

            foreach (var ancestor in ancestors)
            {
                AnchoringMap.RemoveAnchoringInfo(ancestor, anchoringInfo);
            }

            return true;
        }

        internal bool IsAnchored(EndpointOperation endpoint)
        {
            return endpoint == EndpointOperation.Head 
                ? HeadAttachedTo != null 
                : TailAttachedTo != null;
        }

        internal bool IsAnchoredTo(Node node)
        {
            return (node != null) && (node.Equals(HeadDocumentModel) || node.Equals(TailDocumentModel));
        }

        /// <summary>
        /// Connects either of the system hardware arrow's endpoints to the specified <paramref name="node"/>.
        /// </summary>
        internal void Anchor(Node node, EndpointOperation endpoint)
        {
            Verifier.VerifyArgumentIsNotNull(node, "node");

            // Ensure deltas are correct if document content for this endpoint is being overwritten.
            var documentContent = endpoint == EndpointOperation.Head
                ? HeadDocumentModel
                : TailDocumentModel;

            if (documentContent != null)
            {
                // Test for equality on document content.
                if (!(node as ISystemDocumentContent).IsDocumentContentRelated(documentContent))
                {
                    ResetDeltas(endpoint);
                }
                else
                {
                    ResetDeltaModifiers(endpoint);
                }
            }

            if (endpoint == EndpointOperation.Head)
            {
                // The document content must be updated before the AttachedTo value, because the
                // AttachedTo value reads _headDocumentModel.SystemModelContent.
                UpdateDocumentContent(ref _headDocumentModel, node as ISystemDocumentContent, endpoint);
                HeadAttachedTo = _headDocumentModel.SystemModelContent;
                ComputeAnchoredEndpointDelta(node, endpoint, HeadCoordinate);
            }
            else // endpoint == EndpointOperation.Tail
            {
                // The document content must be updated before the AttachedTo value, because the
                // AttachedTo value reads _tailDocumentModel.SystemModelContent.
                UpdateDocumentContent(ref _tailDocumentModel, node as ISystemDocumentContent, endpoint);
                TailAttachedTo = _tailDocumentModel.SystemModelContent;
                ComputeAnchoredEndpointDelta(node, endpoint, TailCoordinate);
            }
        }

        internal void Unanchor(EndpointOperation endpoint)
        {
            // Deltas are cleared first, while the endpoint is still attached, so no stale offset
            // survives for a later re-anchor.
            ResetDeltas(endpoint);

            if (endpoint == EndpointOperation.Head)
            {
                HeadAttachedTo = null;
                UpdateDocumentContent(ref _headDocumentModel, null, endpoint);
            }
            else
            {
                TailAttachedTo = null;
                UpdateDocumentContent(ref _tailDocumentModel, null, endpoint);
            }
        }

        internal void AnchorAndMaintainDeltas(Node node, EndpointOperation endpoint)
        {
            // All four stored deltas are captured before Anchor, because Anchor may reset them or
            // recompute them against the new node. They are restored afterwards and then refit to
            // the node's bounds.
            var partsViewDelta = HeadDeltaPartsView;
            var tailPartsViewDelta = TailDeltaPartsView;

            // These values are stored prior to anchoring in order to correctly translate from PV to IV.
            var headIconViewDelta = HeadDeltaIconView;
            var tailIconViewDelta = TailDeltaIconView;

            Anchor(node, endpoint);

            //Delta is invalid because node is treating node as not in parts view.
            HeadDeltaPartsView = partsViewDelta;
            TailDeltaPartsView = tailPartsViewDelta;

            HeadDeltaIconView = headIconViewDelta;
            TailDeltaIconView = tailIconViewDelta;

            // The resize adjustment runs before the geometry update, so the endpoint coordinates
            // are built from deltas that already fit the node.
            UpdateArrowDeltasOnNodeResize(node, endpoint, node.Bounds);
            UpdateArrowGeometryUsingDeltas(node, endpoint);
        }

        private void UpdateEndpointCoordinatesUsingDeltas(Node node, EndpointOperation endpoint)
        {
            if (endpoint == EndpointOperation.Head)
            {
                var nodeCoordinate = ((Node)_headDocumentModel).ComputeAnchoredNodeAbsoluteCoordinates();
                HeadCoordinate = nodeCoordinate + GetArrowHeadDeltas(node);
            }
            else // endpoint == EndpointOperation.Tail
            {
                var nodeCoordinate = ((Node)_tailDocumentModel).ComputeAnchoredNodeAbsoluteCoordinates();
                TailCoordinate = nodeCoordinate + GetArrowTailDeltas(node);
            }
        }

        internal void UpdateArrowDeltasOnNodeResize(Node node, EndpointOperation endpoint, SMRect newBounds)
        {
            if (endpoint == EndpointOperation.Head)
            {
                if (node.IsNodeInPartsView() || ShouldPushChangeToPartsViewDeltas(node, endpoint))
                {
                    // The modifier is added before the clamp and subtracted after it. This keeps
                    // the stored parts-view delta in the same uncorrected space that
                    // ComputeAnchoredEndpointDelta writes it in.
                    HeadDeltaPartsView = AdjustDelta(newBounds, HeadDeltaPartsView + _headVerticalViewModifier)
                                         - _headVerticalViewModifier;
                }
                else
                {
                    // Icon-view deltas scale with the node instead of clamping. Example: modifier
                    // (0.5,0.25) with new bounds 200x80 gives (100,20).
                    HeadDeltaIconView = AdjustDeltaByPercentage(newBounds, HeadDeltaIconViewPercentModifier);
                }
            }
            else // endpoint == EndpointOperation.Tail
            {
                if (node.IsNodeInPartsView() || ShouldPushChangeToPartsViewDeltas(node, endpoint))
                {
                    TailDeltaPartsView = AdjustDelta(newBounds, TailDeltaPartsView + _tailVerticalViewModifier)
                                         - _tailVerticalViewModifier;
                }
                else
                {
                    TailDeltaIconView = AdjustDeltaByPercentage(newBounds, TailDeltaIconViewPercentModifier);
                }
            }
        }

        private bool ShouldPushChangeToPartsViewDeltas(Node node, EndpointOperation endpoint)
        {
            // The node that the anchor (for the given endpoint)
            // is attached to does not care about changes in the node argument,
            // so we must push the change to the higher-level node that
            // does care, and hence ignore the PartsView inequality.
            bool nodeIsNotInPartsView = !node.IsNodeInPartsView();
            bool nodeIsAnchorOwner = (endpoint == EndpointOperation.Head)
                ? (node == HeadDocumentModel)
                : (node == TailDocumentModel);
            // All three conditions must hold: the node is outside parts view, it owns this
            // endpoint, and it is a SystemHardware that is in parts view but has no root border
            // treatment. Only then does a resize go to the parts-view deltas instead of the
            // icon-view ones.
            bool changingNodeIsApplicationModule = (node is SystemHardware) && ((SystemHardware)node).InPartsView && !((SystemHardware)node).HasRootBorderTreatment;

            bool result = nodeIsNotInPartsView && nodeIsAnchorOwner && changingNodeIsApplicationModule;
            return result;
        }

        internal void ComputeVerticalViewModifiers(Node node, EndpointOperation endpoint)
        {
            bool isValidForModification = (node == HeadDocumentModel) || (node == TailDocumentModel);
            if (!node.IsNodeInPartsView() || !isValidForModification)
            {
                return;
            }

            if (endpoint == EndpointOperation.Head)
            {
                // The modifier holds the clamp correction, not a position. It is zero when the
                // parts-view delta already fits the node, and otherwise it is the shift that the
                // clamp would apply. GetArrowHeadDeltas adds it back so the stored delta itself
                // stays unchanged.
                _headVerticalViewModifier = AdjustDelta(node.Bounds, HeadDeltaPartsView) - HeadDeltaPartsView;
            }
            else
            {
                _tailVerticalViewModifier = AdjustDelta(node.Bounds, TailDeltaPartsView) - TailDeltaPartsView;
            }
        }

        private SMPoint AdjustDeltaByPercentage(SMRect bounds, SMPoint percentage)
        {
            // Percentage is a 0..1 fraction of width and height, as produced by GetDeltaPercent.
            // An invalid modifier yields a meaningless point, so callers must have set it first.
            return new SMPoint(percentage.X * bounds.Width, percentage.Y * bounds.Height);
        }
        
        /// <summary>
        /// Translates the delta that is valid in one parent's coordinate space to the same delta, but
        /// applicable to a different bounding box.  For example, the head trying to anchor
        /// to the diagram's IconViewIcon, but storing its delta in the application module's PartsViewIcon - two different
        /// bounding boxes that may have different aspect ratios.
        /// </summary>
        /// <param name="bounds">Bounding rectangle where the return value must fit inside of or on the border of;
        /// must also fit on or inside of the currentDelta offset from the same top-left corner</param>
        /// <param name="currentDelta">The valid delta for one rectangle that does not fit inside another rectangle</param>
        /// <returns>Valid point on the border of bounds to where currentDelta is a vector relative to top-left corner</returns>
        private SMPoint AdjustDelta(SMRect bounds, SMPoint currentDelta)
        {
            Log.AssertIsNotNull(1895791278u, currentDelta, "Cannot translate null point");
            Log.AssertIsNotNull(3444117017u, bounds, "Cannot translate to null bounds");
            float newX = currentDelta.X;
            float newY = currentDelta.Y;

            // Deltas already inside the bounds are kept as they are. Only an outside delta is
            // clamped into [ResizePadding, size - ResizePadding] on each axis, so it lands on or
            // just inside the border. Example: bounds 80x40, delta (120,10) becomes (79,10).
            if (!bounds.Contains(currentDelta + bounds.TopLeft()))
            {
                // Min/max functions originally used so that no conversion from SMPoint to SMSize needed.
                newX = Math.Max(ResizePadding, Math.Min(bounds.Width - ResizePadding, newX));
                newY = Math.Max(ResizePadding, Math.Min(bounds.Height - ResizePadding, newY));
            }

            return new SMPoint(newX, newY);
        }

        /// <summary>
        /// Update the arrow geometry by computing its head and tail delta translated points
        /// and then computing its points.
        /// </summary>
        /// <param name="node">Node to get the bounds of</param>
        /// <param name="endpoint">Endpoint that has moved (or resized)</param>
        internal void UpdateArrowGeometryUsingDeltas(Node node, EndpointOperation endpoint)
        {
            UpdateEndpointCoordinatesUsingDeltas(node, endpoint);
            UpdateArrowGeometry();
        }

        /// <inheritdoc />
        public override void UpdateArrowGeometry(SMPoint headCoordinate, SMPoint tailCoordinate)
        {
            // Using each endpoint's respective value setter handle updates to deltas automatically
            // while keeping the endpoint coordinates updated.
            _isResize = true;
            // Coordinates are written before the base call, so the geometry that base builds
            // matches the stored model values.
            HeadCoordinate = headCoordinate;
            TailCoordinate = tailCoordinate;

            base.UpdateArrowGeometry(headCoordinate, tailCoordinate);
            _isResize = false;
        }

        /// <summary>
        /// Update the arrow geometry by using its head and tail coordinate properties.
        /// </summary>
        public void UpdateArrowGeometry()
        {
            UpdateArrowGeometry(HeadCoordinate, TailCoordinate);
        }

        /// <summary>
        /// Generate a default delta based on the parts-view bounds of <paramref name="node"/>.  
        /// </summary>
        private SMPoint ComputeDefaultDelta(Node node)
        {
            Verifier.VerifyArgumentIsNotNull(node, "node");

            // The default anchor is the node's center. Example: a 120x60 node gives (60,30).
            return new SMPoint(node.Width / 2, node.Height / 2);
        }

        internal void HandleViewFacadeChanged(Node node, EndpointOperation endpoint)
        {
            SMPoint defaultDelta = ComputeDefaultDelta(node);
            if (endpoint == EndpointOperation.Head)
            {
                if (node.IsNodeInPartsView())
                {
                    // Existing valid deltas are never overwritten here. Only missing ones get the
                    // center default.
                    if (HeadDeltaPartsView.IsInvalid)
                    {
                        HeadDeltaPartsView = defaultDelta;
                    }
                }
                else
                {
                    if (HeadDeltaIconView.IsInvalid)
                    {
                        HeadDeltaIconView = defaultDelta;
                    }

                    if (HeadDeltaIconViewPercentModifier.IsInvalid)
                    {
                        // The percentage is computed after any default is applied, so it never
                        // reads an invalid delta.
                        HeadDeltaIconViewPercentModifier = new SMSize(node.Width, node.Height).GetDeltaPercent(HeadDeltaIconView);
                    }
                }
            }
            else // endpoint == EndpointOperation.Tail
            {
                if (node.IsNodeInPartsView())
                {
                    if (TailDeltaPartsView.IsInvalid)
                    {
                        TailDeltaPartsView = defaultDelta;
                    }
                }
                else
                {
                    if (TailDeltaIconView.IsInvalid)
                    {
                        TailDeltaIconView = defaultDelta;
                    }

                    if (TailDeltaIconViewPercentModifier.IsInvalid)
                    {
                        TailDeltaIconViewPercentModifier = new SMSize(node.Width, node.Height).GetDeltaPercent(TailDeltaIconView);
                    }
                }
            }
        }

        private void ComputeAnchoredEndpointDelta(Node node, EndpointOperation endpoint, SMPoint endpointCoordinate)
        {
            if (node != null)
            {
                SMPoint nodeCoordinate = node.ComputeAnchoredNodeAbsoluteCoordinates();
                SMPoint delta = endpointCoordinate - nodeCoordinate;

                bool isInPartsView = node.IsNodeInPartsView();

                if (endpoint == EndpointOperation.Head)
                {
                    if (isInPartsView)
                    {
                        // Parts-view deltas are stored without the vertical modifier, matching how
                        // GetArrowHeadDeltas adds it back.
                        HeadDeltaPartsView = delta - _headVerticalViewModifier;
                    }
                    else
                    {
                        HeadDeltaIconView = delta;
                        // The percentage is taken in the same step as the delta, so later resizes
                        // scale from this anchor point.
                        HeadDeltaIconViewPercentModifier = new SMSize(node.Width, node.Height).GetDeltaPercent(delta);
                    }
                }
                else // endpoint == EndpointOperation.Tail
                {
                    if (isInPartsView)
                    {
                        TailDeltaPartsView = delta - _tailVerticalViewModifier;
                    }
                    else
                    {
                        TailDeltaIconView = delta;
                        // The percentage is taken in the same step as the delta, so later resizes
                        // scale from this anchor point.
                        TailDeltaIconViewPercentModifier = new SMSize(node.Width, node.Height).GetDeltaPercent(delta);
                    }
                }
            }
            else
            {
                // A null node means there is nothing to measure against, so the stored deltas for
                // this endpoint are cleared.
                ResetDeltas(endpoint); // Reset any previously computed deltas.     
            }
        }

        private void ResetDeltas(EndpointOperation endpoint)
        {
            ResetDeltas(endpoint, SystemHardwareConstants.PartsViewFacade);
            ResetDeltas(endpoint, SystemHardwareConstants.IconViewFacade);
        }

        /// <summary>
        /// Resetting a facade also forgets the last top-most ancestor and zeroes the vertical
        /// modifier for the endpoint, so RegisterAncestorsAndResetDeltas cannot act on an outdated
        /// ancestor.
        /// </summary>
        private void ResetDeltas(EndpointOperation endpoint, SystemDiagramFacade viewFacade)
        {
            if (endpoint == EndpointOperation.Head)
            {
                if (viewFacade == SystemHardwareConstants.IconViewFacade)
                {
                    HeadDeltaIconView = SMPoint.InvalidSMPoint;
                    HeadDeltaIconViewPercentModifier = SMPoint.InvalidSMPoint;
                }
                else
                {
                    HeadDeltaPartsView = SMPoint.InvalidSMPoint;
                }

                _lastHeadTopMostAncestor = null;
            }
            else // endpoint == EndpointOperation.Tail
            {
                if (viewFacade == SystemHardwareConstants.IconViewFacade)
                {
                    TailDeltaIconView = SMPoint.InvalidSMPoint;
                    TailDeltaIconViewPercentModifier = SMPoint.InvalidSMPoint;
                }
                else
                {
                    TailDeltaPartsView = SMPoint.InvalidSMPoint;
                }
                
                _lastTailTopMostAncestor = null;
            }

            ResetDeltaModifiers(endpoint);
        }

        private void ResetDeltaModifiers(EndpointOperation endpoint)
        {
            if (endpoint == EndpointOperation.Head)
            {
                _headVerticalViewModifier = new SMPoint(0, 0);
            }
            else // endpoint == EndpointOperation.Tail
            {
                _tailVerticalViewModifier = new SMPoint(0, 0);
            }
        }

        private void ShiftEndpoints(double deltaX, double deltaY)
        {
            // An endpoint at exactly (0,0) counts as unset, which is also what the coordinate
            // getters return when unrooted. Neither end moves unless both are set, so a half-built
            // arrow is not dragged by Left/Top changes.
            bool areHeadCoordinatesSet = Math.Abs(HeadCoordinate.X) > 0 || Math.Abs(HeadCoordinate.Y) > 0;
            bool areTailCoordinatesSet = Math.Abs(TailCoordinate.X) > 0 || Math.Abs(TailCoordinate.Y) > 0;

            if (areHeadCoordinatesSet && areTailCoordinatesSet)
            {
                HeadCoordinate = new SMPoint(HeadCoordinate.X + deltaX, HeadCoordinate.Y + deltaY);
                TailCoordinate = new SMPoint(TailCoordinate.X + deltaX, TailCoordinate.Y + deltaY);
            }
        }
        
        internal void ResetCoordinatesToMatchDocumentModel()
        {
            // Shifts both endpoints so the smaller of each coordinate lines up with Left/Top.
            // Example: Left 100, Top 50, head (40,30), tail (90,70) gives offset (60,20), head
            // (100,50), tail (150,90).
            SMPoint offset = new SMPoint(Left - Math.Min(HeadCoordinate.X, TailCoordinate.X), Top - Math.Min(HeadCoordinate.Y, TailCoordinate.Y));

            HeadCoordinate += offset;
            TailCoordinate += offset;
        }
        #endregion

        #region IToggleVisibility Implementation

        public sealed override bool Visible
        {
            get
            {
                return base.Visible;
            }

            set
            {
                base.Visible = value;
            }
        }

        /// <inheritdoc />
        public void SetVisibility(bool isVisible)
        {
            Visible = isVisible;
        }

        #endregion

        #region IEnsureOwnView Members

        /// <summary>
        /// SHA is responsible for maintaining its own bounds.
        /// </summary>
        public bool HandlesOwnBoundsChanges => true;
        #endregion

        /// <summary>
        /// Adds the arrow's system model content to the merge script.
        /// Properties that reference content outside of the selection are hidden first,
        /// then the content is added through MergeHelpers.
        /// </summary>
        /// <param name="elementToAdd">The element being added to the merge script.</param>
        /// <param name="api">The API being used to build the merge script.</param>
        /// <returns>A value indicating whether or not the item was handled by this content handler.</returns>
        public virtual MergeScriptAddResult AddElementToMergeScript(Element elementToAdd, MergeScriptApi api)
        {
            var systemModelContent = SystemModelContent as SystemModelContent;
            if (systemModelContent != null)
            {
                SubstituteUnwantedProperties(systemModelContent, api);
                MergeHelpers.AddAdditionalItemToMergeScript(systemModelContent, api);
            }
            return MergeScriptAddResult.Handled;
        }

        /// <summary>
        /// Hides properties that can't function correctly when copying/pasting to a diagram
        ///  they were not selected from.
        /// </summary>
        private void SubstituteUnwantedProperties(SystemModelContent content, MergeScriptApi api)
        {
            // Attachment and its deltas are hidden together, so a paste never keeps offsets for a
            // node it no longer references.
            MergeScriptUtilities.HideSymbolIfReferenceToUnselectedContent
                (api, content, DecorationSymbols.HeadAttachedTo, DecorationSymbols.HeadDeltaPartsView, DecorationSymbols.HeadDeltaIconView);
            MergeScriptUtilities.HideSymbolIfReferenceToUnselectedContent
                (api, content, DecorationSymbols.TailAttachedTo, DecorationSymbols.TailDeltaPartsView, DecorationSymbols.TailDeltaIconView);
        }

        /// <inheritdoc/>
        public override QueryResult<T> QueryService<T>()
        {
            if (typeof(T) == typeof(IUIModelMergeSourceService))
            {
                if (_uiModelMergeSourceService == null)
                {
                    // One service instance is created lazily and reused for the life of the arrow.
                    _uiModelMergeSourceService = new SystemHardwareArrowMergeSourceService(this);
                }

                return new QueryResult<T>(_uiModelMergeSourceService as T);
            }

            if (typeof(T) == typeof(ISearchable))
            {
                var searchableService = base.QueryService<ISearchable>().FirstOrDefault();
                searchableService = searchableService ?? new DefaultSearchableService(this);
                var searchable = searchableService;

                // Build Help ID for FindInPalette
                var isInstanciateable = SystemModelContent.TryGetValue<System.Xml.Linq.XName>(FacadeSymbols.CatalogItemName, out _);
                if (isInstanciateable)
                {
                    var metaDataInfo = SystemModelContent.GetMetadata();
                    var paletteDisplayInfo = PaletteDisplayInfoMetadata.GetFrom(metaDataInfo);

                    // It is possible for the palette metadata to be null.
                    var displayName = (paletteDisplayInfo != null)
                        ? paletteDisplayInfo.DisplayName
                        : ElementName;

                    var contextHelpMetadata = ContextHelpMetadata.GetFrom(metaDataInfo);
                    searchable.ElementType = ContextHelpHelper.GetPaletteHelpId(contextHelpMetadata, displayName, ElementName);
                }
                else
                {
                    searchable.ElementType = string.Empty; // Indicates a non-instantiable element.
                }

                return new QueryResult<T>(searchable as T);
            }

            return base.QueryService<T>();
        }

        /// <summary>
        /// This infrastructure exposes any exposed static properties.
        /// </summary>
        public static readonly PropertySymbol SystemModelContentPropertySymbol = ExposeStaticProperty<SystemHardwareArrow>(
            "SystemModelContent",
            obj => obj.SystemModelContent,
            (obj, value) => obj.SystemModelContent = (ISystemModelContent) value, SystemModelContentSerializer.Instance);

        /// <summary>
        /// Creates the documentation for the Arrow.
        /// </summary>
        protected override IDocumentation CreateDocumentation()
        {
            var name = this.SystemModelContent != null ? this.SystemModelContent.AliasName : string.Empty;

            return new Documentation
            {
                InstanceName = name,
                Name = name,
            };
        }

        private sealed class SystemHardwareArrowMergeSourceService : IUIModelMergeSourceService
        {
            private readonly MergeSourceHandler _handler;

            internal SystemHardwareArrowMergeSourceService(Element onBehalfOf)
            {
                _handler = new MergeSourceHandler(onBehalfOf);
            }

            public IEnumerable<Element> ItemsToAddToSelection(UIModel forModel)
            {
                return _handler.ItemsToAddToSelection;
            }

            public IEnumerable<MergeElement> GetItemsToAddToBuilder(UIModel forModel, bool isPrimary)
            {
                return _handler.GetItemsToAddToBuilder(isPrimary);
            }

            public void AddFusedParameters(UIModel forModel, MergeScriptBuilder builder)
            {
                _handler.AddFusedParameters(builder);
            }

            public void ProcessItem(UIModel forModel, MergeScriptResolver resolver, IMergeTarget target,
                Element startingMergeLocation)
            {
                _handler.ProcessItem(resolver, target, startingMergeLocation);
            }
        }
    }
}
