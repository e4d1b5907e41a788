using System;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Xml.Linq;
using QuaneniaSoftware.Text;
using NationalInstruments.Core;
using NationalInstruments.DynamicProperties;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.TextCode.Resources;
using NationalInstruments.TextCode.Text;
namespace NationalInstruments.TextCode.SourceModel
{
    /// <summary>
    /// An element that represents a bookmark in a Text based language.
    /// </summary>
    [SuppressMessage("Microsoft.Maintainability", "CA1506:AvoidExcessiveClassCoupling")]
    public class TextCodeBookmark : DiagramFlag
    {
        private const string ElementName = "TextCodeBookmark";
        private const int DefaultIndex = 1;

        /// <summary>
        /// Name of the Range property.
        /// </summary>
        public const string RangePropertyName = "Range";

        /// <summary>
        /// PropertySymbol for the StartOffset property.
        /// This should only be used in parser scenario. Editing the source file
        /// directly will create a situation where the cached value for the
        /// bookmark may be wrong.
        /// </summary>
        public static readonly PropertySymbol RangeStartPropertySymbol = ExposeStaticProperty<TextCodeBookmark>("StartOffset", obj => obj.Range.StartOffset, (obj, value) => obj._startOffsetForParse = (int)value, PropertySerializers.IntegerSerializer, 0);

        /// <summary>
        /// PropertySymbol for the EndOffset property.
        /// This should only be used in parser scenario. Editing the source file
        /// directly will create a situation where the cached value for the
        /// bookmark may be wrong.
        /// </summary>
        public static readonly PropertySymbol RangeEndPropertySymbol = ExposeStaticProperty<TextCodeBookmark>("EndOffset", obj => obj.Range.EndOffset, (obj, value) => obj._endOffsetForParse = (int)value, PropertySerializers.IntegerSerializer, 0);

        /// <summary>
        /// PropertySymbol for the InitiatingOffset property.
        /// This should only be used in parser scenario. Editing the source file
        /// directly will create a situation where the cached value for the
        /// bookmark may be wrong.
        /// </summary>
        public static readonly PropertySymbol OffsetPropertySymbol = ExposeStaticProperty<TextCodeBookmark>("InitiatingOffset", obj => obj.InitiatingOffset, (obj, value) => obj._initiatingOffsetForParse = (int)value, PropertySerializers.IntegerSerializer, 0);

        /// <summary>
        /// PropertySymbol for the Enabled property.
        /// </summary>
        public static readonly PropertySymbol EnabledPropertySymbol = ExposeStaticProperty<TextCodeBookmark>("Enabled", obj => obj._enabled, (obj, value) => obj.Enabled = ((bool)value), PropertySerializers.BooleanSerializer, true);

        private int _startOffsetForParse;
        private int _endOffsetForParse;
        private int _initiatingOffsetForParse;

        // Remember the marker in QuaneniaSoftware to make our life easier
        private QuaneniaSoftware.Text.TextSnapshotOffset _initiatingOffset = QuaneniaSoftware.Text.TextSnapshotOffset.Deleted;
        private QuaneniaSoftware.Text.TextSnapshotRange _snapshotRange = QuaneniaSoftware.Text.TextSnapshotRange.Deleted;
        private string _bookmarkLocationInNode = string.Empty;
        private bool _enabled = true;

        /// <summary>
        /// Gets the XML element name this element will serialize as.
        /// </summary>
        public override XName XmlElementName => XName.Get(ElementName, TextCodeNamespaceSchema.ParsableNamespaceName);

        /// <summary>
        /// Create the TextCodeBookmark.
        /// </summary>
        /// <param name="initiatingOffset">The offset of the bookmark that called it.</param>
        /// <param name="range">The range of the bookmark in the source.</param>
        /// <param name="content">The text code content.</param>
        public static TextCodeBookmark CreateTextCodeBookmark(int initiatingOffset, DocumentRange range, Content content)
        {
            var newBookmark = new TextCodeBookmark(initiatingOffset, range, content);
            newBookmark.Init(ElementCreateInfo.ForNew);
            return newBookmark;
        }

        /// <summary>
        /// Create the TextCodeBookmark that is parsed from the source.
        /// </summary>
        /// <param name="elementCreateInfo">Element create info for this bookmark.</param>
        [XmlParserFactoryMethod(ElementName, TextCodeNamespaceSchema.ParsableNamespaceName)]
        public static TextCodeBookmark CreateTextCodeBookmark(IElementCreateInfo elementCreateInfo)
        {
            var newBookmark = new TextCodeBookmark();
            newBookmark.Init(elementCreateInfo);
            return newBookmark;
        }

        /// <summary>
        /// Constructs a new instance of TextCodeBookmark to be created from factory.
        /// </summary>
        protected TextCodeBookmark() { }
        
        /// <summary>
        /// Constructs a new instance of TextCodeBookmark.
        /// </summary>
        /// <param name="offset">The offset of the bookmark that called it.</param>
        /// <param name="range">The range of the bookmark in the source.</param>
        /// <param name="content">The TextCodeContent that this Bookmark belongs to.</param>
        protected TextCodeBookmark(int offset, DocumentRange range, Content content)
            : base(content, DefaultIndex)
        {
            // When the content is not a text document, both markers stay Deleted. OnBindToElement
            // can seed them later from parsed offsets.
            if (Content.GetTextCodeContent() is ITextDocument document)
            {
                _snapshotRange = new QuaneniaSoftware.Text.TextSnapshotRange(document.CurrentSnapshot, range.StartOffset, range.EndOffset);
                // The initiating offset is taken from the offset
                // parameter.
                _initiatingOffset = new TextSnapshotOffset(document.CurrentSnapshot, offset);
                UpdateLocationWithoutNotify();
            }
        }

        /// <summary>
        /// Gets/sets the range of the bookmark.
        /// </summary>
        public DocumentRange Range
        {
            get => SnapshotRange.ToDocumentRange();
            set => SnapshotRange = new QuaneniaSoftware.Text.TextSnapshotRange(value.Snapshot, value.StartOffset, value.EndOffset);
        }

        /// <summary>
        /// Whether or not the bookmark has a source range.
        /// </summary>
        public bool HasSourceRange => !SnapshotRange.IsZeroLength;

        /// <summary>
        /// Gets the offset of the bookmark.
        /// </summary>
        public int InitiatingOffset => (int)SnapshotOffset;

        /// <summary>
        /// Gets/sets the range of the bookmark.
        /// </summary>
        internal QuaneniaSoftware.Text.TextSnapshotRange SnapshotRange
        {
            get { return _snapshotRange; }
            private set
            {
                // The setter does nothing on an equal range, so no transaction entry or location
                // notice is raised.
                if (_snapshotRange != value)
                {
                    var oldValue = _snapshotRange;
                    _snapshotRange = value;
                    // The change is enlisted as non-persisted so undo can restore the field. The
                    // undo callback writes the field directly, without re-notifying.
                    TransactionRecruiter.EnlistNonPersistedElementChange(this, RangePropertyName, oldValue, _snapshotRange, (v, r) => _snapshotRange = v);
                    UpdateLocation();
                }
            }
        }

        /// <summary>
        /// Gets the proxied snapshot offset remembered by this marker.
        /// </summary>
        internal QuaneniaSoftware.Text.TextSnapshotOffset SnapshotOffset
        {
            get { return _initiatingOffset; }
            private set
            {
                _initiatingOffset = value;
                UpdateLocation();
            }
        }

        /// <summary>
        /// Gets the TextCodeContent associated with this element.
        /// Assumes that the parent is always a TextCodeContent.
        /// </summary>
        protected ITextCodeContent TextCodeContent => Content?.GetTextCodeContent();

        /// <summary>
        /// Gets if a zero width bookmark should be deleted when a line is deleted.
        /// </summary>
        protected virtual bool ShouldDeleteZeroWidthBookmarkWhenLineIsDeleted => true;

        /// <summary>
        /// Keeps the offset, range and location in step with edits to the document. The range is
        /// copied first so that the bookmark's position before the edit can be checked for deletion
        /// after the range has been translated.
        /// </summary>
        private void OnTextChanged(object sender, TextSnapshotChangedEventArgs e)
        {
            // Gets any line deleted opertions.
            var lineDeletedOps = e.TextChange.Operations.ToSafeEnumerable().Where(op => op.HasDeletion);

            var oldRange = SnapshotRange;

            // A zero-width bookmark is widened to its whole line in the old snapshot. That way,
            // deleting the full line text counts as covering the bookmark. Version 0 is the
            // snapshot before any text has been read, so it is skipped.
            if (!HasSourceRange && e.OldSnapshot.Version.Number != 0)
            {
                // Determine the range of the line where the bookmark was.
                // Need to do the translation because some other part of the code could edit before we check.
                var startLine = e.OldSnapshot.Lines.IndexOf(SnapshotRange.StartOffset);
                var lineTextRange = e.OldSnapshot.Lines.GetLineTextRange(startLine);
                oldRange = new QuaneniaSoftware.Text.TextSnapshotRange(e.OldSnapshot, lineTextRange);
            }

            using (var transaction = TransactionManager.BeginTransaction("TextCodeBookmark text changed"))
            {
                var textChangedSnapshotRange = e.ChangedSnapshotRange;

                // Update the offset if the change touches or precedes it.
                if (textChangedSnapshotRange.Contains(SnapshotOffset) || textChangedSnapshotRange.EndOffset <= SnapshotOffset)
                {
                    // Extend is used by default, so an edit ending at the offset pushes the
                    // bookmark forward with the inserted text.
                    var mode = TextOffsetTrackingMode.Extend;

                    // Only move inside the new line if the text change happened at the beginning of the line.
                    if (SnapshotOffset <= SnapshotOffset.Line.StartOffset)
                    {
                        // When the offset sits at the start of its line, it is kept inside the
                        // line instead of being dragged along by the edit.
                        mode = TextOffsetTrackingMode.MoveInside;
                    }

                    SnapshotOffset = SnapshotOffset.TranslateTo(e.NewSnapshot, mode);

                    if (!HasSourceRange)
                    {
                        // The zero-width range is rebuilt from the translated offset so that the
                        // two never drift apart.
                        SnapshotRange = new QuaneniaSoftware.Text.TextSnapshotRange(e.NewSnapshot, SnapshotOffset);
                    }
                }

                // Update the range if the change touches or precedes it.
                if (textChangedSnapshotRange.IntersectsWith(oldRange) || textChangedSnapshotRange.StartOffset <= oldRange.StartOffset)
                {
                    if (HasSourceRange)
                    {
                        SnapshotRange = SnapshotRange.TranslateTo(e.NewSnapshot);
                    }
                }

                // Cancel the transaction if no change happened to the bookmark.
                if (SnapshotRange.StartOffset == oldRange.StartOffset && SnapshotRange.EndOffset == oldRange.EndOffset)
                {
                    transaction.Cancel();
                }
                else
                {
                    transaction.Commit();
                }
            }

            // Delete the bookmarks.
            if (ShouldDeleteZeroWidthBookmarkWhenLineIsDeleted || HasSourceRange)
            {
                // The bookmark is deleted only when a single deletion spans the whole pre-edit
                // range. Partial deletions just shrink or move it.
                if (lineDeletedOps.Any(op => op.StartOffset <= oldRange.StartOffset && op.DeletionEndOffset >= oldRange.EndOffset))
                {
                    // The delete runs in its own transaction, after the tracking transaction has
                    // closed, so it can be undone separately.
                    TransactionManager.Transact("Delete Bookmark", () => Delete());
                }
            }
        }

        private void UpdateLocation()
        {
            UpdateLocationWithoutNotify();

            // Tell clients that the location has changed.
            // Need to do this in an OnCommit hook so that the marker's new location has a chance to be calculated
            TransactionRecruiter.EnlistPropertyChanged(this, nameof(Location));
        }

        private void UpdateLocationWithoutNotify()
        {
            // Zero-width bookmarks show only a line. Ranged bookmarks show the line and character
            // of their start.
            if (!HasSourceRange)
            {
                _bookmarkLocationInNode = string.Format(System.Globalization.CultureInfo.CurrentCulture, TextCodeStrings.BookmarkLineLocationFormat, SnapshotRange.StartPosition.DisplayLine);
            }
            else
            {
              _bookmarkLocationInNode = string.Format(System.Globalization.CultureInfo.CurrentCulture, TextCodeStrings.BookmarkRangeLocationFormat, SnapshotRange.StartPosition.DisplayLine, SnapshotRange.StartPosition.DisplayCharacter);
            }
        }

        private void Register()
        {
            if (Content.GetTextCodeContent() is ITextDocument document)
            {
#pragma warning disable 436
                document.TextChanged += OnTextChanged;
#pragma warning restore 436
            }
        }

        private void Unregister()
        {
            if (Content.GetTextCodeContent() is ITextDocument document)
            {
#pragma warning disable 436
                document.TextChanged -= OnTextChanged;
#pragma warning restore 436
            }
        }

        private void OnTextReadCompleted(object sender, EventArgs eventArgs)
        {
            if (Content is TextCodeDefinition definition)
            {
                // This is a one-shot handler. It detaches first so that a later text read cannot
                // re-seed the offsets from stale parse values.
                definition.TextReadCompleted -= OnTextReadCompleted;
            }
            if (Content.GetTextCodeContent() is ITextDocument document)
            {
                // Version 0 means no text has been loaded yet. Offsets built against it would
                // point into an empty document.
                if (document.CurrentSnapshot.Version.Number != 0)
                {
                    // If the document exists and the current snapshot version is different than 0, then the parse is finished, and 
                    // we can parse the offset and start observing the document for changes.
                    _initiatingOffset = new QuaneniaSoftware.Text.TextSnapshotOffset(document.CurrentSnapshot, _initiatingOffsetForParse);
                    // Parsed offsets are applied directly to the fields, bypassing the setters, so
                    // loading is not recorded as an undoable change.
                    _snapshotRange = new QuaneniaSoftware.Text.TextSnapshotRange(document.CurrentSnapshot, _startOffsetForParse, _endOffsetForParse);
                    UpdateLocation();
                    // The handler is attached only after the offsets are valid. Registering
                    // earlier would translate Deleted markers.
                    Register();
                }
            }
        }

        /// <summary>
        /// Gets or sets the enabled state of this bookmark.
        /// </summary>
        public bool Enabled
        {
            get => _enabled;
            set
            {
                if (_enabled != value)
                {
                    _enabled = value;
                    TransactionRecruiter.EnlistPropertyChanged(this, nameof(Enabled));
                }
            }
        }

        /// <summary>
        /// Gets a fully qualified string that describes the location for this element,
        /// such as a database timestep column. This can be null.
        /// </summary>
        public override string Location => _bookmarkLocationInNode;

        /// <summary>
        /// Called when the element is being deleted, still before the source model has actually been modified.
        /// </summary>
        protected override void OnDeleting()
        {
            Unregister();
            // Both markers are reset to Deleted after unhooking, so a late text event cannot touch
            // a removed bookmark.
            _snapshotRange = QuaneniaSoftware.Text.TextSnapshotRange.Deleted;
            _initiatingOffset = QuaneniaSoftware.Text.TextSnapshotOffset.Deleted;
            base.OnDeleting();
        }

        /// <inheritdoc />
        protected override void Init(IElementCreateInfo info)
        {
            base.Init(info);

            // Parsed bookmarks have no snapshot yet. They register later, in OnBindToElement or
            // OnTextReadCompleted, once their text exists.
            if (!info.ForParse)
            {
                Register();
            }
        }

        /// <summary>
        /// Called after the element has been bound to another element, and is called before any
        /// relationships have been bound.
        /// </summary>
        protected override void OnBindToElement()
        {
            base.OnBindToElement();

            // Both markers are still Deleted only for bookmarks created by the parser. Bookmarks
            // created with a live document were already seeded in the constructor.
            if (_snapshotRange.IsDeleted && _initiatingOffset.IsDeleted)
            {
                if (Content.GetTextCodeContent() is ITextDocument document && document.CurrentSnapshot.Version.Number != 0)
                {
                    // If the document exists and the current snapshot version is different than 0, then the parse is finished, and 
                    // we can parse the offset and start observing the document for changes.
                    _initiatingOffset = new QuaneniaSoftware.Text.TextSnapshotOffset(document.CurrentSnapshot, _initiatingOffsetForParse);
                    _snapshotRange = new QuaneniaSoftware.Text.TextSnapshotRange(document.CurrentSnapshot, _startOffsetForParse, _endOffsetForParse);
                    UpdateLocation();
                    Register();
                    // The method returns here so that a TextReadCompleted handler is not also
                    // attached, which would seed and register the bookmark twice.
                    return;
                }

                // Listen for when the text code definition text is actually loaded.
                if (Content is TextCodeDefinition definition)
                {
                    definition.TextReadCompleted += OnTextReadCompleted;
                }
            }
        }

        /// <summary>
        /// Called right after the element has been dissociated from another element, which is about to be deleted.
        /// </summary>
        protected override void OnUnbindFromElement()
        {
            // The handler is unhooked before unbinding, while Content still resolves to the
            // document it was attached to.
            Unregister();
            base.OnUnbindFromElement();
        }
    }
}
