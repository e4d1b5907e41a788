/*
 * Shows highlights on the delimiters matching the one at the caret, using a timer-driven parse.
 * Gaining focus registers ProcessUniversalTimerTick on timer slot 5 and starts that slot. A tick
 * builds a parse request at the caret carrying the language's structure matcher. The request is
 * queued to the ambient dispatcher, or parsed inline when there is none. Parse runs the matcher,
 * and NotifyParseComplete posts the result to the editor's thread, where UpdateHighlights replaces
 * the tags. Selection, text, document and focus changes clear the tags through ResetHighlights,
 * and every timer call uses the same slot key 5.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using QuaneniaSoftware.Compatibility;
using QuaneniaSoftware.Text.Analysis;
using QuaneniaSoftware.Text.Implementation;
using QuaneniaSoftware.Text.Parsing;
using QuaneniaSoftware.Text.Parsing.Implementation;
using QuaneniaSoftware.Windows.Controls.SyntaxEditor;
using QuaneniaSoftware.Windows.Controls.SyntaxEditor.Implementation;

namespace QuaneniaSoftware.Text.Tagging.Implementation {
	
	/// <summary>
	/// Represents an <see cref="ITagger{T}"/> which provides <see cref="IDelimiterHighlightTag"/> instances.
	/// </summary>
	public class DelimiterHighlightTagger : CollectionTagger<IDelimiterHighlightTag>, IParser, IParseTarget {
		
		private IEditorView view;
		/// <summary>
		/// Holds the tick delegate registered on focus gain; OnClosed sets it back to null after
		/// unregistering.
		/// </summary>
		private UniversalTimer.TickHandler universalTimerDescriptionTipHandler;
		/// <summary>
		/// Serves as both the request id string in ProcessUniversalTimerTick and the
		/// IParseTarget.UniqueId, so requests and this target share one identity.
		/// </summary>
		private Guid uniqueId = Guid.NewGuid();
		/// <summary>
		/// Delay passed to UniversalTimer.Start for slot 5 each time the highlight timer is
		/// started.
		/// </summary>
		private int DelayMilliseconds = 100;

		/// <summary>
		/// Initializes a new instance of the <see cref="DelimiterHighlightTagger" /> class.
		/// </summary>
		/// <param name="view">An <see cref="IEditorView"/> instance to operate on.</param>
        /// <exception cref="System.ArgumentNullException"><paramref name="view"/> is <see langword="null" />.</exception>
		public DelimiterHighlightTagger(IEditorView view)
			: base("DelimiterHighlight", null, (view != null) ? view.SyntaxEditor.Document : null, false) {
			// The base constructor has already run with a null document when view is null, so this
			// check fires after base construction.
			if (view is null) {
				throw new ArgumentNullException(nameof(view));
			}

			this.view = view;
			this.view.HasFocusChanged += OnViewHasFocusChanged;
			this.view.SelectionChanged += OnViewSelectionChanged;
			this.view.SyntaxEditor.DocumentChanged += OnSyntaxEditorDocumentChanged;
			this.view.SyntaxEditor.DocumentTextChanged += OnSyntaxEditorDocumentTextChanged;
		}

		IParseData IParser.Parse(IParseRequest request) {
			if (request != null) {
				var structureMatcher = request.Tag as IStructureMatcher;
				if (structureMatcher != null && request.Snapshot != null) {
					// The reader offset is the selection end offset captured when the tick built
					// the request, so matching is done at the caret.
					var structureMatchResultSet = structureMatcher.Match(new TextSnapshotOffset(request.Snapshot, request.TextBufferReader.Offset), null);
					return new ParseData() { ResultSet = structureMatchResultSet };
				}
			}
			// Null results are not ParseData, so NotifyParseComplete ignores them and the current
			// tags stay as they are.
			return null;
		}

		void IParseTarget.NotifyParseComplete(IParseRequest request, IParseData result) {
			// Check for an active view
			if (view is null) {
				return;
			}

			// Check the result
			var parseData = result as ParseData;
			// BeginInvoke is used even when the parse ran inline on the tick, so UpdateHighlights
			// always runs as a posted call.
			if (parseData != null) {
				// Marshall to the UI thread
				CompatibilityHelper.BeginInvoke(view.SyntaxEditor, UpdateHighlights, parseData.ResultSet);
			}
		}

		Guid IParseTarget.UniqueId => uniqueId;


		private void OnSyntaxEditorDocumentChanged(object sender, EditorDocumentChangedEventArgs e) {
			if (view is null) {
				return;
			}

			// The document switch happens before the enablement check, so the tagger follows the
			// new document even while highlighting is off.
			ChangeDocument(e.NewValue);
			if (!view.SyntaxEditor.IsDelimiterHighlightingEnabled) {
				return;
			}

			ResetHighlights(view.HasFocus);
		}

		private void OnSyntaxEditorDocumentTextChanged(object sender, EditorSnapshotChangedEventArgs e) {
			if (view is null || !view.SyntaxEditor.IsDelimiterHighlightingEnabled) {
				return;
			}

			ResetHighlights(view.HasFocus);
		}

		private void OnViewHasFocusChanged(object sender, EventArgs e) {
			if (view is null) {
				return;
			}

			if (view.HasFocus) {
				// Register handler
				view.SyntaxEditor.UniversalTimer.RegisterHandler(5, universalTimerDescriptionTipHandler = ProcessUniversalTimerTick);
				StartHighlightTimer();
			}
			else {
				// Unregister handler
				view.SyntaxEditor.UniversalTimer.UnregisterHandler(5);
				// Losing focus clears the tags without restarting the timer, since the tick
				// handler was just unregistered.
				ResetHighlights(false);
			}
		}

		private void OnViewSelectionChanged(object sender, EditorViewSelectionEventArgs e) {
			if (view is null || !view.SyntaxEditor.IsDelimiterHighlightingEnabled) {
				return;
			}

			// The caret checks only apply when tags exist; with no tags the method falls through
			// to a reset.
			if (view.HasFocus && Count > 0) {
				int offset = view.Selection.EndOffset;

				// Determine if the caret is within a highlighted range
				foreach (var delimiterHighlightTag in this) {
					// Tags without a delimiter tag or from another document are skipped and cannot
					// keep the highlights alive.
					if (delimiterHighlightTag.Tag != null && delimiterHighlightTag.VersionRange.Document == view.CurrentSnapshot.Document) {
						TextSnapshotRange range = delimiterHighlightTag.VersionRange.Translate(view!.CurrentSnapshot);
						// Example: a tag over "(" at 10..11 with MatchEdges Start keeps the
						// highlights for a caret at 10. A caret at 11 keeps them only if End is
						// set; otherwise the else-if chain never reaches Contains and the loop
						// moves to the next tag.
						if (range.StartOffset == offset) {
							if (delimiterHighlightTag.Tag.MatchEdges == StructureMatchEdges.Start || delimiterHighlightTag.Tag.MatchEdges == (StructureMatchEdges.Start | StructureMatchEdges.End)) {
								// Caret at a highlighted edge - no need to reset
								return;
							}
						}
						else if (range.EndOffset == offset) {
							if (delimiterHighlightTag.Tag.MatchEdges == StructureMatchEdges.End || delimiterHighlightTag.Tag.MatchEdges == (StructureMatchEdges.Start | StructureMatchEdges.End)) {
								// Caret at a highlighted edge - no need to reset
								return;
							}
						}
						else if (range.Contains(offset)) {
							// Moving within highlighted range - no need to reset
							return;
						}
					}
				}
			}

			// Reached when the caret left every highlighted range; the timer restarts only while
			// the view is focused.
			ResetHighlights(view.HasFocus);
		}

		private void ProcessUniversalTimerTick(UniversalTimer timer) {
			// Check for an active view
			if (view is null) {
				return;
			}

			// Create a request
			var request = new ParseRequest(uniqueId.ToString(), view.CurrentSnapshot.GetReader(view.Selection.EndOffset).BufferReader, this, this);
			request.Priority = 300;
			request.RepeatedRequestPause = 0;
			request.Snapshot = view.CurrentSnapshot;
			request.Tag = view.SyntaxEditor.Document.Language.GetStructureMatcher();

			// Queue the request
			var requestDispatcher = AmbientParseRequestDispatcherProvider.Dispatcher;
			if (requestDispatcher != null) {
				requestDispatcher.QueueRequest(request);
			}
			else {
				// Without a dispatcher the parse runs synchronously on the timer tick and the
				// completion is invoked directly on this tagger.
				var data = request.Parser.Parse(request);
				if (request.Target != null) {
					request.Target.NotifyParseComplete(request, data);
				}
			}
		}

		/// <summary>
		/// Stops slot 5 before clearing the tags, then starts it again only when restartTimer is
		/// true; callers pass the view's focus state.
		/// </summary>
		internal void ResetHighlights(bool restartTimer) {
			// Stop the timer
			StopHighlightTimer();

			// Reset the highlights
			Clear();

			// Restart the timer
			if (restartTimer) {
				StartHighlightTimer();
			}
		}

		private void StartHighlightTimer() {
			// Disabled highlighting or a closed tagger never starts the timer, so no request is
			// built.
			if (view is null || !view.SyntaxEditor.IsDelimiterHighlightingEnabled) {
				return;
			}

			var universalTimer = view is not null && view.SyntaxEditor is not null ? view.SyntaxEditor.UniversalTimer : null;
			if (universalTimer is null) {
				return;
			}

			universalTimer.Start(5, DelayMilliseconds);
		}

		private void StopHighlightTimer() {
			var universalTimer = view is not null && view.SyntaxEditor is not null ? view.SyntaxEditor.UniversalTimer : null;
			if (universalTimer is null) {
				return;
			}
			universalTimer.Stop(5);
		}

		private void UpdateHighlights(IStructureMatchResultSet resultSet) {
			// Validate
			if (view is not null && view.HasFocus && view.SyntaxEditor.IsDelimiterHighlightingEnabled && resultSet is not null && resultSet.Results is not null && resultSet.Results.Count >= 2) {
				var snapshotRange = resultSet.Results.First().SnapshotRange;
				// Results computed against an older snapshot version are discarded and the tags
				// are cleared instead.
				if (snapshotRange.Snapshot.Version == view.CurrentSnapshot.Version) {
					// Batch updates
					using var _ = CreateBatch();

					// Clear current tags
					Clear();

					// Add match highlight tags
					foreach (var result in resultSet.Results) {
						if (result is null) {
							continue;
						}

						snapshotRange = result.SnapshotRange;
						if (snapshotRange.Snapshot.Document == view.CurrentSnapshot.Document) {
							// Check for no match
							snapshotRange = result.SnapshotRange;
							// Each result is translated from its own snapshot to the current one
							// before any collapsed-region check or tag creation.
							TextSnapshotRange matchRange = snapshotRange.TranslateTo(view.CurrentSnapshot, TextRangeTrackingModes.Default);
							if (!matchRange.IsDeleted && view.CollapsedRegionManager != null) {
								// Get intersecting
								NormalizedTextSnapshotRangeCollection? collapsedRanges = view.CollapsedRegionManager.GetCollapsedRanges(matchRange);
								if (collapsedRanges != null) {
									foreach (var range in collapsedRanges) {
										// When a collapsed region fully contains the match, the
										// whole method returns inside the batch. This match and
										// any later results get no tag, and tags already added
										// stay.
										if (range.Contains(matchRange)) {
											return;
										}
									}
								}

								// Create a tag
								var versionRange = matchRange.ToVersionRange(TextRangeTrackingModes.ExpandFirstEdge | TextRangeTrackingModes.ExpandLastEdge);
								var tag = new DelimiterHighlightTag(result.MatchEdges);
								Add(new TagVersionRange<IDelimiterHighlightTag>(versionRange, tag));
							}
						}
					}
				}
				else {
					Clear();
				}
			}
			else {
				Clear();
			}
		}

		/// <summary>
        /// Releases the unmanaged resources used by the tagger and optionally releases the managed resources (can be overridden).
        /// </summary>
        protected override void OnClosed() {
			if (view is not null) {
				view.HasFocusChanged -= OnViewHasFocusChanged;
				view.SelectionChanged -= OnViewSelectionChanged;
				if (view.SyntaxEditor is not null) {
					view.SyntaxEditor.DocumentChanged -= OnSyntaxEditorDocumentChanged;
					view.SyntaxEditor.DocumentTextChanged -= OnSyntaxEditorDocumentTextChanged;
					// The tick handler is registered only while focused, so it is unregistered
					// here only when the view still has focus.
					if (view.HasFocus) {
						StopHighlightTimer();
						view.SyntaxEditor.UniversalTimer?.UnregisterHandler(5);
						universalTimerDescriptionTipHandler = null;
					}
				}

				// Clearing view makes every handler and any posted UpdateHighlights call return
				// early or clear.
				view = null;
			}

			base.OnClosed();
		}

		
		/// <summary>
		/// Represents a class that contains the parsed data.
		/// </summary>
		private class ParseData : IParseData {
			/// <summary>
			/// Gets or sets the result set.
			/// </summary>
			/// <value>The result set.</value>
			public IStructureMatchResultSet? ResultSet { get; set; }
		}
	}
}
