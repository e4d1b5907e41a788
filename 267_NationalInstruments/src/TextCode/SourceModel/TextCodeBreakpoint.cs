using System.Linq;
using System.Xml.Linq;
using QuaneniaSoftware.Text;
using NationalInstruments.Core;
using NationalInstruments.DynamicProperties;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.TextCode.Resources;
using NationalInstruments.TextCode.Text;
using System;
using System.Collections.Generic;
using System.Globalization;
using NationalInstruments.Dfir;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.TextCode.SourceModel
{
    /// <summary>
    /// Breakpoint used in TextCode editor.
    /// </summary>
    public class TextCodeBreakpoint : Breakpoint
    {
        #region Constructors

        /// <summary>
        /// Creates a new instance.
        /// </summary>
        protected TextCodeBreakpoint()
        {
        }

        /// <summary>
        /// Create an instance from the given element reation info
        /// </summary>
        /// <param name="initiatingOffset">The initiatingOffset.</param>
        /// <param name="range">The range.</param>
        /// <param name="content">The content.</param>
        protected TextCodeBreakpoint(int initiatingOffset, DocumentRange range, Content content) : base(content)
        {
            // An invalid range is refused up front because the snapshot range built from it
            // anchors every later translation.
            if (range.IsInvalid)
            {
                throw new ArgumentException("Invalid range for breakpoint.");
            }

            // The content must provide an ITextDocument; both anchors are bound to the same
            // current snapshot so they translate together.
            var document = content.GetTextCodeContent() as ITextDocument;
            _snapshotRange = new TextSnapshotRange(document.CurrentSnapshot, range.StartOffset, range.EndOffset);
            _snapshotInitiatingOffset = new TextSnapshotOffset(document.CurrentSnapshot, initiatingOffset);

            StartOffset = _snapshotRange.StartOffset;
            EndOffset = _snapshotRange.EndOffset;
            // Plain offsets are kept alongside the snapshot anchors because these are the values
            // persisted through the property symbols.
            InitiatingOffset = (int)_snapshotInitiatingOffset;
            // Location is set without a transaction or notification since the object is still
            // being constructed.
            UpdateLocationWithoutNotify();

            // Text changes are tracked only once an envoy is attached; otherwise OnEnvoyChanged
            // subscribes later.
            if (Envoy != null)
            {
                RegisterOnTextChanged();
            }
        }

        /// <summary>
        /// Clone Constructor.
        /// </summary>
        protected TextCodeBreakpoint(TextCodeBreakpoint other, Envoy linkedEnvoy)
            : base(other, linkedEnvoy)
        {
            // The clone shares the source's snapshot anchors, so both start at the same place in
            // the same snapshot.
            _snapshotRange = other.SnapshotRange;
            _snapshotInitiatingOffset = other.SnapshotOffset;
            StartOffset = other.StartOffset;
            EndOffset = other.EndOffset;
            InitiatingOffset = other.InitiatingOffset;
            UpdateLocationWithoutNotify();

            if (Envoy != null)
            {
                RegisterOnTextChanged();
            }
        }

        #endregion

        #region Properties

        /// <summary>
        /// Gets the start offset of the breakpoint range.
        /// </summary>
        public int StartOffset { get; private set; }

        /// <summary>
        /// Gets the end offset of the breakpoint range.
        /// </summary>
        public int EndOffset { get; private set; }

        /// <summary>
        /// Gets the initiating offset of the breakpoint.
        /// </summary>
        public int InitiatingOffset { get; private set; }

        /// <summary>
        /// Gets the fully resolved 1-based line number where the <see cref="Breakpoint"/> is located or zero if the line cannot be resolved.
        /// </summary>
        /// <value>The line number.</value>
        public int Line
        {
            get
            {
                // Returns 0 when the range cannot be resolved, so callers must treat 0 as no line
                // rather than a first line.
                return Range.IsInvalid ? 0 : Range.StartPosition.DisplayLine;
            }
        }

        /// <summary>
        /// Gets/Sets the breakpoint range.
        /// </summary>
        public DocumentRange Range
        {
            get { return SnapshotRange.ToDocumentRange(); }
            set { SnapshotRange = new TextSnapshotRange(value.Snapshot, value.StartOffset, value.EndOffset); }
        }

        /// <summary>
        /// Returns whether text code range is valid.
        /// </summary>
        public bool HasSourceRange
        {
            get
            {
                // A zero-length range marks a line breakpoint; a non-empty range marks a
                // breakpoint on a span of source.
                return !SnapshotRange.IsZeroLength;
            }
        }

        /// <summary>
        /// Gets the breakpoint snapshot range.
        /// </summary>
        internal TextSnapshotRange SnapshotRange
        {
            get { return _snapshotRange; }
            private set
            {
                if (_snapshotRange != value)
                {
                    // The old range is captured before the field changes so OnRangeChanged
                    // receives both values.
                    DocumentRange oldValue = Range;
                    TextSnapshotRange range = _snapshotRange;
                    _snapshotRange = value;

                    StartOffset = _snapshotRange.StartOffset;
                    EndOffset = _snapshotRange.EndOffset;

                    // The change is recorded as non-persisted so undo restores the field without
                    // writing it to the file.
                    TransactionRecruiter.EnlistNonPersistedElementChange(this, RangePropertyName, range, _snapshotRange, (v, r) => _snapshotRange = v);
                    OnRangeChanged(oldValue, Range);
                    UpdateLocation();
                }
            }
        }

        /// <summary>
        /// Gets the breakpoint snapshot initiating offset.
        /// </summary>
        internal TextSnapshotOffset SnapshotOffset
        {
            get { return _snapshotInitiatingOffset; }
            private set
            {
                _snapshotInitiatingOffset = value;
                // Every change of the anchor refreshes the plain offset and the displayed
                // location.
                InitiatingOffset = (int)_snapshotInitiatingOffset;
                UpdateLocation();
            }
        }

        /// <summary>
        /// Gets the Content (or its backing model) where this Element is declared.
        /// </summary>
        protected ITextCodeContent TextCodeContent
        {
            get
            {
                var content = Content;
                return content != null ? content.GetTextCodeContent() : null;
            }
        }

        #region Virtual properties

        /// <summary>
        /// Gets a value indicating whether this breakpoint should be deleted when the containing line gets deleted.
        /// </summary>
        /// <returns></returns>
        protected virtual bool ShouldDeleteZeroWidthBreakpointWhenLineIsDeleted
        {
            get { return true; }
        }

        #endregion
        #endregion

        #region Methods
        /// <summary>
        /// Subscribes to be notified when the text of the document changes.
        /// </summary>
        protected void RegisterOnTextChanged()
        {
            var document = (ITextDocument)TextCodeContent;
            if (document != null)
            {
                // Need to unregister first so we don't ever get subscribed twice when a transaction is canceled
                document.TextChanged -= OnTextChanged;
                // Removing before adding keeps exactly one subscription, even when this runs again
                // after a cancelled transaction.
                document.TextChanged += OnTextChanged;
            }
        }

        private void OnTextReadCompleted(object sender, EventArgs eventArgs)
        {
            var definition = Content as TextCodeDefinition;
            if (definition != null)
            {
                // The handler removes itself so the anchors are rebuilt only once.
                definition.TextReadCompleted -= OnTextReadCompleted;
            }
            var document = Content.GetTextCodeContent() as ITextDocument;
            // Snapshot version 0 means the text has not been read yet; anchors are rebuilt only
            // from real text, using the persisted offsets.
            if (document != null && document.CurrentSnapshot.Version.Number != 0)
            {
                _snapshotInitiatingOffset = new TextSnapshotOffset(document.CurrentSnapshot, InitiatingOffset);
                _snapshotRange = new TextSnapshotRange(document.CurrentSnapshot, StartOffset, EndOffset);
                UpdateLocation();
                RegisterOnTextChanged();
            }
        }

        /// <summary>
        /// Unsubscribes when the text of the document changes.
        /// </summary>
        protected void UnregisterOnTextChanged()
        {
            var document = (ITextDocument)TextCodeContent;
            if (document != null)
            {
                document.TextChanged -= OnTextChanged;
            }
        }

        private void OnTextChanged(object sender, TextSnapshotChangedEventArgs e)
        {
            var range = SnapshotRange;
            // A line breakpoint is widened to its whole old line so deleting that line is detected
            // as covering it.
            if (!HasSourceRange && e.OldSnapshot.Version.Number != 0)
            {
                int line = e.OldSnapshot.Lines.IndexOf(SnapshotRange.StartOffset);
                TextRange textRange = e.OldSnapshot.Lines.GetLineTextRange(line);
                range = new TextSnapshotRange(e.OldSnapshot, textRange);
            }

            var deletionOperations = (e.TextChange.Operations.ToSafeEnumerable()).Where(op => op.HasDeletion);
            if (ShouldDeleteZeroWidthBreakpointWhenLineIsDeleted || HasSourceRange)
            {
                // Check to see if we need to delete the breakpoint instead of translating it
                if (deletionOperations.Any(op => op.StartOffset <= range.StartOffset && op.DeletionEndOffset >= range.EndOffset))
                {
                    TransactionManager.Transact("Delete Breakpoint", TransactionPurpose.Preview, () => Delete());
                    return;
                }
            }

            // Translate the offset to a new snapshot
            using (var txn = TransactionManager.BeginTransaction("TextCodeBreakpoint text changed", TransactionPurpose.Preview))
            {
                TextOffsetTrackingMode trackMode = TextOffsetTrackingMode.Default;
                // An offset at or before its line start snaps to line start, so text inserted at
                // the start of the line does not push the breakpoint into the middle of it.
                if ((int)SnapshotOffset <= SnapshotOffset.Line.StartOffset)
                {
                    trackMode = TextOffsetTrackingMode.SnapToLineStart;
                }
                SnapshotOffset = SnapshotOffset.TranslateTo(e.NewSnapshot, trackMode);

                // A line breakpoint stays zero-length and follows the initiating offset; a range
                // breakpoint translates as a range.
                SnapshotRange = HasSourceRange ? SnapshotRange.TranslateTo(e.NewSnapshot, TextRangeTrackingModes.Default) : new TextSnapshotRange(e.NewSnapshot, (int)SnapshotOffset);

                txn.Commit();
            }


            // The identifier is refreshed after the commit so it reflects the translated position.
            UpdateIdentifier();
        }

        private string _location;

        /// <inheritdoc />
        public override string Location => _location ?? base.Location;

        private void UpdateLocation()
        {
            // A range breakpoint shows line and character; a line breakpoint shows only the line.
            if (HasSourceRange)
            {
                _location = String.Format(
                    CultureInfo.CurrentCulture, 
                    TextCodeStrings.BreakpointRangeLocationFormat,
                    SnapshotRange.StartPosition.DisplayLine,
                    SnapshotRange.StartPosition.DisplayCharacter);
            }
            else
            {
                _location = String.Format(
                    CultureInfo.CurrentCulture, 
                    TextCodeStrings.BreakpointLineLocationFormat, 
                    SnapshotRange.StartPosition.DisplayLine);
            }
            
            TransactionRecruiter.EnlistPropertyChanged(this, "Location");
            UpdateIdentifier();
        }
        
        private void UpdateLocationWithoutNotify()
        {
            //Update the location but don't enlist into a transaction and don't raise property changed notications
            using (TransactionRecruiter.DisableTransactionRecording())
            {
                UpdateLocation();
            }
        }
        #region Virtual methods

        /// <summary>
        /// Invoked when the source range of the breakpoint attribute has changed.
        /// </summary>
        protected virtual void OnRangeChanged(DocumentRange oldRange, DocumentRange newRange)
        {
        }

        /// <inheritdoc/>
        protected override void OnDeleting()
        {
            UnregisterOnTextChanged();
            // Offsets of -1 and Deleted anchors mark the breakpoint as gone; unsubscribing first
            // stops a late text change from translating it.
            StartOffset = EndOffset = InitiatingOffset = -1;
            _snapshotRange = TextSnapshotRange.Deleted;
            _snapshotInitiatingOffset = TextSnapshotOffset.Deleted;
            base.OnDeleting();
        }

        /// <inheritdoc/>
        protected override void OnEnvoyChanged(Envoy oldEnvoy)
        {
            base.OnEnvoyChanged(oldEnvoy);
            if (Envoy != null)
            {
                RegisterOnTextChanged();
            }
        }

        /// <inheritdoc/>
        protected override void UpdateIdentifier()
        {
            Identifier = GetBreakpointIdPath();
        }

        /// <summary>
        /// Gets the breakpoint id path.
        /// </summary>
        protected virtual string GetBreakpointIdPath()
        {
            // Without content the connectable id stands in, so the path can still be built.
            ContentId contentId = Content == null ? ConnectableId : Content.Identifier;
            return SourceModelIdCollectionWrapper.ConvertToFlattenedString(new SourceModelIdCollection(NationalInstruments.Compiler.ExtendedQualifiedNameHelper.CreateExtendedQualifiedName(Envoy).CreateContentName(contentId)));
        }

        /// <inheritdoc/>
        protected override void Init(IElementCreateInfo info)
        {
            base.Init(info);
            if (!info.ForParse)
            {
                RegisterOnTextChanged();
            }
        }

        /// <inheritdoc/>
        protected override void OnBindToElement()
        {
            base.OnBindToElement();

            // read shoud be done only once
            if (_snapshotRange.IsDeleted && _snapshotInitiatingOffset.IsDeleted)
            {
                var document = (ITextDocument)TextCodeContent;
                // When the text is not read yet, rebuilding waits for TextReadCompleted.
                if (document == null || document.CurrentSnapshot.Version.Number == 0)
                {
                    var definition = Content as TextCodeDefinition;
                    if (definition != null)
                    {
                        definition.TextReadCompleted += OnTextReadCompleted;
                    }
                }
                // A document at version 0 gets no anchors now; OnTextReadCompleted builds them
                // once the text arrives.
                else
                {
                    _snapshotInitiatingOffset = new TextSnapshotOffset(document.CurrentSnapshot, InitiatingOffset);
                    _snapshotRange = new TextSnapshotRange(document.CurrentSnapshot, StartOffset, EndOffset);
                    UpdateLocation();
                    RegisterOnTextChanged();
                }
            }
        }

        /// <inheritdoc/>
        protected override void OnElementRemoved(bool fromProjectClose)
        {
            // Only a project close drops the subscription here; other removals keep it so undo can
            // bring the breakpoint back tracking text.
            if (fromProjectClose)
            {
                UnregisterOnTextChanged();
            }
            base.OnElementRemoved(fromProjectClose);
        }

        /// <inheritdoc/>
        protected override void OnUnbindFromElement()
        {
            _snapshotInitiatingOffset = TextSnapshotOffset.Deleted;
            _snapshotRange = TextSnapshotRange.Deleted;
            base.OnUnbindFromElement();
        }

        /// <inheritdoc/>
        public override QueryResult<T> QueryService<T>()
        {
            QueryResult<T> queryResult = base.QueryService<T>();
            if (typeof(T) == typeof(ITextOffsetRange))
            {
                DocumentRange range = Range;
                // A line breakpoint reports its whole line as its offset range.
                if (SnapshotRange.IsZeroLength)
                {
                    range = SnapshotRange.StartLine.SnapshotRange.ToDocumentRange();
                }
                queryResult = queryResult.AppendedWith(new QueryResult<T>(range as T));
            }
            return queryResult;
        }

        /// <inheritdoc/>
        protected override void OnAbsoluteNameChanged(object sender, EnvoyNameChangeEventArgs args)
        {
            base.OnAbsoluteNameChanged(sender, args);
            UpdateIdentifier();
            // Subscribing again is harmless because RegisterOnTextChanged never adds a handler
            // twice.
            RegisterOnTextChanged();
        }

        /// <inheritdoc/>
        protected override DiagramFlag CopyDiagramFlagToLinkedEnvoyCore(Envoy linkedEnvoy)
        {
            return new TextCodeBreakpoint(this, linkedEnvoy);
        }
        #endregion
        #endregion

        #region Creation Methods

        /// <summary>
        /// Create an instance from the given element reation info
        /// </summary>
        [XmlParserFactoryMethod("TextCodeBreakpoint", "http://www.vendor.example/TextCode.Editor")]
        public static TextCodeBreakpoint CreateTextCodeBreakpoint(IElementCreateInfo elementCreateInfo)
        {
            // Parsed breakpoints get their offsets from the property symbols and their anchors in
            // OnBindToElement.
            var breakpoint = new TextCodeBreakpoint();
            breakpoint.Init(elementCreateInfo);
            return breakpoint;
        }
        /// <summary>
        /// Create an instance from the given element reation info
        /// </summary>
        public static TextCodeBreakpoint CreateTextCodeBreakpoint(int initiatingOffset, DocumentRange range, Content content)
        {
            var breakpoint = new TextCodeBreakpoint(initiatingOffset, range, content);
            breakpoint.Init(ElementCreateInfo.ForNew);
            return breakpoint;
        }

        #endregion

        #region Members
        /// <summary>
        /// Anchors start as Deleted, which OnBindToElement reads as still to be built.
        /// </summary>
        private TextSnapshotRange _snapshotRange = TextSnapshotRange.Deleted;
        private TextSnapshotOffset _snapshotInitiatingOffset = TextSnapshotOffset.Deleted;

        /// <summary>
        /// The element name.
        /// </summary>
        private const string ElementName = "TextCodeBreakpoint";

        /// <summary>
        /// Gets the xml name ("{namespace}element-name") of the XML element used to persist this element.
        /// </summary>
        public override XName XmlElementName
        {
            get { return XName.Get(ElementName, TextCodeNamespaceSchema.ParsableNamespaceName); }
        }

        /// <inheritdoc />
        public override IEnumerable<ParsableNamespaceVersionCompatibility> ParsableNamespaceVersionCompatibility
        {
            get
            {
                foreach (ParsableNamespaceVersionCompatibility version in base.ParsableNamespaceVersionCompatibility)
                {
                    yield return version;
                }

                // Add support for version zero of the namespace
                yield return new ParsableNamespaceVersionCompatibility(TextCodeNamespaceSchema.ParsableNamespaceName, NamespaceSchema.VersionZero);
            }
        }

        /// <summary>
        /// The property name range.
        /// </summary>
        public const string RangePropertyName = "Range";

        /// <summary>
        /// The range start property.
        /// </summary>
        public static readonly PropertySymbol RangeStartPropertySymbol = ExposeStaticProperty<TextCodeBreakpoint>(nameof(StartOffset),
            obj => obj.StartOffset,
            (obj, value) => obj.StartOffset = (int)value,
            PropertySerializers.IntegerSerializer,
            0);

        /// <summary>
        /// The range end property.
        /// </summary>
        public static readonly PropertySymbol RangeEndPropertySymbol = ExposeStaticProperty<TextCodeBreakpoint>(nameof(EndOffset),
            obj => obj.EndOffset,
            (obj, value) => obj.EndOffset = (int)value,
            PropertySerializers.IntegerSerializer,
            0);

        /// <summary>
        /// The offset propertyt.
        /// </summary>
        public static readonly PropertySymbol OffsetPropertySymbol = ExposeStaticProperty<TextCodeBreakpoint>(nameof(InitiatingOffset),
            obj => obj.InitiatingOffset,
            (obj, value) => obj.InitiatingOffset = (int)value,
            PropertySerializers.IntegerSerializer,
            0);

        #endregion
    }
}
