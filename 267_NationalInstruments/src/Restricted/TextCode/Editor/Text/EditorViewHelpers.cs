using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Media;
using QuaneniaSoftware.Text;
using QuaneniaSoftware.Windows.Controls.SyntaxEditor;
using NationalInstruments.Compiler;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.ExecutionFramework;
using NationalInstruments.MocCommon.Design;
using NationalInstruments.MocCommon.Execution;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.TextCode.Design;
using NationalInstruments.TextCode.SourceModel;
using NationalInstruments.TextCode.Text;
using IDebuggableFunction = NationalInstruments.ExecutionFramework.IDebuggableFunction;
using IDebugTarget = NationalInstruments.ExecutionFramework.IDebugTarget;
using Rect = System.Windows.Rect;
using NationalInstruments.Restricted.TextCode.Design.Internal;

using NationalInstruments.TextCode.Editor;

namespace NationalInstruments.Restricted.TextCode.Editor.Text
{
    /// <summary>
    /// Helpers for manipulating and accessing a <see cref="IEditorView"/>.
    /// </summary>
    public static class EditorViewHelpers
    {
        #region Customizing and Accessing the View

        /// <summary>
        /// Gets the model node on which this <see cref="IEditorView"/> is editing.
        /// </summary>
        /// <param name="view">The Quanenia editor view.</param>
        /// <returns>The source model node on which <paramref name="view"/> is editing, or
        /// null if there is no node.</returns>
        /// <remarks>
        /// A <see cref="IEditorView"/> is commonly referred to as an Quanenia control. It is used
        /// to display a chunk of text that can be scrolled, have multiple selections, notify the
        /// user of the portions of the document that contain errors.
        /// </remarks>
        internal static TextCodeNode GetNode(this IEditorView view)
        {
            var viewModelCodeNode = view.GetNodeViewModel();
            return viewModelCodeNode == null ? null : viewModelCodeNode.Model as TextCodeNode;
        }
        
        /// <summary>
        /// Gets the model element where the content of the text document is stored.
        /// </summary>
        /// <param name="view">The Quanenia editor view.</param>
        /// <returns>The content, or null if it's not available.</returns>
        internal static Content GetContent(this IEditorView view)
        {
            // Node content is preferred; a definition document is used only when the view is not
            // editing a node.
            Content content = view.GetNode();
            if (content != null)
            {
                return content;
            }

            return view.GetTextCodeDefinition();
        }
        
        internal static TextNodeViewModel GetNodeViewModel(this IEditorView view)
        {
            return view.GetEditorViewModel() as TextNodeViewModel;
        }

        /// <summary>
        /// Gets the editor view model.
        /// </summary>
        /// <param name="view">The Quanenia editor view.</param>
        /// <returns>The view model.</returns>
        /// <remarks>
        /// It is intentional that this method can return a null. If there is no TextCode editor
        /// view model corresponding to the input, then the <paramref name="view"/> is one of the
        /// editors corresponding to SyntaxEditors from the docking system.
        /// </remarks>
        public static ITextEditorViewModel GetEditorViewModel(this IEditorView view)
        {
            if(view == null)
            {
                return null;
            }
            
            // Check if this view is associated to a particular view model (i.e. could be a node, a
            // definition, or way of viewing property key/values that can be edited).
            ITextEditorViewModel editorViewModel;
            // An explicit registration on the view takes precedence over the visual tree lookup
            // below.
            if(view.Properties.TryGetValue(typeof(ITextEditorViewModel), out editorViewModel))
            {
                return editorViewModel;
            }

            // Otherwise, look for the editor view model via the visual tree. This will return the
            // editor view model for ALL the SyntaxEditors stored in the docking system.
            return view.VisualElement.GetParentsDataContext<ITextEditorViewModel>();
        }
        
        internal static TextCodeDocumentViewModel GetTextCodeDocumentViewModel(this IEditorView view)
        {
            if (view == null)
            {
                return null;
            }
            ITextCodeDocumentViewModel textCodeDocumentViewModel;
            if(!view.Properties.TryGetValue(typeof(ITextCodeDocumentViewModel), out textCodeDocumentViewModel))
            {
                return null;
            }
            return textCodeDocumentViewModel as TextCodeDocumentViewModel;
        }
        
        internal static TextCodeDefinition GetTextCodeDefinition(this IEditorView view)
        {
            TextCodeDocumentViewModel textCodeDocument = view.GetTextCodeDocumentViewModel();
            if (textCodeDocument != null)
            {
                return textCodeDocument.Model as TextCodeDefinition;
            }
            return null;
        }

        /// <summary>
        /// Queries for services that implement the given type for the content's ElementServices' ReferencingEnvoy.
        /// </summary>
        /// <typeparam name="T">The service requested.</typeparam>
        internal static IEnumerable<T> QueryTextCodeDocumentService<T>(this IEditorView view) where T : class
        {
            Content content = view.GetTextCodeDefinition();
            if (content == null)
            {
                return null;
            }
            if (content.ElementServices == null)
            {
                return null;
            }
            if (content.ElementServices.ReferencingEnvoy == null)
            {
                return null;
            }
            return ((Envoy)content.ElementServices.ReferencingEnvoy).QueryService<T>();
        }
        
        internal static ITextCodeNISearchInteraction GetITextCodeNISearchInteraction(this IEditorView view)
        {
            if(view == null)
            {
                return null;
            }
            ITextCodeNISearchInteraction interaction;
            if(view.Properties.TryGetValue(typeof(ITextCodeNISearchInteraction), out interaction))
            {
                return interaction;
            }
            return null;
        }

        internal static Envoy GetEnvoy(this IEditorView view)
        {
            // GetNodeViewModel can return null for views that are not node editors, in which case
            // there is no envoy.
            var nodeViewModel = view.GetNodeViewModel();
            return nodeViewModel == null ? null : Envoy.GetEnvoy(nodeViewModel.Element);
        }

        /// <summary>
        /// Gets the Execution Service from the document associated with this view.
        /// </summary>
        /// <param name="view">The IEditorView the ExecutionService is being grabed from.</param>
        /// <returns>The execution service attached to the document.</returns>
        internal static IFunctionExecutionService GetExecutionService(this IEditorView view)
        {
            Envoy envoy = view.GetEnvoy();
            return envoy == null ? null : envoy.QueryService<IFunctionExecutionService>().FirstOrDefault();
        }

        /// <summary>
        /// Gets the active debugger for this view.
        /// </summary>
        /// <param name="view">The editor view we are debugging.</param>
        /// <returns>The active debugger.</returns>
        public static TextCodeDebugger GetDebugger(this IEditorView view)
        {
            var editorViewModel = view.GetEditorViewModel();
            // A null view model, or one that does not implement INodeDocumentCommandsViewModel,
            // has no node document.
            var nodeDocument = (editorViewModel as INodeDocumentCommandsViewModel)?.TextCodeNodeDocumentViewModel;
            if(nodeDocument == null)
            {
                return null;
            }
            
            // Is this a debuggable document
            var documentModel = nodeDocument.Model as ITextCodeLanguageProvider;
            // Views whose content has no breakpoint manager are not debuggable, so no debugger is
            // looked up.
            if (TextCodeBreakpointManager.GetManager(view.GetContent()) == null)
            {
                return null;
            }
            // Check if this view is readonly. User cannot invoke Debug/ContinueDebugging when document is not in read-only mode.
            if (nodeDocument.IsReadOnly == false)
            {
                return null;
            }
            var envoy = Envoy.GetEnvoy((Element)documentModel);
            if (envoy == null)
            {
                return null;
            }
            var compositionHost = documentModel.Host;
            if (compositionHost == null)
            {
                return null;
            }
            // With no document edit site, no edit session is found, so the lookup falls back to
            // the envoy's master executable.
            var documentSite = NationalInstruments.Shell.DocumentEditSite.GuessEditSite(compositionHost);
            if (documentSite == null)
            {
                // No CDES, but maybe we're under test
                return GetDebuggerForTests(envoy, editorViewModel);
            }

            var textCodeDefinition = view.GetTextCodeDefinition();
            // Debuggable documents keep their own suspension state; the active debugger is taken
            // from there instead of from the execution service.
            if (textCodeDefinition != null && textCodeDefinition.IsDebuggableDocument)
            {
                return textCodeDefinition.Suspensions?.ActiveDebugger;
            }

            // Fall back to an executing debugger of any language.
            var cloneChange = documentSite.ActiveDocumentEditor as ICloneDocumentEditControl;
            if (cloneChange == null)
            {
                return GetDebuggerForTests(envoy, editorViewModel);
            }

            var executionService = IExecutionServiceHelper.GetExecutionService(envoy);
            if (executionService == null)
            {
                return null;
            }

            int? errors;
            // The clone path picks the executable for the clone being edited, so the debugger
            // matches that instance and not just the master executable.
            var executableFunction = cloneChange.ClonePath.GetExecutableFromClonePath(executionService.MasterExecutable, out errors);
            if(executableFunction != null)
            {
                return envoy
                    .QueryInheritedService<IDebugTarget>()
                    .Select(t => t.GetDebuggerForFunction(executableFunction))
                    .OfType<TextCodeDebugger>()
                    .FirstOrDefault(d => d.LanguageIdentifier == editorViewModel.LanguageServiceProvider.LanguageIdentifier);
            }
            return null;
        }

        private static TextCodeDebugger GetDebuggerForTests(Envoy envoy, ITextEditorViewModel editorViewModel)
        {
            var executionService = envoy.QueryService<IFunctionExecutionService>().FirstOrDefault();
            if (executionService != null && executionService.MasterExecutable != null)
            {
                return envoy
                    .QueryInheritedService<IDebugTarget>()
                    .Select(t => t.GetDebuggerForFunction(executionService.MasterExecutable))
                    .OfType<TextCodeDebugger>()
                    .FirstOrDefault(d => d.LanguageIdentifier == editorViewModel.LanguageServiceProvider.LanguageIdentifier);
            }
            return null;
        }

        #endregion

        #region Highlighting

        /// <summary>
        /// Highlights the given range of text.
        /// </summary>
        /// <param name="view">The view to highlight the text with.</param>
        /// <param name="range">The range of text to highlight.</param>
        /// <param name="includeSpace">Specify true to indicate that the complete line should be highlighted for each
        /// line that the given text range falls on. Specify false to indicate that only the existence of text should
        /// be highlighted. All leading and ending space is removed.</param>
        /// <remarks>
        /// <note type="CallToAction">
        /// May not highlight! If the range is empty, then there is no indication that the caret is
        /// even positioned on a line. It's just highlighting nothing. You need to indicate the caret 
        /// line (it's not really a line at that point) in some other way.
        /// </note>
        /// </remarks>
        public static void HighlightTextRange(this IEditorView view, TextSnapshotRange range, bool includeSpace)
        {
            view.EnsureRangeVisibility(range);
            // The highlight is deferred until after scrolling has taken effect, and the condition
            // skips it when the text changed in between, because offsets from an older snapshot
            // would measure the wrong place.
            PlatformVisual.CastToVisual(view.VisualElement).Dispatcher.BeginInvoke(AsyncTaskPriority.High, 
                () => range.Snapshot == view.CurrentSnapshot,
                () =>
                {
                    var geometry = view.GetOutliningRectForVisibleLines(range, includeSpace);
                    // Only the part within the text viewport is flashed; a range that still spans
                    // beyond the viewport is clipped to it.
                    geometry.Intersect(view.TextAreaViewportBounds);

                    // Clip to the tabs panel (plus some space) if visible.
                    var designerEdit = DesignerEditControl.GetDesigner(PlatformVisual.CastToVisual(view.VisualElement));
                    var editPanel = designerEdit != null ? designerEdit.EditPanel : null;
                    if(editPanel != null && !editPanel.IsEmpty)
                    {
                        var editPanelClientRect = new UIRectangle(editPanel, new Rect(0, 0, editPanel.Width, editPanel.Height));
                        var editorViewRelativeToEditPanel = editPanelClientRect.GetRepositionedRect(PlatformVisual.CastToVisual(view.VisualElement)).ToRect();
                        geometry.Intersect(editorViewRelativeToEditPanel);
                    }

                    Log.Assert(4253634252, !geometry.IsEmpty, "How did EnsureRangeVisibility leave the entire range out of view?".NotLocalized());

                    var parent = AdornerHelper.GetRootAdornerLayer(PlatformVisual.CastToVisual(view.VisualElement));
                    // The assert fires on an empty geometry in debug runs, but the guard still
                    // skips the adorner so nothing is drawn from a zero-sized rect.
                    if (!geometry.IsEmpty && parent != null)
                    {
                        var highlighter = view.MakeHighlightAdorner(geometry);
                        var highlightControl = (HighlightControl)highlighter.Child;
                        // The handler is attached before the adorner is added, so the completion
                        // of the animation always removes it and adorners do not pile up.
                        highlightControl.Completed += (s, e) => parent.Remove(highlighter);   // Remove the adorner after it completes the animation.
                        parent.Add(highlighter);
                    }
                }, "HighlightTextRange");
        }

        /// <summary>
        /// Creates an adorner for highlight the given rectangle, accounting for node view
        /// model-defined zoom.
        /// </summary>
        private static ContentAdorner MakeHighlightAdorner(this IEditorView view, Rect rect)
        {
            var highlightControl = new HighlightControl
            {
                Height = Math.Round(rect.Height),
                Width = Math.Round(rect.Width),
                RadiusX = 0,
                RadiusY = 0,
                Margin = new Thickness(0),
            };

            var adorner = new ContentAdorner(PlatformVisual.CastToVisual(view.VisualElement), highlightControl)
            {
                Position = rect.Location,
                IsHitTestVisible = false,
            };

            // Apply the view's zoom to the visual so that the HighlightControl works at different
            // zoom settings.
            var nodeViewModel = view.GetNodeViewModel();
            // Without a node view model no zoom is applied, so the adorner is drawn at 1:1.
            if (nodeViewModel != null)
            {
                var coreZoom = nodeViewModel.DocumentEditor.WindowZoom;
                var zoom = new ScaleTransform(coreZoom, coreZoom);
                adorner.LayoutTransform = zoom;
            }

            return adorner;
        }
        
        /// <summary>
        /// Ensures that the given text range is visible. Calling this method does nothing if the
        /// given range is completely visible; otherwise, this method changes the horizontal
        /// bounds so that the supplied range is "roughly" in the middle of the viewport.
        /// </summary>
        /// <param name="view">View.</param>
        /// <param name="range">Text range to set as visible.</param>
        public static void EnsureRangeVisibility(this IEditorView view, TextSnapshotRange range)
        {
            view.EnsureRangeIsVisibleInEditor(range);

            // We need to make sure that the complete range is visible for the designers also.
            // This is handled via the EditControl, if it exists.
            var designer = DesignerEditControl.GetDesigner(view.GetNodeViewModel());
            if (designer != null && designer.EditControl != null)
            {
                var geometry = view.GetOutliningRectForVisibleLines(range, false);
                geometry.Intersect(view.TextAreaViewportBounds);

                // The rect is measured in the editor visual's coordinates, so the designer can
                // bring that region into view within its own scrolling.
                UIRectangle uiRect = new UIRectangle(PlatformVisual.CastToVisual(view.VisualElement), geometry);

                designer.EditControl.BringIntoView(uiRect);
            }
        }
        #endregion

        #region Computing View Bounds

        /// <summary>
        /// Determines if the entire given range is visible currently. View.GetIsVisible(Offset) is
        /// meh, because it returns false if the Offset is within the viewport. If the range is
        /// long, then the two endpoints could be out of the viewport, while bits and pieces in the
        /// middle are still visible (such as a for loop with a lot of stuff in it).
        /// </summary>
        /// <param name="view">Editor view</param>
        /// <param name="range">Text range of interest.</param>
        /// <returns>True if the range is visible.</returns>
        public static bool IsRangeVisibleInEditor(this IEditorView view, TextSnapshotRange range)
        {
            // Otherwise, do a bounds check. It's possible that the start and end offsets are
            // visible, but only portions of the range is visible. Consider a two-line DQ string
            // that's wide enough that it gets clipped to the viewport. Both the start and end
            // offsets are visible, but the rest of the string (in the middle) is out of view!
            var firstVisible = EditorExtensions.GetFirstVisibleOffset(view);
            var lastVisible = EditorExtensions.GetLastVisibleOffset(view);
            // The offset check comes first because it is cheap and rules out ranges with an
            // endpoint off-screen; the geometry test below catches ranges whose endpoints are
            // visible but whose middle is clipped.
            if(range.StartOffset < firstVisible || range.EndOffset > lastVisible)
            {
                return false;
            }

            // Still need to do some bounds checking. This return true for the case of -1 and 2.
            //     +-------+
            // 1   |       |   3
            //     +-------+
            //            4
            var geometry = view.GetOutliningRectForVisibleLines(range, false);
            return view.TextAreaViewportBounds.Contains(geometry);
        }
        
        /// <summary>
        /// Computes the visual bounds of a text range for a visible editor. Text ranges span 1 to
        /// any number of lines. By default, the word highlighting strategy is to compute the text
        /// bounds of each line and combine the probably disjoint sets into one "highlighted" area.
        /// Most words are going to fit on one line. However, there are times where you want to
        /// highlight everything, even those parts off the screen. For example, if you highlight an
        /// entire String, then each line from top to bottom should be highlighted, including those
        /// parts that aren't computable because they're off screen.
        /// </summary>
        /// <param name="view">View.</param>
        /// <param name="range">Text range.</param>
        /// <param name="includeSpace">
        /// Indicate whether words that end in white-space need to have its trailing space highlighted.
        /// </param>
        /// <returns>
        /// The screen geometry to highlight. Returns a zero-sized rectangle if no outlining points
        /// could be computed for the range.
        /// </returns>
        public static Rect GetOutliningRectForVisibleLines(this IEditorView view, TextSnapshotRange range, bool includeSpace)
        {
            var points = view.GetOutliningPoints(range, includeSpace);
            return points.GetBoundingRect();
        }

        /// <summary>
        /// Computes the set of outlining Points that the given text range spans. Text ranges span 
        /// 1 to any number of lines. By default, the highlighting strategy is to compute the text
        /// bounds of each line and combine the probably disjoint sets into one "highlighted" area.
        /// </summary> 
        /// <remarks>
        /// Exposed so it might be good for creating custom word snap shapes.
        /// </remarks>
        /// <param name="view">View.</param>
        /// <param name="range">Range of text.</param>
        /// <param name="includeSpace"> 
        /// Indicate whether words that end in white-space need to have its trailing space highlighted.
        /// </param>
        /// <returns>Text outlining as a collection of points.</returns>
        public static IEnumerable<Point> GetOutliningPoints(this IEditorView view, TextSnapshotRange range, bool includeSpace)
        {
            // A range ending exactly at a line start on a later line would otherwise produce a
            // zero-width rect on that trailing line; trimming one offset drops that line from the
            // outline. Only multi-line ranges are trimmed so a single-line range keeps its length.
            if (range.EndLine.IsLineStart(range.EndOffset) && range.StartLine.Index != range.EndLine.Index)
            {
                // Remove second newline characters from multiple-line ranges
                range = new TextSnapshotRange(range.Snapshot, range.StartOffset, range.EndOffset - 1);
            }
            // Likewise a range starting at the end of its first line would outline only the
            // newline there; moving the start forward one offset skips that line. This runs after
            // the end trim, so the line indices it compares are those of the already trimmed
            // range.
            if (range.StartLine.IsLineEnd(range.StartOffset) && range.StartLine.Index != range.EndLine.Index)
            {
                // Remove first newline characters from multiple-line ranges
                range = new TextSnapshotRange(range.Snapshot, range.StartOffset + 1, range.EndOffset);
            }

            var lines = new List<Rect>();

            Log.AssertIsNotNull(3250440978, range.Snapshot, "Range has null Snapshot.".NotLocalized());
            Log.AssertIsNotNull(2895484411, view.CurrentSnapshot, "Text editor view has null CurrentSnapshot.".NotLocalized());

            // when we reset or modify editor content, the currentsnapshot snapshot may be inconsistent from below range. At certain time when range snapshot length is different from currentsnapshot length, through below operation like GetStartOffsetForLine/GetEndOffsetForLine will generate exception. so we need to be cautious about this. 
            var isSnapShotInConsistent = range.Snapshot.Text.Length != view.CurrentSnapshot.Text.Length;

            if (GlobalTestingState.IsDebugOrTestCode)
            {
                Log.Assert(2835423167, !isSnapShotInConsistent,
                    "Inconsistent state. Can't reliably get correct outlining points.\n".NotLocalized() +
                    "+View's snapshot:\n".NotLocalized() + view.CurrentSnapshot.Text + "\n".NotLocalized() +
                    "+Range's snapshot:\n".NotLocalized() + range.Snapshot.Text);
            }

            // Returning no points makes GetBoundingRect yield an empty Rect, so callers see a
            // zero-sized geometry instead of an exception from offset lookups on a stale snapshot.
            if (isSnapShotInConsistent)
            {
                return new List<Point>();
            }

            // optimize for the case where we're doing highlighting.  we'll skip executing
            // this minor risky code path if the underlying text source has changed.
            if (range.Snapshot == view.CurrentSnapshot)
            {
                CollectLineOutlineRects(view, range, includeSpace, lines);
            }
             
            if (EnumerableExtensions.IsEmpty(lines))
            {
                // Let's break down when we land here.
                // - Snapshot is changed and editor isn't updated.
                //   E.g., This VI's Quanenia TB document got changes but its view is still visible
                //   and old.
                // - Zero lines because range has 0 length.
                //   E.g., Cursor location is considered a zero-length range.
                // Use the character bounds as the sizing element.  This ensures that any adorners 
                // show up below the text and responsive shadow, since they typically are positioned
                // at top left + height.
                var bounds = view.GetCharacterBounds(range.StartOffset);
                // A zero-width rect at the caret keeps the top-left and height meaningful, so
                // adorners placed at top-left plus height still land below the text.
                lines.Add(new Rect(bounds.Left, bounds.Top, 0, bounds.Height));

                // Empty highlight like if bounds is the cursor location.
                // Note that we don't want to use the bounds for EndOffset because EndOffset the
                // same as StartOffset. Besides, for ranges across multiple lines, we don't want
                // to highlight the second bounds, just the first!
                if (range.StartLine != range.EndLine)
                {
                    // Pretend the range is empty, and the caret is on the last line of range.
                    var endBounds = view.GetCharacterBounds(range.EndOffset);
                    // The second rect starts at the first rect's bottom and spans down to the end
                    // line's bottom, giving a zero-width vertical strip. For example, with
                    // bounds.Bottom 40 and endBounds.Bottom 100, it is 60 high starting at y 40.
                    lines.Add(new Rect(endBounds.Left, bounds.Bottom, 0, endBounds.Bottom - bounds.Bottom));
                }
            }
            
            // For each line, add two points to an array that defines the polygon to highlight; the first
            // point is one the upper corner (RHS for right to left, LHS for left to right) for the line,
            // and the second point is one on the lower corner (LHS for left to right, RHS for right to
            // left) for the line.
            var points = new List<Point>();
            // Right edges go top to bottom, then left edges bottom to top in the next loop, so the
            // points trace the outline clockwise as one closed polygon; swapping the loops or
            // dropping the reverse produces a self-crossing polygon.
            foreach (var rect in lines)
            {
                // Top corner of the rect, transform to (0,0) of the visible editor
                points.Add(view.TransformFromTextArea(rect.TopRight));
                points.Add(view.TransformFromTextArea(rect.BottomRight));
            }
            
            // Now add points on the bottom, going in the other direction, to close the polygon.
            // Reverse the lines to get a cleaner poly. 
            foreach (var rect in Enumerable.Reverse(lines))
            {
                points.Add(view.TransformFromTextArea(rect.BottomLeft));
                points.Add(view.TransformFromTextArea(rect.TopLeft));
            }
            return points;
        }

        #region GetOutliningPoints Helpers

        /// <summary>
        /// Appends one rect per non-empty line in top-to-bottom order. When empty lines are
        /// skipped, a zero-width connector rect is inserted first, so the outline stays one
        /// connected shape across blank lines.
        /// </summary>
        private static void CollectLineOutlineRects(IEditorView view, TextSnapshotRange range,
            bool includeSpace, ICollection<Rect> lineRanges)
        {
            // -1 marks that no non-empty line has been seen yet; a connector is only drawn once a
            // previous visible line exists.
            double minimumVisibleX = -1;
            double maximumVisibleX = -1;
            double topVisibleY = -1;
            bool wasPreviousLineEmpty = false;
            
            var viewportBoundsInView = view.TextAreaViewportBounds;
            // The walk starts in an out-of-view state and is expected to move into view at the
            // first finite coordinate. A start past the last visible offset begins below, anything
            // else begins above.
            var viewLocation = range.StartOffset > EditorExtensions.GetLastVisibleOffset(view) ?
                ViewLocation.OutOfViewBelow : ViewLocation.OutOfViewAbove;

            // Calculate highlighting on a line-by-line basis...
            for (var lineIndex = range.StartLine.Index; lineIndex <= range.EndLine.Index; lineIndex++)                   
            {
                // Compute the start and end points for the given line
                var line = range.Snapshot.Lines[lineIndex];
                var startOffset = GetStartOffsetForLine(range, line, includeSpace);
                var endOffset = GetEndOffsetForLine(range, line, includeSpace);

                // Lines with nothing to outline, such as whitespace-only lines when includeSpace
                // is false, are skipped, but they are remembered so the next line can bridge the
                // gap.
                if (startOffset == endOffset)
                {
                    wasPreviousLineEmpty = true;
                    continue;
                }
                
                var textBounds = view.GetCharacterBounds(startOffset);
                var minimumX = textBounds.Left;
                var transitionDirection = viewLocation.GetTransitionDirection();
                Point topLeft = new Point(minimumX,
                    CoerceYCoordinate(textBounds.Top, viewportBoundsInView, ref viewLocation, transitionDirection));

                // endOffset is exclusive, so the last character's bounds come from endOffset - 1;
                // startOffset != endOffset guarantees this is not before the line start.
                textBounds = view.GetCharacterBounds(endOffset - 1);
                var maximumX = textBounds.Right;
                transitionDirection = viewLocation.GetTransitionDirection();
                Point bottomRight = new Point(maximumX,
                    CoerceYCoordinate(textBounds.Bottom, viewportBoundsInView, ref viewLocation, transitionDirection));

                if (wasPreviousLineEmpty)
                {
                    wasPreviousLineEmpty = false;
                    if (minimumVisibleX >= 0 && maximumVisibleX >= 0)
                    {
                        // The connector's x is clamped to overlap the previous line's horizontal
                        // span. The line after the gap lies entirely right of it: use its right
                        // edge. It lies entirely left: use its left edge. Otherwise use the
                        // smaller of the two right edges. For example, previous 10..50 and current
                        // 60..90 gives x 50.
                        var x = minimumX >= maximumVisibleX ? maximumVisibleX :
                                            maximumX <= minimumVisibleX ? minimumVisibleX : Math.Min(maximumX, maximumVisibleX);

                        lineRanges.Add(new Rect(x, topVisibleY, 0, topLeft.Y - topVisibleY));
                    }
                }
                
                lineRanges.Add(new Rect(topLeft, bottomRight));

                minimumVisibleX = minimumX;
                maximumVisibleX = maximumX;
                // The next connector starts at this line's bottom, so connectors exactly fill the
                // vertical gap left by skipped lines.
                topVisibleY = bottomRight.Y;
            }
        }

        /// <summary>
        /// Gives the direction that leaves the current out-of-view state toward the viewport;
        /// InView maps to None, so Transition from InView then stays InView.
        /// </summary>
        private static TransitionDirection GetTransitionDirection(this ViewLocation location)
        {
            var transitionDirection = TransitionDirection.None;
            switch (location)
            {
                case ViewLocation.OutOfViewAbove:
                    transitionDirection = TransitionDirection.Down;
                    break;
                case ViewLocation.OutOfViewBelow:
                    transitionDirection = TransitionDirection.Up;
                    break;
                case ViewLocation.OutOfViewLeft:
                    transitionDirection = TransitionDirection.Right;
                    break;
                case ViewLocation.OutOfViewRight:
                    transitionDirection = TransitionDirection.Left;
                    break;
                case ViewLocation.InView:
                    transitionDirection = TransitionDirection.None;
                    break;
            }
            return transitionDirection;
        }

        /// <summary>
        /// Only moves between InView and one out-of-view state are allowed. An out-of-view state
        /// must move back in the single matching direction, which is asserted, and always returns
        /// InView regardless of direction.
        /// </summary>
        private static ViewLocation Transition(this ViewLocation current, TransitionDirection direction)
        {
            switch (current)
            {
                case ViewLocation.OutOfViewAbove:
                    Log.Assert(564812203, direction == TransitionDirection.Down, "can only transition down!".NotLocalized());
                    return ViewLocation.InView;
                case ViewLocation.InView:
                    switch (direction)
                    {
                        case TransitionDirection.Left: return ViewLocation.OutOfViewLeft;
                        case TransitionDirection.Right: return ViewLocation.OutOfViewRight;
                        case TransitionDirection.Up: return ViewLocation.OutOfViewAbove;
                        case TransitionDirection.Down: return ViewLocation.OutOfViewBelow;
                        case TransitionDirection.None: return ViewLocation.InView;
                    }
                    break;
                case ViewLocation.OutOfViewBelow:
                    Log.Assert(1188820405, direction == TransitionDirection.Up, "can only transition up!".NotLocalized());
                    return ViewLocation.InView;
                case ViewLocation.OutOfViewLeft:
                    Log.Assert(46185089, direction == TransitionDirection.Right, "can only transition right!".NotLocalized());
                    return ViewLocation.InView;
                case ViewLocation.OutOfViewRight:
                    Log.Assert(1042409958, direction == TransitionDirection.Left, "can only transition left!".NotLocalized());
                    return ViewLocation.InView;
            }

            // Reached only for InView with a direction outside the enum, or for a location value
            // outside the enum.
            throw new ArgumentException("unexpected view location!", "current".NotLocalized());
        }

        /// <summary>
        /// Converts non-finite Y values from character bounds into a value just outside the
        /// viewport, updating the location state as the walk passes lines. Finite values are
        /// returned unchanged, but they move an out-of-view state into view.
        /// </summary>
        private static double CoerceYCoordinate(double coordinate, Rect viewBounds, ref ViewLocation location,
            TransitionDirection direction)
        {
            if (double.IsInfinity(coordinate) || double.IsNaN(coordinate) ||
                double.IsNegativeInfinity(coordinate) || double.IsPositiveInfinity(coordinate))
            {
                // QuaneniaSoftware.Windows.Controls.SyntaxEditor.LineNavigator.GetCharacterBounds
                // does not support Integer.Max and Integer.Min values for ColumnIndex.
                // we are assuming that set of text is out of view point. 
                if (location == ViewLocation.InView)
                {
                    location = location.Transition(direction);
                }
                // One pixel beyond the viewport edge keeps the coordinate finite, so Rect math
                // stays valid while still placing the point outside the view; any state other than
                // OutOfViewAbove maps below.
                return location == ViewLocation.OutOfViewAbove ? viewBounds.Top - 1 : viewBounds.Bottom + 1;
            }

            if (location != ViewLocation.InView)
            {
                location = location.Transition(direction);
            }
            return coordinate;
        }

        /// <summary>
        /// Scrolls vertically by selecting the range, then only adjusts horizontal scrolling. It
        /// returns early when the range is already fully visible so the selection is left
        /// untouched.
        /// </summary>
        private static void EnsureRangeIsVisibleInEditor(this IEditorView view, TextSnapshotRange range)
        {
            if (view.IsRangeVisibleInEditor(range))
            {
                return;
            }

            // Set the viewport offset to the center of the Rect narrowed to the viewport width,
            // picking the edge that is closest to the viewport rect.
            //  ----------------------------viewport----------------------
            //  |   ^
            //  |   center
            //  | LTV     1       LTR
            //  | ========+------+========
            //  |         |
            //  |         |
            //  |  RBV    +------+   RB
            //  |     2         |
            // We need RB if range 2, RBV if range 1, LTV if both, LT if lb.

            // Move the view.
            // This will also update view.Selection!!
            view.Selection.TextRange = range.TextRange;
            // But we want that cursor to be at the end point, so collapse it.
            view.Selection.EndOffset = view.Selection.StartOffset;
            
            var textGeometry = view.GetOutliningRectForVisibleLines(range, false);

            // If there is nothing to be done, bail out.
            var extra = view.TextAreaViewportBounds.Width - textGeometry.Width;
            // A range as wide as or wider than the viewport cannot be centered, so horizontal
            // scrolling is left as the selection set it.
            if (extra <= 0)
            {
                return;
            }
            
            // Offset by a little bit (12 on each side) so the range isn't jammed against LHS.
            var offset = Math.Min(12.0, extra / 2);
            
            // TransformToTextArea transforms client space to text space (0, 0 in upper left corner)
            var convertedRect = view.TransformToTextArea(textGeometry);
            // Geometry is in view coordinates for the edge tests, but FirstVisibleX needs
            // text-area coordinates, hence convertedRect. Floor and Ceiling round toward showing
            // slightly more.
            if (textGeometry.Left < view.TextAreaViewportBounds.Left)
            {
                // as this is beyond the left edge... move the view to that edge 
                // plus a bit for posterity.
                view.FirstVisibleX = (int)Math.Floor(convertedRect.Left - offset);
            }
            else if (view.TextAreaViewportBounds.Right < textGeometry.Right)
            {
                // if the textGeometry exceeds beyond the right edge of the viewport
                // move the view.
                view.FirstVisibleX = (int)Math.Ceiling(convertedRect.Right + offset - view.TextAreaViewportBounds.Width);
            }
        }

        /// <summary>
        /// Returns an exclusive end offset for the line, never before the line start, so
        /// startOffset == endOffset signals an empty line to the caller.
        /// </summary>
        private static int GetEndOffsetForLine(TextSnapshotRange range, ITextSnapshotLine line, bool includeSpace)
        {   
            int endOffset;
            
            // Check whether end position is on the current line
            if (line.TextRange.IntersectsWith(range.EndOffset))
            {
                endOffset = range.EndOffset;
            }
            else if (includeSpace)
            {
                // Just use the end of the line as a convenient reference point...
                endOffset = line.EndOffset;
            }
            else
            {
               
                // Capture the location of the last non whitespace character
                var bufferReader = line.Snapshot.GetReader(line.EndOffset).BufferReader;
                // Reads backward past trailing whitespace; the reader's final offset becomes the
                // exclusive end just after the last non-whitespace character.
                bufferReader.ReadReverseUntilFalse(
                    (r, c) => Char.IsWhiteSpace(c) && r.Offset >= line.StartOffset);
                endOffset = bufferReader.Offset;
            }
            // For an all-whitespace line the reverse read can stop before the line start; clamping
            // makes the result equal the line start so the line is treated as empty.
            return Math.Max(endOffset, line.StartOffset);
        }

        private static int GetStartOffsetForLine(TextSnapshotRange range, ITextSnapshotLine line, bool includeSpace)
        {
            int startOffset;
            if (line.TextRange.IntersectsWith(range.StartOffset))
            {
                // Case: current line 
                startOffset = range.StartOffset;
            }
            else 
            {
                if(includeSpace)
                {
                    // Don't trim off leading whitespace in the line
                    startOffset = line.StartOffset;
                }
                else if(line.FirstNonWhitespaceOffset == line.EndOffset)
                {
                    // Don't trim off all leading whitespace in the line
                    startOffset = line.StartOffset;
                }
                else
                {
                    // Trim off all leading whitespace
                    startOffset = line.FirstNonWhitespaceOffset;
                }
                
            }
            return startOffset;
        }

        private enum ViewLocation
        {
            OutOfViewAbove, InView, OutOfViewBelow, OutOfViewLeft, OutOfViewRight
        }

        private enum TransitionDirection
        {
            None, Left, Right, Up, Down
        }

        #endregion
        
        #region Rect/Geometry Functions
        
        /// <summary>
        /// Gets the bounding rectangle for the group of input points.
        /// </summary>
        public static Rect GetBoundingRect(this IEnumerable<Point> points)
        {
            // No points gives an empty Rect. This happens when GetOutliningPoints bails on an
            // inconsistent snapshot.
            if (!points.Any())
            {
                return new Rect();
            }

            // The extremes start at the opposite limits, so the first point sets all four values.
            var maxX = double.MinValue;
            var maxY = double.MinValue;
            var minX = double.MaxValue;
            var minY = double.MaxValue;
            foreach (var point in points)
            {
                maxX = point.X > maxX ? point.X : maxX;
                minX = point.X < minX ? point.X : minX;
                maxY = point.Y > maxY ? point.Y : maxY;
                minY = point.Y < minY ? point.Y : minY;
            }

            return new Rect(minX, minY, maxX - minX, maxY - minY);
        }

        #endregion
        #endregion
    }
}
