/*
 * Shows an editor's breakpoints, bookmarks and current execution position as small glyph controls
 * placed in a gutter beside the text. The constructor registers as an observer with the breakpoint
 * and bookmark managers of the editor's content and builds view models for items that already
 * exist; later additions, removals and range changes arrive through the observer callbacks.
 * Execution-position changes arrive as weak events. Each view model is kept in a list together
 * with a visual in GutterControls whose DataContext points back to it. Every text layout pass
 * re-centres all glyphs on their lines. Cleanup, also run when the view's margins are destroyed,
 * detaches everything.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using QuaneniaSoftware.Text;
using QuaneniaSoftware.Windows.Controls.SyntaxEditor;
using NationalInstruments.Core;
using NationalInstruments.MocCommon.Design;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.Restricted.TextCode.Design.Internal;
using NationalInstruments.Restricted.TextCode.Editor.UserSettings;
using NationalInstruments.Restricted.TextCode.Text;
using NationalInstruments.SourceModel;
using NationalInstruments.TextCode.Design;
using NationalInstruments.Restricted.TextCode.Editor.Text;
using NationalInstruments.TextCode.SourceModel;
using NationalInstruments.TextCode.Text;

namespace NationalInstruments.Restricted.TextCode.Editor.ViewModel
{
    /// <summary>
    /// Receives model callbacks (property changes, added and removed components) as IModelObserver
    /// and execution-position notifications as IWeakEventListener.
    /// </summary>
    internal class TextCodeIndicatorGutterViewModel : IModelObserver, IWeakEventListener, INotifyPropertyChanged
    {
        private readonly IEditorView _view;
        private readonly Func<PlatformVisual, SMPoint> _getMousePosition;
        private readonly Content _editorOwner;
        /// <summary>
        /// Runs parallel to _gutterControls: each entry has exactly one visual there whose
        /// DataContext is that entry, which is how RemoveViewModel finds the visual again.
        /// </summary>
        private readonly List<GutterControlViewModel> _gutterControlViewModels = new List<GutterControlViewModel>();
        private readonly EditorUserSettingsManager _userSettings;
        private readonly IExecutionMonitor _monitor;
        /// <summary>
        /// Holds the visual objects themselves, not the view models, so the gutter can display them
        /// directly.
        /// </summary>
        private readonly ObservableCollection<object> _gutterControls = new ObservableCollection<object>();
        private bool _visible = true;
        private ExecutionGlyphViewModel _executionGlyph;
        /// <summary>
        /// Created on first read of Manager; Cleanup replaces it with one that yields null.
        /// </summary>
        private Lazy<TextCodeBreakpointManager> _manager;
        /// <summary>
        /// Starts as the default PlatformVisual, which the Gutter setter and Cleanup treat as empty
        /// until a real gutter is assigned.
        /// </summary>
        private PlatformVisual _gutter;

        /// <summary>
        /// Property name strings
        /// </summary>
        public const string VisiblePropertyName = "Visible"; //$NON-NLS-1$

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="view">The IEditorView for which this is the view model.</param>
        /// <param name="userSettings">The EditorUserSettingsManager.</param>
        /// <param name="monitor">An IExecutionMonitor to listen for changes in execution state.</param>
        /// <param name="getMousePosition">A function that returns a PlatformVisual's mouse position.</param>
        public TextCodeIndicatorGutterViewModel(IEditorView view, EditorUserSettingsManager userSettings, IExecutionMonitor monitor, Func<PlatformVisual, SMPoint> getMousePosition)
        {
            _view = view;
            _monitor = monitor;
            _userSettings = userSettings;
            _getMousePosition = getMousePosition;
            // Resolved once; every added or removed breakpoint and bookmark is matched against
            // this owner, so items belonging to other content are ignored.
            _editorOwner = EditorViewHelpers.GetContent(_view);
            // Assigned to the field directly, so no PropertyChanged is raised during construction;
            // it becomes true only if a breakpoint manager exists and breakpoints are supported.
            _visible = false;
            var breakpointManager = BreakpointManager.GetBreakpointManager(_editorOwner);
            if (breakpointManager != null)
            {
                breakpointManager.AddObserver(this);
                // Only TextCodeBreakpoint items are shown; other breakpoint kinds on the same
                // content are skipped.
                var breakpoints = breakpointManager.GetBreakpointsForObject(_editorOwner).OfType<TextCodeBreakpoint>();
                breakpoints.SafeForEach(HandleBreakpointAdded);
                // Layout and teardown handlers are attached only when the language supports
                // breakpoints, so otherwise Cleanup never runs on margin destruction.
                if (BreakpointsAreSupported)
                {
                    _view.MarginsDestroyed += OnViewMarginsDestroyed;
                    _view.TextAreaLayout += OnViewTextAreaLayout;
                    _visible = true;
                }
            }
            var bookmarkManager = BookmarkManager.GetManager(_editorOwner);
            if (bookmarkManager != null)
            {
                bookmarkManager.AddObserver(this);
                var bookmarks = bookmarkManager.GetBookmarksForObject(_editorOwner);
                bookmarks.SafeForEach(HandleBookmarkAdded);
            }
            // Routed back through ReceiveWeakEvent, which forwards to
            // HandleExecutionPositionChange.
            ExecutionPositionChangedEventManager.AddListener(monitor, this);
        }

        /// <summary>
        /// Notifies subscribers when properties change.
        /// </summary>
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// Gets the IEditorView this is the view model for.
        /// </summary>
        public IEditorView EditorView
        {
            get { return _view; }
        }

        /// <summary>
        /// Gets the ExecutionMonitor this is the view model for.
        /// </summary>
        public IExecutionMonitor ExecutionMonitor => _monitor;

        /// <summary>
        /// Gets the TextCodeNode associated with this viewmodel.
        /// </summary>
        public ITextCodeNode CodeNode => _editorOwner as ITextCodeNode;

        /// <summary>
        /// Gets the TextCodeBreakpointManger for the current editor.
        /// </summary>
        public TextCodeBreakpointManager Manager => (_manager
                        ?? (_manager = new Lazy<TextCodeBreakpointManager>(() => TextCodeBreakpointManager.GetManager(_editorOwner)))).Value;

        /// <summary>
        /// Gets or sets whether or not this view is visible.
        /// </summary>
        public bool Visible
        {
            get
            {
                return _visible;
            }

            set
            {
                if (_visible != value)
                {
                    _visible = value;
                    NotifyPropertyChanged(VisiblePropertyName);
                }
            }
        }

        /// <summary>
        /// Gets whether or not breakpoints are currently supported (based on whether or not the current editor's language supports breakpoints).
        /// </summary>
        public bool BreakpointsAreSupported => Manager != null;

        /// <summary>
        /// Gets a collection of all GutterControlViewModels.
        /// </summary>
        public IEnumerable<GutterControlViewModel> GutterControlViewModels => _gutterControlViewModels;

        /// <summary>
        /// Gets a collection of viewmodels for breakpoints being displayed on the gutter.
        /// </summary>
        public IEnumerable<BreakpointViewModel> BreakpointViewModels => GutterControlViewModels.OfType<BreakpointViewModel>();

        /// <summary>
        /// Gets a collection of viewmodels for bookmarks being displayed on the gutter.
        /// </summary>
        public IEnumerable<BookmarkViewModel> BookmarkViewModels => GutterControlViewModels.OfType<BookmarkViewModel>();

        /// <summary>
        /// Gets a collection of controls that are being displayed on the gutter.
        /// </summary>
        public ObservableCollection<object> GutterControls => _gutterControls;

        /// <summary>
        /// Gets the ExecutionGlyphViewModel for this gutter.
        /// </summary>
        public ExecutionGlyphViewModel ExecutionGlyph
        {
            get
            {
                // Created on first access and registered through AddViewModel, so its visual joins
                // GutterControls at that point.
                if (_executionGlyph == null)
                {
                    _executionGlyph = new ExecutionGlyphViewModel(EditorView, _userSettings);
                    AddViewModel(_executionGlyph);
                }

                return _executionGlyph;
            }
        }

        /// <summary>
        /// Gets or sets the PlatformVisual that the viewmodel is watching for mouse clicks.
        /// </summary>
        public PlatformVisual Gutter
        {
            get
            {
                return _gutter;
            }

            set
            {
                if (_gutter != value)
                {
                    // Detaches the previous gutter first (clears its DataContext and click
                    // handler), so only the current gutter routes clicks here.
                    if (!_gutter.IsEmpty)
                    {
                        _gutter.DataContext = null;
                        _gutter.AsUIElement.MouseLeftButtonDown -= MouseLeftButtonDownOnGutter;
                    }

                    _gutter = value;

                    if (!_gutter.IsEmpty)
                    {
                        // The gutter visual binds against this view model, and its clicks are
                        // routed to MouseLeftButtonDownOnGutter.
                        _gutter.DataContext = this;
                        _gutter.AsUIElement.MouseLeftButtonDown += MouseLeftButtonDownOnGutter;
                    }
                }
            }
        }

        /// <summary>
        /// Creates a new PlatformVisual to act as a gutter.
        /// </summary>
        /// <returns>The PlatformVisual.</returns>
        public virtual PlatformVisual CreateVisualControl() => new TextCodeIndicatorGutter();

        /// <summary>
        /// Cleans up anything that should happen when disposing the associated editor.
        /// </summary>
        public void Cleanup()
        {
            EditorView.MarginsDestroyed -= OnViewMarginsDestroyed;
            EditorView.TextAreaLayout -= OnViewTextAreaLayout;
            if (!Gutter.IsEmpty)
            {
                _gutter.DataContext = null;
                _gutter.AsUIElement.MouseLeftButtonDown -= MouseLeftButtonDownOnGutter;
            }

            // From here on Manager returns null, so BreakpointsAreSupported is false and
            // OnViewTextAreaLayout exits early.
            if (Manager != null)
            {
                _manager = new Lazy<TextCodeBreakpointManager>(() => null);
            }

            // The managers are looked up again rather than kept from the constructor, and either
            // may be absent.
            var breakpointManager = BreakpointManager.GetBreakpointManager(_editorOwner);
            breakpointManager?.RemoveObserver(this);
            var bookmarkManager = BookmarkManager.GetManager(_editorOwner);
            bookmarkManager?.RemoveObserver(this);

            if (ExecutionMonitor != null)
            {
                ExecutionPositionChangedEventManager.RemoveListener(ExecutionMonitor, this);
            }

            // Copied with ToList because HandleBreakpointRemoved removes view models from the list
            // that BreakpointViewModels enumerates; each breakpoint is removed on its own, and a
            // group disappears once its last breakpoint goes.
            foreach (var breakpoint in BreakpointViewModels.SelectMany(vm => vm.Breakpoints).ToList())
            {
                HandleBreakpointRemoved(breakpoint);
            }

            // Copied for the same reason, since each HandleBookmarkRemoved call removes a view
            // model.
            foreach (var bookmark in BookmarkViewModels.Select(vm => vm.Bookmark).ToList())
            {
                HandleBookmarkRemoved(bookmark);
            }
        }

        /// <inheritdoc />
        public void ModelPropertyChanged(Element modelElement, string propertyName, TransactionItem transactionItem)
        {
            if (propertyName == "Range"
                && modelElement is TextCodeBreakpoint)
            {
                var breakpoint = modelElement as TextCodeBreakpoint;
                var oldRange = (TextSnapshotRange)((PropertyTransactionItem)transactionItem).OldValue;
                var oldLine = oldRange.StartPosition.Line;
                UpdateBreakpoint(breakpoint, oldLine);
                UpdateBreakpoirenreVo();
            }

            // Each bookmark has its own view model, so a range change only needs the glyphs
            // repositioned.
            if (propertyName == "Range"
                && modelElement is TextCodeBookmark)
            {
                UpdateBookmarkControls();
            }
        }

        /// <inheritdoc />
        public void ComponentAdded(Element owner, Element newComponent, int insertedAtIndex, TransactionItem transactionItem)
        {
            if (newComponent is TextCodeBreakpoint breakpoint
                && breakpoint.Element == _editorOwner)
            {
                HandleBreakpointAdded(breakpoint);
            }

            if (newComponent is TextCodeBookmark bookmark
                && bookmark.Element == _editorOwner)
            {
                HandleBookmarkAdded(bookmark);
            }
        }

        /// <inheritdoc />
        public void ComponentRemoved(Element owner, Element oldComponent, TransactionItem transactionItem)
        {
            if (oldComponent is TextCodeBreakpoint breakpoint
                && breakpoint.Element == _editorOwner)
            {
                HandleBreakpointRemoved(breakpoint);
            }

            if (oldComponent is TextCodeBookmark bookmark
                && bookmark.Element == _editorOwner)
            {
                HandleBookmarkRemoved(bookmark);
            }
        }

        /// <inheritdoc />
        public bool ModelDetached(Element modelElement)
        {
            // Always returns true, whatever element is detached.
            return true;
        }

        /// <inheritdoc />
        public bool ReceiveWeakEvent(Type managerType, object sender, EventArgs e)
        {
            // Only execution-position events are acted on, but true is returned for every event.
            if (managerType == typeof(ExecutionPositionChangedEventManager))
            {
                HandleExecutionPositionChange(sender, e);
            }

            return true;
        }

        /// <summary>
        /// Called when a property should notify PropertyChanged observers.
        /// </summary>
        /// <param name="propertyName">The name of the property that has changed.</param>
        protected virtual void NotifyPropertyChanged(string propertyName)
        {
            // Copied to a local first so the null check and the invoke see the same delegate.
            var handlers = PropertyChanged;
            handlers?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        /// <summary>
        /// Line bounds change with scrolling, editing and folding, so every glyph is re-placed on
        /// each layout pass; nothing is done while breakpoints are unsupported or the gutter is
        /// hidden.
        /// </summary>
        private void OnViewTextAreaLayout(object sender, TextViewTextAreaLayoutEventArgs e)
        {
            if (!BreakpointsAreSupported
                || !Visible)
            {
                return;
            }

            UpdateExecutionGlyph();
            UpdateBreakpoirenreVo();
            UpdateBookmarkControls();
        }

        private void OnViewMarginsDestroyed(object sender, EventArgs e)
        {
            Cleanup();
        }

        /// <summary>
        /// The view model builds its own visual; setting DataContext links the two, and only
        /// visual.Visual is stored in GutterControls.
        /// </summary>
        private void AddViewModel(GutterControlViewModel viewModel)
        {
            _gutterControlViewModels.Add(viewModel);
            var visual = viewModel.CreateVisualControl();
            visual.DataContext = viewModel;
            GutterControls.Add(visual.Visual);
        }

        private void RemoveViewModel(GutterControlViewModel viewModel)
        {
            _gutterControlViewModels.Remove(viewModel);
            // Removes every visual whose DataContext matches the view model, keeping both
            // collections in step.
            GutterControls.RemoveWhere(o => PlatformVisual.CastToVisual(o).DataContext == viewModel);
        }

        private void HandleExecutionPositionChange(object sender, EventArgs e)
        {
            UpdateExecutionGlyph();
        }

        /// <summary>
        /// Starts with the Deleted range, which hides the glyph. The non-TextCode debugger position
        /// is used if it lies in the current document, but the first entry of ExecutionPositions in
        /// this document overrides it. Example: debugger position at range A and an execution
        /// position at range B, both here, puts the glyph at B.
        /// </summary>
        private void UpdateExecutionGlyph()
        {
            var currentDocument = _view.CurrentSnapshot.Document;
            var executionRange = TextSnapshotRange.Deleted;
            if (ExecutionMonitor.ActiveNonTextCodeDebuggerExecutionPosition != ExecutionPosition.Invalid)
            {
                if (ExecutionMonitor.ActiveNonTextCodeDebuggerExecutionPosition.Range.Snapshot.Document == currentDocument)
                {
                    executionRange = ExecutionMonitor.ActiveNonTextCodeDebuggerExecutionPosition.Range;
                }
            }
            foreach (var position in ExecutionMonitor.ExecutionPositions)
            {
                if (position.Range.Snapshot.Document == currentDocument)
                {
                    executionRange = position.Range;
                    break;
                }
            }

            // No position in this document hides the glyph without moving it.
            if (executionRange.IsDeleted)
            {
                ExecutionGlyph.Visible = false;
                return;
            }

            // The glyph is placed by the range's end offset, while breakpoints and bookmarks use
            // their start offset.
            SetControlPosition(ExecutionGlyph, executionRange.EndOffset);
        }

        /// <summary>
        /// Moves a breakpoint between line groups when its start line has changed; a change of
        /// range within the same line leaves the groups untouched.
        /// </summary>
        private void UpdateBreakpoint(TextCodeBreakpoint breakpoint, int originalLine)
        {
            if (breakpoint.Range.StartPosition.Line == originalLine)
            {
                return;
            }

            // Both groups are found by line, because a group holds all breakpoints that start on
            // the same line.
            var oldBreakpointViewModel = BreakpointViewModels.FirstOrDefault(bpViewModel => bpViewModel.Line == originalLine);
            var newBreakpointViewModel = BreakpointViewModels.FirstOrDefault(bpViewModel => bpViewModel.Line == breakpoint.Range.StartPosition.Line);

            Log.Assert(3271162572u, oldBreakpointViewModel != null, "We should find an old breakpoint view model."); //$NON-NLS-1$
            // A single remaining breakpoint means the whole group is removed instead of being left
            // empty; otherwise the breakpoint is dropped and the group's enabled state recomputed.
            if (oldBreakpointViewModel.Breakpoints.Count() == 1)
            {
                RemoveViewModel(oldBreakpointViewModel);
            }
            else
            {
                oldBreakpointViewModel.RemoveBreakpoint(breakpoint);
                oldBreakpointViewModel.UpdateEnabled();
            }

            // Joins an existing group on the new line if there is one, otherwise starts a new
            // group seeded with this breakpoint.
            if (newBreakpointViewModel == null)
            {
                AddViewModel(new BreakpointViewModel(EditorView, breakpoint, _userSettings));
            }
            else
            {
                newBreakpointViewModel.AddBreakpoint(breakpoint);
                newBreakpointViewModel.UpdateEnabled();
            }
        }

        /// <summary>
        /// Repositions each group once per breakpoint it holds; all of them start on the same line,
        /// so every call gives the same Top.
        /// </summary>
        private void UpdateBreakpoirenreVo()
        {
            foreach (var breakpointViewModel in BreakpointViewModels)
            {
                breakpointViewModel.Breakpoints.SafeForEach(bp => SetControlPosition(breakpointViewModel, bp.Range.StartOffset));
            }
        }

        private void UpdateBookmarkControls()
        {
            foreach (var bookmarkViewModel in BookmarkViewModels)
            {
                SetControlPosition(bookmarkViewModel, bookmarkViewModel.Bookmark.Range.StartOffset);
            }
        }

        /// <summary>
        /// Centres the control vertically in its view line and horizontally in the gutter, rounding
        /// down to whole units. Example: line top 100, line height 20, control height 14 gives Top
        /// = floor(100 + 3) = 103; gutter width 20, control width 12 gives Left = 4.
        /// </summary>
        private void SetControlPosition(GutterControlViewModel viewModel, int offset)
        {
            var viewLine = viewModel.EditorView.GetViewLine(offset);
            var viewLineBoundingBox = viewLine.Bounds;
            viewModel.Top = (float)Math.Floor(viewLineBoundingBox.Top + (viewLineBoundingBox.Height - viewModel.Height) / 2);
            viewModel.Left = (float)Math.Floor((Gutter.Width - viewModel.Width) / 2);
            // Controls on hidden lines stay in the collection but are made invisible.
            viewModel.Visible = viewLine.Visibility != TextViewLineVisibility.Hidden;
        }

        private void MouseLeftButtonDownOnGutter(object sender, MouseButtonEventArgs e)
        {
            // Clicks whose Source is not the current gutter itself are ignored.
            if ((PlatformVisual)(e.Source as TextCodeIndicatorGutter) != _gutter)
            {
                return;
            }

            // Clicks do nothing unless the owner content also provides a TextCode language.
            var languageProvider = _editorOwner as ITextCodeLanguageProvider;
            var content = _editorOwner;
            if (languageProvider == null
                || content == null)
            {
                return;
            }

            var position = _getMousePosition(_gutter);
            // The first visible line whose bounds contain the mouse Y wins; both edges are
            // inclusive, so a point on a shared boundary picks the upper line.
            var viewLine = EditorView.VisibleViewLines.ToList().FirstOrDefault(l =>
                    l.Bounds.Top <= position.Y
                    && l.Bounds.Bottom >= position.Y);

            // A click below the last visible line or in a gap does nothing.
            if (viewLine == null)
            {
                return;
            }

            // The clicked view line travels to the command as a service on the parameter.
            var parameter = new BaseCommandParameter();
            ((IServiceAggregator)parameter).SetService<IEditorViewLine>(viewLine);
            // The search range spans the whole clicked line, so any breakpoint starting on it is
            // found.
            var breakpointRange = new DocumentRange(viewLine.StartOffset, viewLine.EndOffset, content.GetTextCodeContent());
            var breakpointsInRange = TextCodeBreakpointManager.GetManager(_editorOwner).GetBreakpointsAt(
                                        content,
                                        breakpointRange).FirstOrDefault();
            // Only the first breakpoint found is checked: none or an enabled one toggles, while a
            // disabled one is enabled instead of being removed.
            if (breakpointsInRange == null
                || breakpointsInRange.Enabled)
            {
                DebuggingCommands.ToggleBreakpoint.Execute(parameter, _gutter.Visual);
            }
            else
            {
                DebuggingCommands.EnableBreakpoint.Execute(parameter, _gutter.Visual);
            }
        }

        /// <summary>
        /// Breakpoints are grouped by start line: a new line gets a new view model, an occupied
        /// line gets the breakpoint added and the enabled state recomputed. Observing the
        /// breakpoint lets its Range changes reach ModelPropertyChanged, and all glyphs are then
        /// repositioned.
        /// </summary>
        private void HandleBreakpointAdded(TextCodeBreakpoint breakpoint)
        {
            var line = breakpoint.Range.StartPosition.Line;
            var existingBreakpointViewModel = BreakpointViewModels.FirstOrDefault(vm => vm.Line == line);
            if (existingBreakpointViewModel == null)
            {
                AddViewModel(new BreakpointViewModel(EditorView, breakpoint, _userSettings));
            }
            else
            {
                existingBreakpointViewModel.AddBreakpoint(breakpoint);
                existingBreakpointViewModel.UpdateEnabled();
            }

            breakpoint.AddObserver(this);
            UpdateBreakpoirenreVo();
        }

        private void HandleBreakpointRemoved(TextCodeBreakpoint breakpoint)
        {
            // Found by membership rather than by line, because the breakpoint's line may no longer
            // match its group.
            var existingBreakpointViewModel = BreakpointViewModels.FirstOrDefault(vm => vm.Breakpoints.Contains(breakpoint));
            Log.Assert(3399119974u, existingBreakpointViewModel != null, "We should find an old breakpoint view model."); //$NON-NLS-1$
            if (existingBreakpointViewModel.Breakpoints.Count() == 1)
            {
                RemoveViewModel(existingBreakpointViewModel);
            }
            else
            {
                existingBreakpointViewModel.RemoveBreakpoint(breakpoint);
                existingBreakpointViewModel.UpdateEnabled();
            }

            // Stops range notifications for this breakpoint, mirroring the AddObserver call in
            // HandleBreakpointAdded.
            breakpoint.RemoveObserver(this);
        }

        /// <summary>
        /// Bookmarks are never grouped: each gets its own view model and glyph, and then all
        /// bookmark glyphs are repositioned.
        /// </summary>
        private void HandleBookmarkAdded(TextCodeBookmark bookmark)
        {
            AddViewModel(new BookmarkViewModel(EditorView, bookmark, _userSettings));
            bookmark.AddObserver(this);
            UpdateBookmarkControls();
        }

        private void HandleBookmarkRemoved(TextCodeBookmark bookmark)
        {
            // Looks up by bookmark, so only the view model of this bookmark is removed.
            var existingBookmarkViewModel = BookmarkViewModels.FirstOrDefault(vm => vm.Bookmark == bookmark);
            Log.Assert(3759008740u, existingBookmarkViewModel != null, "We should find an old bookmark view model."); //$NON-NLS-1$
            // The view model is told to release the bookmark before its visual is taken out of the
            // gutter.
            existingBookmarkViewModel.UnregisterBookmark(bookmark);
            RemoveViewModel(existingBookmarkViewModel);
            bookmark.RemoveObserver(this);
        }
    }
}
