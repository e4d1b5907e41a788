/*
 * Highlights search matches in a view whenever its HighlightedResultSearchOptions change. The
 * handler clones the options and skips a repeat for the same options and snapshot version.
 * Otherwise it runs FindAll on a background task, capped at MaximumHighlightCount results. It then
 * posts UpdateTags to the view's thread, which swaps in one FindMatchHighlight classification tag
 * per non-empty match. Text and document changes put the remembered options back on the view.
 * Incremental search drives the options through the ViewSearch and incremental-state events.
 */
using System;
using System.Linq;
using System.Threading.Tasks;
using QuaneniaSoftware.Compatibility;
using QuaneniaSoftware.Text.Searching;
using QuaneniaSoftware.Windows.Controls.SyntaxEditor;
using QuaneniaSoftware.Windows.Controls.SyntaxEditor.Primitives;

namespace QuaneniaSoftware.Text.Tagging.Implementation {

	/// <summary>
	/// Represents an <see cref="ITagger{T}"/> which provides <see cref="IClassificationTag"/> instances for the <see cref="DisplayItemClassificationTypes.FindMatchHighlight"/> classification type.
	/// </summary>
	public class SearchResultHighlightTagger : CollectionTagger<IClassificationTag> {
		
		// Define a maximum search highlight count
		private const int MaximumHighlightCount = 3000;

		
		/// <summary>
		/// Clone of the last options searched; equality with it is both the duplicate check and the
		/// staleness check for background results.
		/// </summary>
		private ISearchOptions? currentSearchOptions = null;
		/// <summary>
		/// Version number of the snapshot searched with currentSearchOptions; it is set to 0 on a
		/// document change and when the options are reset.
		/// </summary>
		private int currentSnapshotVersion = 0;
		private IEditorView? view = null;

		/// <summary>
		/// Initializes a new instance of the <see cref="SearchResultHighlightTagger"/> class.
		/// </summary>
		/// <param name="view">An <see cref="IEditorView"/> instance to operate on.</param>
		/// <exception cref="ArgumentNullException"><paramref name="view"/> is <see langword="null" />.</exception>
		public SearchResultHighlightTagger(IEditorView view)
			: base("FindMatchHighlight", new QuaneniaSoftware.Text.Utility.Ordering[] { new QuaneniaSoftware.Text.Utility.Ordering("Token", QuaneniaSoftware.Text.Utility.OrderPlacement.Before), new QuaneniaSoftware.Text.Utility.Ordering("BookmarkIndicator", QuaneniaSoftware.Text.Utility.OrderPlacement.Before) }, (view != null) ? view.SyntaxEditor.Document : null, false) {
			if (view == null) {
				throw new ArgumentNullException(nameof(view));
			}

			this.view = view;
			view.HighlightedResultSearchOptionsChanged += OnViewHighlightedResultSearchOptionsChanged;
			view.SyntaxEditor.DocumentChanged += OnSyntaxEditorDocumentChanged;
			view.SyntaxEditor.DocumentTextChanged += OnSyntaxEditorDocumentTextChanged;
			view.SyntaxEditor.ViewIsIncrementalSearchActiveChanged += OnSyntaxEditorViewIsIncrementalSearchActiveChanged;
			view.SyntaxEditor.ViewSearch += OnSyntaxEditorViewSearch;
		}

		/// <summary>
		/// Only an EditorView with IEditorSearchOptions narrows the range to the option's scope;
		/// any other pairing searches the whole current snapshot.
		/// </summary>
		private static TextSnapshotRange GetSearchScopeTextRange(IEditorView view, ISearchOptions? options) {
			if (view is EditorView internalview && options is IEditorSearchOptions editorSearchOptions) {
				return internalview.GetSearchScopeTextRange(editorSearchOptions.Scope);
			}

			return view.CurrentSnapshot.SnapshotRange;
		}

		private void OnSyntaxEditorDocumentChanged(object? sender, EditorDocumentChangedEventArgs e) {
			ChangeDocument(e.NewValue);
			currentSnapshotVersion = 0;
			// Reassigning the remembered options re-runs the search path; in the options handler
			// only the snapshot version can differ from the last search.
			RefreshHighlightedResultSearchOptions();
		}

		private void OnSyntaxEditorDocumentTextChanged(object? sender, EditorSnapshotChangedEventArgs e) {
			RefreshHighlightedResultSearchOptions();
		}

		private void OnSyntaxEditorViewIsIncrementalSearchActiveChanged(object? sender, TextViewEventArgs e) {
			if (view is not null && e.View == view) {
				// Highlights are dropped only when incremental search ends and incremental
				// highlighting is enabled; clearing the view's options leads to the reset path
				// below.
				if (!view.IsIncrementalSearchActive && view.SyntaxEditor.IsIncrementalSearchResultHighlightingEnabled) {
					ResetHighlights();
				}
			}
		}

		private void OnSyntaxEditorViewSearch(object? sender, EditorViewSearchEventArgs e) {
			if (view is not null && e.View == view) {
				if (e.ResultSet is not null && e.ResultSet.OperationType == Searching.SearchOperationType.Incremental) {
					if (view.SyntaxEditor.IsIncrementalSearchResultHighlightingEnabled) {
						UpdateHighlightsForIncrementalSearch(e.ResultSet);
					}
				}
			}
		}

		private void OnViewHighlightedResultSearchOptionsChanged(object? sender, EventArgs e) {
			var currentView = view;
			if (currentView is not null && currentView.HighlightedResultSearchOptions is not null) {
				// Cloning makes later edits to the view's options unable to alter the stored copy,
				// and lets MaximumResultCount be set without touching the view's object. Empty
				// find text falls through to the reset.
				if (((ICloneable)currentView.HighlightedResultSearchOptions).Clone() is ISearchOptions options && !string.IsNullOrEmpty(options.FindText)) {
					// Check if the same options have already been used and the snapshot hasn't changed
					if (currentSearchOptions is not null && options.Equals(currentSearchOptions) && currentView.CurrentSnapshot.Version.Number == currentSnapshotVersion) {
						return;
					}

					// Keep a record
					currentSearchOptions = options;
					currentSnapshotVersion = currentView.CurrentSnapshot.Version.Number;

					Task.Factory.StartNew(() => {
						// Caps the search at 3000 results, so very common find text highlights at
						// most that many matches.
						options.MaximumResultCount = MaximumHighlightCount;
						Searching.ISearchResultSet? resultSet = null;
						try {
							TextSnapshotRange scopeRange = GetSearchScopeTextRange(currentView, options);
							// An invalid regular expression leaves resultSet null, and the posted
							// callback then clears every highlight.
							resultSet = currentView.CurrentSnapshot.FindAll(options, scopeRange);
						}
						catch (RegularExpressions.InvalidRegexPatternException) {
							// Leave the result as null to reset highlights
						}
						CompatibilityHelper.CheckAccessAndBeginInvoke<object>(currentView.VisualElement, (o) => {
							// A newer search replaces currentSearchOptions, so a slower older
							// task's results fail this equality and are dropped.
							if (view is not null && currentSearchOptions is not null && options.Equals(currentSearchOptions)) {
								if (resultSet is not null && resultSet.Results is not null) {
									UpdateTags(resultSet.Results.ToArray());
								}
								else {
									UpdateTags(null);
								}
							}
						}, null);
					});
					return;
				}
			}

			// Reset highlights since options aren't valid
			currentSearchOptions = null;
			currentSnapshotVersion = 0;
			// Clearing the stored options means the next valid options always start a new search.
			UpdateTags(null);
		}

		private void RefreshHighlightedResultSearchOptions() {
			// Only non-empty remembered find text is reassigned; with nothing remembered, text
			// changes leave the highlights as they are.
			if (view is not null && currentSearchOptions is not null && !string.IsNullOrEmpty(currentSearchOptions.FindText)) {
				view.HighlightedResultSearchOptions = currentSearchOptions;
			}
		}

		private void ResetHighlights() {
			if (view is not null) {
				view.HighlightedResultSearchOptions = null;
			}
		}

		private void UpdateHighlightsForIncrementalSearch(Searching.ISearchResultSet resultSet) {
			if (view is not null) {
				// Incremental results set the view's options only while incremental search is
				// still active; otherwise the options are cleared.
				if (resultSet is not null && resultSet.Options is not null && view.IsIncrementalSearchActive) {
					view.HighlightedResultSearchOptions = resultSet.Options;
				}
				else {
					view.HighlightedResultSearchOptions = null;
				}
			}
		}

		/// <summary>
		/// Runs in one batch: all tags are cleared first, so passing null simply removes every
		/// highlight.
		/// </summary>
		private void UpdateTags(System.Collections.Generic.IEnumerable<ISearchResult>? results) {
			// Batch updates
			using var _ = CreateBatch();

			// Clear current tags
			Clear();

			// Add match tags
			if (results is not null) {
				foreach (var result in results) {
					if (result is not null) {
						// Check for a deleted range
						if (result.FindSnapshotRange.IsDeleted == false) {
							// Check for a match in this editor's document
							if (result.FindSnapshotRange.Snapshot.Document == view!.CurrentSnapshot.Document) {
								// Translate to the current snapshot
								TextSnapshotRange matchRange = result.FindSnapshotRange.TranslateTo(view.CurrentSnapshot, TextRangeTrackingModes.ExpandFirstEdge | TextRangeTrackingModes.ExpandLastEdge);
								// Matches whose text was deleted down to zero length after
								// translation get no tag.
								if (matchRange.IsZeroLength == false) {
									// Create a matching tag
									Add(matchRange, new ClassificationTag(DisplayItemClassificationTypes.FindMatchHighlight));
								}
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// Releases the unmanaged resources used by the tagger and optionally releases the managed resources (can be overridden).
		/// </summary>
		protected override void OnClosed() {
			// Detaches all five event handlers, then clears view so the null checks in later
			// handlers and in the posted callback skip their work.
			if (view is not null) {
				view.HighlightedResultSearchOptionsChanged -= OnViewHighlightedResultSearchOptionsChanged;
				if (view.SyntaxEditor is not null) {
					view.SyntaxEditor.DocumentChanged -= OnSyntaxEditorDocumentChanged;
					view.SyntaxEditor.DocumentTextChanged -= OnSyntaxEditorDocumentTextChanged;
					view.SyntaxEditor.ViewIsIncrementalSearchActiveChanged -= OnSyntaxEditorViewIsIncrementalSearchActiveChanged;
					view.SyntaxEditor.ViewSearch -= OnSyntaxEditorViewSearch;
				}
				view = null;
			}

			base.OnClosed();
		}
	}
}
