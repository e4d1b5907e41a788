using QuaneniaSoftware.Text;
using QuaneniaSoftware.Text.Implementation;
using QuaneniaSoftware.Text.Parsing;
using QuaneniaSoftware.Text.Undo;
using QuaneniaSoftware.Text.Utility;
using QuaneniaSoftware.Windows.Controls.SyntaxEditor;
using QuaneniaSoftware.Windows.Controls.SyntaxEditor.Outlining;
using QuaneniaSoftware.Windows.Controls.SyntaxEditor.Outlining.Implementation;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.Restricted.TextCode.Editor.Dfir.Internal;
using NationalInstruments.Restricted.TextCode.SourceModel;
using NationalInstruments.Restricted.TextCode.Text;
using NationalInstruments.Restricted.TextCode.Text.Outlining;
using NationalInstruments.SourceModel;
using NationalInstruments.TextCode.Design;
using NationalInstruments.TextCode.SourceModel;
using NationalInstruments.TextCode.Text;
using NationalInstruments.TextCode.Text.Outlining;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using IParseRequestDispatcher = NationalInstruments.TextCode.SourceModel.IParseRequestDispatcher;
using TextPosition = NationalInstruments.Core.TextPosition;

namespace NationalInstruments.Restricted.TextCode.SourceModel.Internal
{
    internal class TextCodeContentDocument : ITextCodeContent, ITextDocument
    {
        /// <summary>
        /// Construct a TextCodeContentDocument
        /// </summary>
        /// <param name="owner">Owning element</param>
        public TextCodeContentDocument(NationalInstruments.SourceModel.Element owner)
        {
            _owner = owner;
            InitEditorDocument();
        }

        /// <summary>
        /// Matches the element serializable constructor requirement
        /// </summary>
        public TextCodeContentDocument()
        {
            // The owner stays null here. LanguageProvider, TextCodeElement and Element are then
            // null, and the dispatcher falls back to the null dispatcher.
            InitEditorDocument();
        }

        /// <summary>
        /// Creates a TextCodeContentDocument owned by the new owner of the create info.
        /// </summary>
        /// <param name="createInfo">The element create info</param>
        public static TextCodeContentDocument CreateTextCodeContentDocument(NationalInstruments.SourceModel.IElementCreateInfo createInfo)
        {
            return new TextCodeContentDocument(createInfo.NewOwner);
        }

        /// <summary>
        /// The new information regarding language server encoding protocol
        /// provides semantic and syntactic information about a text document source,
        /// which is extremely useful for third party editors.
        /// Typically, however, these third parties need access to information
        /// derived from the source model elements.
        /// Exporting Text Code document parse data doesn't help them much,
        /// so we also export the element that owns the document.
        /// </summary>
        public NationalInstruments.SourceModel.Element Element => _owner;

        /// <summary>
        /// Gets an object to provide language specific features
        /// </summary>
        public ITextCodeLanguageProvider LanguageProvider => _owner as ITextCodeLanguageProvider;

        /// <summary>
        /// Gets the parse request dispatcher. If the dispatcher was not yet initialized,
        /// it tries to locate it and if no dispatcher is found, a default one is created.
        /// </summary>
        public IParseRequestDispatcher ParseRequestDispatcher
        {
            get
            {
                // The dispatcher is looked up again whenever the cached one is the null
                // dispatcher. A document made before it has an owner or host can then pick up the
                // real shared dispatcher once one is available. A real dispatcher, once found, is
                // kept.
                if (_dispatcher == null || _dispatcher.IsNullDispatcher())
                {
                    // With no owner or no host, the null dispatcher is used, so callers never get
                    // null here.
                    _dispatcher = (_owner == null || _owner.Host == null) ? NullParseRequestDispatcher.Instance
                        : _owner.Host.GetSharedExportedValue<IParseRequestDispatcher>();
                }
                return _dispatcher;
            }
        }

        /// <summary>
        /// Provides the user defined collapsible regions
        /// </summary>
        public IEnumerable<UserDefinedCollapsibleRegion> UserDefinedRegions
        {
            get
            {
                return from n in GetOutliningNodes(OutliningManager.RootNode)
                       where n.Definition.Key == UserDefinedNodeKey
                       select new UserDefinedCollapsibleRegion(
                           n.SnapshotRange.StartOffset,
                           n.SnapshotRange.EndOffset,
                           n.IsCollapsed);
            }
        }

        public IEnumerable<TextCodeOutliningNode> OutliningNodes { get; set; }

        /// <summary>
        /// Provides a specific implementation of an IOutliningProvider
        /// </summary>
        /// <remarks>This property is overridden by the Dfir version</remarks>
        public virtual IOutliningProvider OutliningProvider
        {
            get
            {
                var outliner = Language?.GetService<IOutliner>() as TextCodeOutliner;
                return outliner?.OutliningProvider;
            }
        }

        public EditorDocument EditorDocument => _editorDocument;

        public ITextCodeElement TextCodeElement
        {
            get { return _owner as ITextCodeElement; }
        }

        /// <summary>
        /// Initializes user defined collapsible regions.
        /// Override this method if the parsed regions need explicit translation.
        /// </summary>
        [SourceModelOverride(SourceModelElementEventType.ElementLoaded)]
        internal void InitUserDefinedRegions(NationalInstruments.SourceModel.Element element, NationalInstruments.SourceModel.IElementServices elementServices)
        {
            // Existing user-defined regions are removed first so that reloading the element does
            // not add duplicate manual nodes.
            ClearUserDefinedCollapsibleRegions();
            if (ParsedRegions != null)
            {
                // Each parsed region's offsets must fall within the current snapshot, because the
                // overload used builds a range on CurrentSnapshot.
                ParsedRegions.SafeForEach(this.AddUserDefinedCollapsibleRegion);
            }
        }

        internal IEnumerable<UserDefinedCollapsibleRegion> ParsedRegions { get; set; }

        #region TextCodeParseData related members
        internal TextCodeParseData TextCodeParseData => EditorDocument?.ParseData as TextCodeParseData;
        #endregion TextCodeParseData related members

        internal const string UserDefinedNodeKey = "User Defined Collapsible Region";

        /// <summary>
        /// Creates a user defined collapsible region on the specified text range
        /// with the given collapsed state.
        /// </summary>
        /// <param name="range">The text range to include in the collapsible region.</param>
        /// <param name="isCollapsed">Whether the collapsible region is initially collapsed.</param>
        public void AddUserDefinedCollapsibleRegion(TextSnapshotRange range, bool isCollapsed)
        {
            // The key marks the node as user defined. UserDefinedRegions and
            // ClearUserDefinedCollapsibleRegions both find these nodes by this key.
            var definition = new OutliningNodeDefinition(UserDefinedNodeKey)
            {
                DefaultCollapsedContent = GetCollapsedRangeText(range),
                IsDefaultCollapsed = isCollapsed
            };
            // User-defined regions are added as manual nodes, which is why any such region makes
            // UpdateOutliningMode choose manual mode.
            OutliningManager.AddManualNode(range, definition);
        }

        /// <summary>
        /// Creates a user defined collapsible region based on the specified region.
        /// </summary>
        /// <param name="region">The region to be added.</param>
        public void AddUserDefinedCollapsibleRegion(UserDefinedCollapsibleRegion region)
        {
            // The offsets are read against the current snapshot, so they must describe the present
            // text.
            TextSnapshotRange range
                = new TextSnapshotRange(CurrentSnapshot, region.StartOffset, region.EndOffset);
            AddUserDefinedCollapsibleRegion(range, region.IsCollapsed);
        }

        /// <summary>
        /// Clears all user defined collapsible regions.
        /// </summary>
        public void ClearUserDefinedCollapsibleRegions()
        {
            (from n in OutliningManager.GetStartingNodes(CurrentSnapshot.SnapshotRange)
             where n.Definition.Key == UserDefinedNodeKey
             select n).SafeForEach(
                n => OutliningManager.RemoveManualNode(new TextSnapshotOffset(CurrentSnapshot, n.SnapshotRange.StartOffset)));
        }

        /// <summary>
        /// Updates the document's TextCodeParseData with a newly created parse result.
        /// The EditorDocument may not be updated if the given ParseResultMessageParameter
        /// is outdated.
        /// </summary>
        public void UpdateParseDataFromParseResult(ParseResultMessageParameter parameter)
        {
            try
            {
                // The flag is raised before the editor text or parse data change so that
                // DelegatedQueueParseRequest returns early while this update runs. Without it,
                // applying a parse result could queue yet another parse request. The finally block
                // clears the flag even if setting the text or the parse data throws, so later
                // edits are not silently ignored.
                _updatingTextFromDFIRMessage = true;

                // Sets the text in the editor if the parse result message has a different
                // snapshot than the current snapshot.  Happens, for example, for textx when the
                // text preamble must be generated.
                if (CurrentSnapshot.HeaderText != parameter.HeaderText ||
                    CurrentSnapshot.FooterText != parameter.FooterText)
                {
                    EditorDocument.SetHeaderAndFooterText(parameter.HeaderText, parameter.FooterText);
                }

                EditorDocument.ParseData =
                    new TextCodeParseData(parameter.ParseResult, parameter.Snapshot, parameter.Parser);
            }
            finally
            {
                _updatingTextFromDFIRMessage = false;
            }
        }

        public void UpdateOutliningNodes()
        {
            // Nodes are rebuilt only in automatic mode and only when a provider exists.
            if (OutliningProvider != null
                && OutliningMode == OutliningMode.Automatic)
            {
                // It is possible that parse data comes from an earlier source, so take the text
                // from the appropriate snapshot
                ITextSnapshot rangeSnapshot = null;
                IParseResult parseResult = null;

                // If we have a TextCodeParseData, perhaps from DFIR, use the snapshot and
                // ParseResult within because that is guaranteed to match each other.
                if (TextCodeParseData != null)
                {
                    rangeSnapshot = TextCodeParseData.Snapshot;
                    parseResult = TextCodeParseData.ParseResult;
                }
                else
                {
                    rangeSnapshot = CurrentSnapshot;
                    parseResult = ParseResult;
                }

                // Without a parse result, the previous OutliningNodes are kept.
                if (parseResult != null)
                {
                    // The token reader reads the same snapshot as the parse result, starting at
                    // offset 0, so the tokens line up with the result's offsets.
                    var tokenReader = new TextCodeTokenReader(rangeSnapshot.GetReader(0));
                    // Nodes are produced in the parse snapshot's coordinates and then moved to the
                    // current snapshot before they are stored.
                    OutliningNodes = TranslateOutlingNodesIfNecessary(
                        OutliningProvider.GetOutliningNodes(parseResult, tokenReader), rangeSnapshot, CurrentSnapshot);
                }
            }
            else if (OutliningMode == OutliningMode.Automatic && OutliningProvider == null)
            {
                UpdateOutliningMode();
            }
        }

        /// <summary>
        /// Translates nodes if necessary
        /// </summary>
        private static IEnumerable<TextCodeOutliningNode> TranslateOutlingNodesIfNecessary(
            IEnumerable<TextCodeOutliningNode> outliningNodes,
            ITextSnapshot fromSnapshot,
            ITextSnapshot toSnapshot)
        {
            // When the parse snapshot is the current one, the nodes are returned as they are and
            // no copy is made. Only older snapshots need their offsets mapped.
            if (fromSnapshot.Version == toSnapshot.Version)
            {
                return outliningNodes;
            }

            List<TextCodeOutliningNode> translatedNodes = new List<TextCodeOutliningNode>();

            foreach (TextCodeOutliningNode node in outliningNodes)
            {
                var originalSnapshotRange =
                        new TextSnapshotRange(
                            fromSnapshot,
                            node.TextOffsetRange.StartOffset,
                            node.TextOffsetRange.EndOffset);

                // Each range is tracked from the snapshot it was parsed against to the current
                // one, so edits made since the parse move the node. For example, a node at 10 to
                // 20 becomes 15 to 25 after five characters are inserted before offset 10.
                var mappedSnapshotRange =
                    originalSnapshotRange.TranslateTo(toSnapshot, TextRangeTrackingModes.Default);

                TextCodeOutliningNode translatedNode =
                    new TextCodeOutliningNode(
                        new TextOffsetRange(mappedSnapshotRange.StartOffset, mappedSnapshotRange.EndOffset),
                        node.NodeDefinition);

                translatedNodes.Add(translatedNode);
            }

            return translatedNodes;
        }

        /// <summary>
        /// This calls the element's QueueParseRequest.
        /// Source Model XAML Designer code elements are not derived from the default source model element.
        /// As soon as we have a common base class, we can convert this code to an extension method.
        /// </summary>
        internal virtual void DelegatedQueueParseRequest()
        {
            // While a parse result is being applied, the resulting text changes must not queue a
            // new request. This is the check that keeps that update from looping back into another
            // parse.
            if (_updatingTextFromDFIRMessage)
            {
                return;
            }
            // The query is asynchronous.  The text won't upload back to Dfir until the parse request is complete.
            ParseRequestDispatcher.QueueRequestForElement(LanguageProvider);
            // Outlining is refreshed right after the request is queued, using whatever parse data
            // is present now. The newer result arrives later, through
            // UpdateParseDataFromParseResult.
            UpdateOutliningNodes();
        }

        private void InitEditorDocument()
        {
            // The editor document is created in both constructors. Every pass-through member below
            // assumes it is present.
            _editorDocument = new TextCodeEditorDocument(this);
            // The document starts in automatic outlining. It drops to manual only through
            // UpdateOutliningMode.
            EditorDocument.OutliningMode = OutliningMode.Automatic;
            EditorDocument.AutoConvertTabsToSpaces = true;
            // The handler is attached once, when the editor document is created, so autocompletion
            // undo can correct the caret.
            EditorDocument.UndoHistory.UndoRedoRequested += OnUndoRedoRequested;
        }

        private NationalInstruments.SourceModel.Element _owner;

        /// <summary>
        /// This is a post-order walk. Children come before their parent, and the node passed in,
        /// including the root, is yielded last. UserDefinedRegions filters by key, so the root is
        /// dropped there unless it carries the user-defined key.
        /// </summary>
        private static IEnumerable<IOutliningNode> GetOutliningNodes(IOutliningNode node)
        {
            foreach (IOutliningNode n in node)
            {
                IEnumerable<IOutliningNode> outliningNodes = GetOutliningNodes(n);
                foreach (IOutliningNode on in outliningNodes)
                {
                    yield return on;
                }
            }

            yield return node;
        }

        /// <summary>
        /// Gets the collapsed content of a collapsible region.
        /// Returns the first 8 characters, collapsing whitespace.
        /// </summary>
        private string GetCollapsedRangeText(TextSnapshotRange range)
        {
            // The collapsed label is the trimmed text with each run of whitespace turned into one
            // space, cut to 8 characters, with "..." appended. For example, "  int   x = 1;" gives
            // "int x = ...". Empty text gives "...". Text shorter than 8 characters is kept whole.
            var text = range.Text.Trim();
            var ws = new Regex(@"\s+");
            text = ws.Replace(text, " ");
            // Taking the minimum keeps Substring within range for short text.
            int min = Math.Min(8, text.Length);
            return text.Substring(0, min) + "...";
        }

        public void UpdateOutliningMode()
        {
            if(EditorDocument != null)
            {
                if (OutliningProvider != null)
                {
                    // Automatic mode is used only when a provider exists and there are no
                    // user-defined regions. Any user-defined region forces manual mode, because
                    // manual nodes are where those regions live.
                    if (!(UserDefinedRegions != null && UserDefinedRegions.Any()))
                    {
                        EditorDocument.OutliningMode = OutliningMode.Automatic;
                        return;
                    }
                }
                // Reached both when there is no outlining provider and when user-defined regions
                // exist.
                EditorDocument.OutliningMode = OutliningMode.Manual;
            }
        }

        /// <summary>
        /// Responsible for restoring selection to a position after undo that occurs after an autocomplete
        /// has happened. On an autocomplete, the active selection gets replaced but the caret position
        /// remains unchanged causing this issue. This change listens to undo requests and if it is for a autocomplete
        /// event, it changes the caret position to the end of the active selections.
        /// Example; With string foo where one has selected "foo", an autocomplete event changes the selection to "$foo".
        /// In that case, $ will be selected and the caret will be at the start of this selection which looks weird.
        /// The code below will make the caret stay at the end of the selection.
        /// </summary>
        private void OnUndoRedoRequested(object sender, QuaneniaSoftware.Text.Undo.UndoRedoRequestEventArgs e)
        {
            // An autocompletion undo is recognised by comparing the change description with the
            // one for AutoComplete. Other undo or redo requests leave the caret alone.
            if (e.TextChange.Description.Equals(QuaneniaSoftware.Text.TextChangeTypes.AutoComplete.Description))
            {
                // When no view model is found, nothing is done, so undo still works in a document
                // that has no open editor view.
                var textViewModel = LanguageProvider.TryGetTextCodeNodeDocumentViewModel();
                if (textViewModel != null)
                {
                    var editor = textViewModel.ActiveEditorView.SyntaxEditor;
                    // The caret is moved to the end of the selection, not its start, so it sits
                    // after the restored text.
                    editor.Caret.Position = editor.ActiveView.Selection.EndPosition;
                }
            }
        }

        internal TextCodeLanguage TextCodeLanguage => LanguageProvider.TextCodeLanguage;

        #region ILanguageServiceProvider implementation
        /// <summary>
        /// Attach the language services
        /// </summary>
        /// <param name="serviceProvider">An ILanguageServiceProvider</param>
        internal void AttachLanguageServices(ILanguageServiceProvider serviceProvider)
        {
            // A new syntax language is created on each call, so services registered on an earlier
            // language do not carry over.
            Language = new NationalInstruments.Restricted.TextCode.Text.TextCodeSyntaxLanguage(serviceProvider);

            // The undo/redo manager is registered only once per language and is skipped for
            // text-based documents.
            if (Language.GetService<TextCodeUndoRedoManager>() == null && !TextCodeElement.IsTextBasedDocument)
            {
                Language.RegisterService<TextCodeUndoRedoManager>(new TextCodeUndoRedoManager(LanguageProvider, TextCodeElement));
            }
        }

        #endregion

        #region IParseTarget Implementation

        public void NotifyParseComplete(IParseRequest request, IParseData result)
        {
            EditorDocument.NotifyParseComplete(request, result);
        }

        #endregion IParseTarget Implementation

        #region ITextDocument Implementation

        public Guid UniqueId => EditorDocument.UniqueId;

        public bool SetText(string text)
        {
            var result = EditorDocument.SetText(text);
            // SetText always marks the document as modified. SetTextUndoRelevant records the
            // change as Custom and leaves the modified flag to the editor.
            EditorDocument.IsModified = true;
            return result;
        }

        public bool SetTextUndoRelevant(string text)
        {
            // The Custom change type makes this replacement a change that undo can reverse.
            return EditorDocument.SetText(TextChangeTypes.Custom, text);
        }

        /// <summary>
        /// Lines are joined with CR LF whatever terminator the snapshot holds internally. Header
        /// and footer are not included.
        /// </summary>
        public string DocumentText => CurrentSnapshot.GetText(LineTerminator.CrLf);

        /// <summary>
        /// Provides both the declaration and implementation text.
        /// </summary>
        public string FullDocumentText => CurrentSnapshot.HeaderText + CurrentSnapshot.GetText(LineTerminator.CrLf) + CurrentSnapshot.FooterText;

        public int VersionNumber => CurrentSnapshot.Version.Number;

        public IParseResult ParseResult => TextCodeParseData?.ParseResult;

        /// <summary>
        /// Last valid offset in the text.  Since its zero based, this is one
        /// less than the length.
        /// </summary>
        public int LastVisibleOffset => CurrentSnapshot.Length - 1;

        /// <summary>
        /// Gets the offset of the <paramref name="position"/>.
        /// </summary>
        /// <param name="position">The position in the text.</param>
        /// <returns>The offset in the text.</returns>
        public int PositionToOffset(TextPosition position)
        {
            return CurrentSnapshot.PositionToOffset(position.ToQuaneniaPosition());
        }

        /// <summary>
        /// Gets the length of the line
        /// </summary>
        /// <param name="lineNumber">The zero based line number.</param>
        public int LengthOfLine(int lineNumber)
        {
            // The line number is zero based and must be less than the line count.
            return CurrentSnapshot.Lines[lineNumber].Length;
        }

        /// <summary>
        /// Gets the text of a line
        /// </summary>
        /// <param name="lineNumber">The zero based line number.</param>
        public string LineText(int lineNumber)
        {
            return CurrentSnapshot.Lines[lineNumber].Text;
        }

        /// <summary>
        /// Returns the text position from a zero based offset in the text.
        /// </summary>
        /// <param name="offset">The zero based offset in the text.</param>
        /// <returns>The text position</returns>
        public TextPosition OffsetToPosition(int offset)
        {
            return CurrentSnapshot.OffsetToPosition(offset).ToTextPosition();
        }

        /// <summary>
        /// Inserts text into the document.
        /// </summary>
        public bool InsertText(int offset, string text)
        {
            // Inserts are recorded as Typing changes and deletes as Delete changes.
            return EditorDocument.InsertText(TextChangeTypes.Typing, offset, text);
        }

        /// <summary>
        /// Deletes text from document
        /// </summary>
        public bool DeleteText(int offset, int length)
        {
            return EditorDocument.DeleteText(TextChangeTypes.Delete, offset, length, null);
        }

        /// <summary>
        /// Determines whether the document contains the specified offset.
        /// </summary>
        /// <param name="offset">The offset to check.</param>
        /// <returns>True if the document contains the offset; otherwise, false.</returns>
        public bool Contains(int offset)
        {
            return CurrentSnapshot.SnapshotRange.Contains(offset);
        }

        /// <summary>
        /// Determines whether the document contains all of the lines in the range.
        /// </summary>
        /// <param name="range">The range to check.</param>
        /// <returns>True if the document contains the entire range; otherwise, false.</returns>
        public bool Contains(ITextOffsetRange range)
        {
            return CurrentSnapshot.TextRange.Contains(range.ToQuaneniaRange());
        }

        public bool Contains(ITextPositionRange range)
        {
            // Invalid ranges are rejected before any line is indexed.
            if (range.IsInvalid)
            {
                return false;
            }

            ITextPosition start = new TextPosition(range.StartLine, range.StartColumn);
            ITextPosition end = new TextPosition(range.EndLine, range.EndColumn);

            return Contains(start) && Contains(end);
        }

        public bool Contains(ITextPosition position)
        {
            // A position counts as inside when its column is at most the line length, so the
            // position just past the last character of a line is accepted.
            return CurrentSnapshot.Lines.Count >= position.DisplayLine
                && !(CurrentSnapshot.Lines[position.Line].Length < position.Column);
        }

        /// <summary>
        /// Finds the line that contains the specified offset.
        /// </summary>
        /// <param name="offset">An offset in the document.</param>
        /// <returns>The text offset range containing the offset, or an invalid range if there is none.</returns>
        public ITextOffsetRange GetLineRangeToOffset(int offset)
        {
            // Lines are scanned in order, and the first line containing the offset wins. An offset
            // outside every line gives the invalid range.
            ITextSnapshotLine snapshotLine = CurrentSnapshot.Lines.Cast<ITextSnapshotLine>().FirstOrDefault(line => line.Contains(offset));
            return snapshotLine == null ? TextOffsetRange.Invalid : new TextOffsetRange(snapshotLine.StartOffset, snapshotLine.EndOffset);
        }

        /// <summary>
        /// Finds the line that contains or ends at the specified offset, starting at its first non-whitespace character.
        /// </summary>
        /// <param name="offset">An offset in the document.</param>
        /// <returns>The text offset range of the line, or an invalid range if there is none.</returns>
        public ITextOffsetRange GetNonWhiteSpaceLineRangeToOffset(int offset)
        {
            // A line also matches when the offset equals its end, so a caret at the end of a line
            // still finds that line. The range returned starts at the first non-whitespace
            // character.
            ITextSnapshotLine snapshotLine = CurrentSnapshot.Lines.Cast<ITextSnapshotLine>().FirstOrDefault(line => line.Contains(offset) || line.EndOffset.Equals(offset));
            return snapshotLine == null ? TextOffsetRange.Invalid : new TextOffsetRange(snapshotLine.FirstNonWhitespaceOffset, snapshotLine.EndOffset);
        }

        internal string Text
        {
            get { return EditorDocument.Text; }
            set { EditorDocument.Text = value; }
        }

        public bool AppendText(ITextChangeType type, string text)
        {
            return EditorDocument.AppendText(type, text);
        }

        public bool AppendText(ITextChangeType type, string text, ITextChangeOptions options)
        {
            return EditorDocument.AppendText(type, text, options);
        }

        public CharacterCasing AutoCharacterCasing
        {
            get
            {
                return EditorDocument.AutoCharacterCasing;
            }
            set
            {
                EditorDocument.AutoCharacterCasing = value;
            }
        }

        public bool AutoConvertTabsToSpaces
        {
            get
            {
                return EditorDocument.AutoConvertTabsToSpaces;
            }
            set
            {
                EditorDocument.AutoConvertTabsToSpaces = value;
            }
        }

        public ITextChange CreateTextChange(ITextChangeType type)
        {
            return EditorDocument.CreateTextChange(type);
        }

        public ITextChange CreateTextChange(ITextChangeType type, ITextChangeOptions options)
        {
            return EditorDocument.CreateTextChange(type, options);
        }

        public ITextSnapshot CurrentSnapshot
        {
            get
            {
                return EditorDocument.CurrentSnapshot;
            }
        }
        public bool DeleteText(ITextChangeType type, TextRange textRange)
        {
            return EditorDocument.DeleteText(type, textRange);
        }

        public bool DeleteText(ITextChangeType type, TextRange textRange, ITextChangeOptions options)
        {
            return EditorDocument.DeleteText(type, textRange, options);
        }

        public bool DeleteText(ITextChangeType type, int offset, int length)
        {
            return EditorDocument.DeleteText(type, offset, length);
        }

        public bool DeleteText(ITextChangeType type, int offset, int length, ITextChangeOptions options)
        {
            return EditorDocument.DeleteText(type, offset, length, options);
        }

        public string FileName
        {
            get
            {
                return EditorDocument.FileName;
            }
            set
            {
                EditorDocument.FileName = value;
            }
        }

        public event EventHandler<StringPropertyChangedEventArgs> FileNameChanged
        {
            add
            {
                EditorDocument.FileNameChanged += value;
            }
            remove
            {
                EditorDocument.FileNameChanged -= value;
            }
        }

        public bool InsertText(ITextChangeType type, int offset, string text)
        {
            return EditorDocument.InsertText(type, offset, text);
        }

        public bool InsertText(ITextChangeType type, int offset, string text, ITextChangeOptions options)
        {
            return EditorDocument.InsertText(type, offset, text, options);
        }

        public bool IsModified
        {
            get
            {
                return EditorDocument.IsModified;
            }
            set
            {
                EditorDocument.IsModified = value;
            }
        }

        public event EventHandler IsModifiedChanged
        {
            add
            {
                EditorDocument.IsModifiedChanged += value;
            }
            remove
            {
                EditorDocument.IsModifiedChanged -= value;
            }
        }

        public bool IsReadOnly
        {
            get
            {
                return EditorDocument.IsReadOnly;
            }
            set
            {
                EditorDocument.IsReadOnly = value;
            }
        }

        public event EventHandler IsReadOnlyChanged
        {
            add
            {
                EditorDocument.IsReadOnlyChanged += value;
            }
            remove
            {
                EditorDocument.IsReadOnlyChanged -= value;
            }
        }

        public LineTerminator LoadFile(string path)
        {
            return EditorDocument.LoadFile(path);
        }

        public LineTerminator LoadFile(string path, Encoding encoding)
        {
            return EditorDocument.LoadFile(path, encoding);
        }

        public LineTerminator LoadFile(Stream stream, Encoding encoding)
        {
            return EditorDocument.LoadFile(stream, encoding);
        }

        public bool IsTextRangeReadOnly(TextRange textRange)
        {
            return EditorDocument.IsTextRangeReadOnly(textRange);
        }

        public QuaneniaSoftware.Text.Searching.ISearchResultSet ReplaceAll(QuaneniaSoftware.Text.Searching.ISearchOptions options)
        {
            return EditorDocument.ReplaceAll(options);
        }

        public QuaneniaSoftware.Text.Searching.ISearchResultSet ReplaceAll(QuaneniaSoftware.Text.Searching.ISearchOptions options, params TextRange[] searchTextRanges)
        {
            return EditorDocument.ReplaceAll(options, searchTextRanges);
        }

        public QuaneniaSoftware.Text.Searching.ISearchResultSet ReplaceNext(QuaneniaSoftware.Text.Searching.ISearchOptions options, int startOffset, bool canWrap)
        {
            return EditorDocument.ReplaceNext(options, startOffset, canWrap);
        }

        public QuaneniaSoftware.Text.Searching.ISearchResultSet ReplaceNext(QuaneniaSoftware.Text.Searching.ISearchOptions options, int startOffset, bool canWrap, TextRange searchTextRange)
        {
            return EditorDocument.ReplaceNext(options, startOffset, canWrap, searchTextRange);
        }

        public bool ReplaceText(ITextChangeType type, TextRange textRange, string text)
        {
            return EditorDocument.ReplaceText(type, textRange, text);
        }

        public bool ReplaceText(ITextChangeType type, TextRange textRange, string text, ITextChangeOptions options)
        {
            return EditorDocument.ReplaceText(type, textRange, text, options);
        }

        public bool ReplaceText(ITextChangeType type, int offset, int length, string text)
        {
            return EditorDocument.ReplaceText(type, offset, length, text);
        }

        public bool ReplaceText(ITextChangeType type, int offset, int length, string text, ITextChangeOptions options)
        {
            return EditorDocument.ReplaceText(type, offset, length, text, options);
        }

        public void SaveFile(string path, LineTerminator lineTerminator)
        {
            EditorDocument.SaveFile(path, lineTerminator);
        }

        public void SaveFile(string path, Encoding encoding, LineTerminator lineTerminator)
        {
            EditorDocument.SaveFile(path, encoding, lineTerminator);
        }

        public void SaveFile(Stream stream, Encoding encoding, LineTerminator lineTerminator)
        {
            EditorDocument.SaveFile(stream, encoding, lineTerminator);
        }

        public bool SetHeaderAndFooterText(string headerText, string footerText)
        {
            return EditorDocument.SetHeaderAndFooterText(headerText, footerText);
        }

        public bool SetText(ITextChangeType type, string text)
        {
            return EditorDocument.SetText(type, text);
        }

        public bool SetText(ITextChangeType type, string text, ITextChangeOptions options)
        {
            return EditorDocument.SetText(type, text, options);
        }

        public int TabSize
        {
            get
            {
                return EditorDocument.TabSize;
            }
            set
            {
                EditorDocument.TabSize = value;
            }
        }

        public event EventHandler TabSizeChanged
        {
            add
            {
                EditorDocument.TabSizeChanged += value;
            }
            remove
            {
                EditorDocument.TabSizeChanged -= value;
            }
        }

        public event EventHandler<TextSnapshotChangedEventArgs> TextChanged
        {
            add
            {
                EditorDocument.TextChanged += value;
            }
            remove
            {
                EditorDocument.TextChanged -= value;
            }
        }

        public event EventHandler<TextSnapshotChangingEventArgs> TextChanging
        {
            add
            {
                EditorDocument.TextChanging += value;
            }
            remove
            {
                EditorDocument.TextChanging -= value;
            }
        }

        public IUndoHistory UndoHistory => EditorDocument.UndoHistory;

        public QuaneniaSoftware.Text.Tagging.ITagAggregator<T> CreateTagAggregator<T>() where T : QuaneniaSoftware.Text.Tagging.ITag
        {
            return EditorDocument.CreateTagAggregator<T>();
        }

        public IList<TService> GetServices<TService>() where TService : class
        {
            return EditorDocument.GetServices<TService>();
        }

        public QuaneniaSoftware.Text.ISyntaxLanguage Language
        {
            get
            {
                return EditorDocument.Language;
            }
            set
            {
                // The language is assigned only when it differs, so setting the same language
                // again leaves the editor's language unchanged.
                if (EditorDocument.Language != value)
                {
                    EditorDocument.Language = value;
                }
            }
        }

        public event EventHandler<SyntaxLanguageChangedEventArgs> LanguageChanged
        {
            add
            {
                EditorDocument.LanguageChanged += value;
            }
            remove
            {
                EditorDocument.LanguageChanged -= value;
            }
        }

        public object LanguageData
        {
            get
            {
                return EditorDocument.LanguageData;
            }
            set
            {
                EditorDocument.LanguageData = value;
            }
        }

        public IParseData ParseData
        {
            get
            {
                return EditorDocument.ParseData;
            }
            set
            {
                EditorDocument.ParseData = value;
            }
        }

        public event EventHandler<ParseDataPropertyChangedEventArgs> ParseDataChanged
        {
            add
            {
                EditorDocument.ParseDataChanged += value;
            }
            remove
            {
                EditorDocument.ParseDataChanged -= value;
            }
        }

        public event PropertyChangedEventHandler PropertyChanged
        {
            add
            {
                EditorDocument.PropertyChanged += value;
            }
            remove
            {
                EditorDocument.PropertyChanged -= value;
            }
        }

        public PropertyDictionary Properties
        {
            get
            {
                return EditorDocument.Properties;
            }
        }

        public void QueueParseRequest()
        {
            EditorDocument.QueueParseRequest();
        }

        public QuaneniaSoftware.Windows.Controls.SyntaxEditor.Indicators.IIndicatorManager IndicatorManager
        {
            get { return EditorDocument.IndicatorManager; }
        }

        public IOutliningManager OutliningManager
        {
            // With no editor document, this returns null.
            get { return EditorDocument?.OutliningManager; }
        }

        public OutliningMode OutliningMode
        {
            get { return EditorDocument.OutliningMode; }
            set
            {
                // Changing the mode recomputes the nodes at once. Automatic mode rebuilds them,
                // and automatic mode without a provider falls back to manual.
                EditorDocument.OutliningMode = value;
                UpdateOutliningNodes();
            }
        }

        public WhitespaceTrimModes WhitespaceTrimModes
        {
            get { return EditorDocument.WhitespaceTrimModes; }
            set { EditorDocument.WhitespaceTrimModes = value; }
        }
        
        private EditorDocument _editorDocument;
        private IParseRequestDispatcher _dispatcher;
        private bool _updatingTextFromDFIRMessage;
        #endregion ITextDocument Implementation

        #region Serialization

        internal const string TextCodeContentDocumentXmlElementName = "TextCodeContentDocument";

        #endregion
    }
}
