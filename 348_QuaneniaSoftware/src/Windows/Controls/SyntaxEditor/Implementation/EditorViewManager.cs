using QuaneniaSoftware.Compatibility;
using QuaneniaSoftware.Text;
using System.Collections.Generic;
using QuaneniaSoftware.Windows.Controls.SyntaxEditor.Primitives;
using System.Windows;
using System.Linq;

namespace QuaneniaSoftware.Windows.Controls.SyntaxEditor.Implementation {
	/// <summary>
	/// Manages syntax editor views.
	/// </summary>
	internal class EditorViewManager {

		/// <summary>
		/// Each placement has one field: Default is lower right, Upper is upper right, Left is
		/// lower left and UpperLeft is the corner pane. The split handlers create the corner pane
		/// only when the other split already exists, and remove it with either split.
		/// </summary>
		private EditorView	activeView;
		private EditorView	viewLowerLeft;
		private EditorView	viewLowerRight;
		private EditorView	viewUpperLeft;
		private EditorView	viewUpperRight;

		/// <summary>
		/// Gets or sets the active <see cref="EditorView"/> instance.
		/// </summary>
		internal EditorView ActiveView {
			// Falls back to the lower-right view and marks it active, so reading this property can
			// change state. It stays null when no views exist.
			get {
				if (activeView == null) {
					activeView = viewLowerRight;
					if (activeView != null) activeView.IsActive = true;
				}
				return activeView;
			}
			set {
				// Null and the current view are ignored, so this setter never clears the active
				// view.
				if ((value != null) && (activeView != value)) {
					EditorView saveViewActive = activeView;
					if (saveViewActive != null) saveViewActive.IsActive = false;
					activeView = value;
					activeView.IsActive = true;
					// Focus follows only if the old view held keyboard focus, so switching panes
					// from code does not take focus from other controls.
					if ((saveViewActive != null) && (saveViewActive.IsKeyboardFocusWithin)) activeView.Focus();
				}
			}
		}

		/// <summary>
		/// Creates a new <see cref="EditorView"/> instance with the specified placement.
		/// </summary>
		/// <param name="syntaxEditor">The <see cref="SyntaxEditor"/> instance that will own the new view.</param>
		/// <param name="viewPlacement">One of the <see cref="EditorViewPlacement"/> enumeration values.</param>
		private void CreateView(SyntaxEditor syntaxEditor, EditorViewPlacement viewPlacement) {
			// Creating a placement that already exists does nothing, so ViewOpened is never raised
			// twice for one pane.
			if (this.ViewExists(viewPlacement)) return;

			EditorView newView = new EditorView(syntaxEditor, viewPlacement);
			switch (viewPlacement) {
				case EditorViewPlacement.Default:
					viewLowerRight = newView;
					break;
				case EditorViewPlacement.Upper:
					viewUpperRight = newView;
					break;
				case EditorViewPlacement.Left:
					viewLowerLeft = newView;
					break;
				case EditorViewPlacement.UpperLeft:
					viewUpperLeft = newView;
					break;
			}
			// The new view is registered and the split flags updated before ViewOpened is raised,
			// so handlers see the final set of views.
			syntaxEditor.NotifyViewsChanged(newView, null);
			this.UpdateViewCanSplitProperties(syntaxEditor);
			syntaxEditor.RaiseEvent(new TextViewEventArgs(newView) { RoutedEvent = SyntaxEditor.ViewOpenedEvent, Source = syntaxEditor });
			syntaxEditor.InvalidateArrange();
		}

		/// <summary>
		/// Destroys an existing <see cref="EditorView"/> instance with the specified placement.
		/// </summary>
		/// <param name="syntaxEditor">The <see cref="SyntaxEditor"/> instance that owns the view.</param>
		/// <param name="viewPlacement">One of the <see cref="EditorViewPlacement"/> enumeration values.</param>
		private void DestroyView(SyntaxEditor syntaxEditor, EditorViewPlacement viewPlacement) {
			if (this.ViewExists(viewPlacement) == false) return;

			EditorView dyingView = GetView(viewPlacement);
			dyingView.IsActive = false;
			// Activation moves to the lower-right view before a split pane closes. When the
			// lower-right view itself goes, the field is cleared so the ActiveView getter picks a
			// view later.
			if (dyingView.Placement != EditorViewPlacement.Default) syntaxEditor.ActivateView(viewLowerRight);
			else activeView = null;

			dyingView.Close();

			switch (viewPlacement) {
				case EditorViewPlacement.Left:
					viewLowerLeft = null;
					break;
				case EditorViewPlacement.UpperLeft:
					viewUpperLeft = null;
					break;
				case EditorViewPlacement.Default:
					viewLowerRight = null;
					break;
				case EditorViewPlacement.Upper:
					viewUpperRight = null;
					break;
			}
			// Runs after the field is cleared, so the dying view is no longer in Views.
			syntaxEditor.NotifyViewsChanged(null, dyingView);
			this.UpdateViewCanSplitProperties(syntaxEditor);
			syntaxEditor.InvalidateArrange();
		}

		/// <summary>
		/// Gets the <see cref="EditorView"/> instance with the specified placement.
		/// </summary>
		/// <param name="viewPlacement">One of the <see cref="EditorViewPlacement"/> enumeration values.</param>
		/// <returns>An <see cref="EditorView"/> instance with the specified placement.</returns>
		internal EditorView GetView(EditorViewPlacement viewPlacement) {
			switch (viewPlacement) {
				case EditorViewPlacement.Default:
					return viewLowerRight;
				case EditorViewPlacement.Upper:
					return viewUpperRight;
				case EditorViewPlacement.Left:
					return viewLowerLeft;
				case EditorViewPlacement.UpperLeft:
					return viewUpperLeft;
				default:
					return null;
			}
		}

		/// <summary>
		/// Gets whether the editor is horizontally split.
		/// </summary>
		private bool HasHorizontalSplit {
			get { return ViewExists(EditorViewPlacement.Upper); }
		}

		/// <summary>
		/// Gets whether the editor is vertically split.
		/// </summary>
		private bool HasVerticalSplit {
			get { return ViewExists(EditorViewPlacement.Left); }
		}

		/// <summary>
		/// Gets whether any views exist.
		/// </summary>
		private bool HasViews {
			get { return (viewLowerRight != null) || (viewUpperRight != null) || (viewLowerLeft != null) || (viewUpperLeft != null); }
		}

		/// <summary>
		/// Initializes all views.
		/// </summary>
		/// <param name="syntaxEditor">The <see cref="SyntaxEditor"/> that owns views.</param>
		internal void InitializeViews(SyntaxEditor syntaxEditor) {
			this.ResetViews(syntaxEditor);
		}

		/// <summary>
		/// Invalidates the <see cref="TextLineNumberMarginBase"/> measurement for all <see cref="EditorView"/> instances.
		/// </summary>
		internal void InvalidateLineNumberMarginMeasure() {
			if (Views != null) {
				foreach (EditorView view in Views) {
					if (view != null) {
						TextLineNumberMarginBase textLineNumberMargin = view.Margins.OfType<TextLineNumberMarginBase>().FirstOrDefault();
						if (textLineNumberMargin != null) textLineNumberMargin.CheckForWidthChange();
					}
				}
			}
		}

		/// <summary>
		/// Invalidates the specified text range for the views.
		/// </summary>
		/// <param name="snapshotRange">The <see cref="TextSnapshotRange"/> to invalidate.</param>
		internal void InvalidateTextRange(TextSnapshotRange snapshotRange) {
			// Reading ActiveView may activate the lower-right view. With no views, nothing is
			// invalidated.
			IEditorView activeView = ActiveView;
			if ((activeView != null) && (activeView.SyntaxEditor != null)) {
				CompatibilityHelper.CheckAccessAndInvoke<object>(activeView.SyntaxEditor, (o) => {
					// A deleted range, as passed by InvalidateViews, redraws every pane. Otherwise
					// only panes whose current snapshot belongs to the range's document are
					// touched.
					if (snapshotRange.IsDeleted) {
						if (viewUpperLeft != null) viewUpperLeft.InvalidateAll();
						if (viewUpperRight != null) viewUpperRight.InvalidateAll();
						if (viewLowerLeft != null) viewLowerLeft.InvalidateAll();
						if (viewLowerRight != null) viewLowerRight.InvalidateAll();
					}
					else {
						if ((viewUpperLeft != null) && (snapshotRange.Snapshot.Document == viewUpperLeft.CurrentSnapshot.Document)) viewUpperLeft.InvalidateTextRange(snapshotRange);
						if ((viewUpperRight != null) && (snapshotRange.Snapshot.Document == viewUpperRight.CurrentSnapshot.Document)) viewUpperRight.InvalidateTextRange(snapshotRange);
						if ((viewLowerLeft != null) && (snapshotRange.Snapshot.Document == viewLowerLeft.CurrentSnapshot.Document)) viewLowerLeft.InvalidateTextRange(snapshotRange);
						if ((viewLowerRight != null) && (snapshotRange.Snapshot.Document == viewLowerRight.CurrentSnapshot.Document)) viewLowerRight.InvalidateTextRange(snapshotRange);
					}
				}, null);
			}
		}

		/// <summary>
		/// Invalidates all views.
		/// </summary>
		internal void InvalidateViews() {
			this.InvalidateTextRange(TextSnapshotRange.Deleted);
		}

		/// <summary>
		/// Notifies the views when the <see cref="TextDocument"/> text changes.
		/// </summary>
		/// <param name="e">A <see cref="TextSnapshotChangedEventArgs"/> instance.</param>
		internal void NotifyDocumentTextChanged(TextSnapshotChangedEventArgs e) {
			IEditorView activeView = ActiveView;
			if ((activeView != null) && (activeView.SyntaxEditor != null)) {
				CompatibilityHelper.CheckAccessAndInvoke<object>(activeView.SyntaxEditor, (o) => {
					// Every pane gets the new snapshot, with no document check, unlike
					// InvalidateTextRange.
					if (viewUpperLeft != null) viewUpperLeft.SetPendingSnapshot(e.NewSnapshot, e.TextChange);
					if (viewUpperRight != null) viewUpperRight.SetPendingSnapshot(e.NewSnapshot, e.TextChange);
					if (viewLowerLeft != null) viewLowerLeft.SetPendingSnapshot(e.NewSnapshot, e.TextChange);
					if (viewLowerRight != null) viewLowerRight.SetPendingSnapshot(e.NewSnapshot, e.TextChange);
				}, null);
			}
		}

		/// <summary>
		/// Processes changes to the <see cref="SyntaxEditor.HorizontalSplitPercentage"/> property.
		/// </summary>
		/// <param name="syntaxEditor">The <see cref="SyntaxEditor"/> that owns views.</param>
		internal void ProcessHorizontalSplitPercentageChange(SyntaxEditor syntaxEditor) {
			bool shouldRaiseSplitAddedEvent = false;
			bool shouldRaiseSplitMovedEvent = false;
			bool shouldRaiseSplitRemovedEvent = false;

			// With no views, no pane is created and no split event is raised.
			if (!HasViews) return;
			if (syntaxEditor.HorizontalSplitPercentage == 0) {
				// Destroy the view if the horizontal split percentage is zero
				shouldRaiseSplitRemovedEvent = true;
				if (HasVerticalSplit) {
					// The corner pane is removed first because it exists only alongside both
					// splits.
					DestroyView(syntaxEditor, EditorViewPlacement.UpperLeft);
					DestroyView(syntaxEditor, EditorViewPlacement.Upper);
				}
				else {
					DestroyView(syntaxEditor, EditorViewPlacement.Upper);
				}
			}
			else {
				if (!HasHorizontalSplit) {
					// Create the view if its placement has a split percentage that is greater than zero
					shouldRaiseSplitAddedEvent = true;
					if (HasVerticalSplit) {
						// Upper is created before UpperLeft, as Left is in the vertical handler,
						// so the corner pane is always the last created and the first removed.
						CreateView(syntaxEditor, EditorViewPlacement.Upper);
						CreateView(syntaxEditor, EditorViewPlacement.UpperLeft);
					}
					else {
						CreateView(syntaxEditor, EditorViewPlacement.Upper);
					}
				}
				else {
					shouldRaiseSplitMovedEvent = true;
				}
			}

			// New panes copy the scroll position of the pane beneath them, so the split opens on
			// the same text. Upper copies Default and UpperLeft copies Left. Each call raises only
			// one split event.
			if (shouldRaiseSplitAddedEvent) {
				if (HasVerticalSplit) {
					GetView(EditorViewPlacement.Upper).FirstVisiblePosition = GetView(EditorViewPlacement.Default).FirstVisiblePosition;
					GetView(EditorViewPlacement.UpperLeft).FirstVisiblePosition = GetView(EditorViewPlacement.Left).FirstVisiblePosition;
				}
				else {
					GetView(EditorViewPlacement.Upper).FirstVisiblePosition = GetView(EditorViewPlacement.Default).FirstVisiblePosition;
				}
				syntaxEditor.RaiseEvent(new RoutedEventArgs(SyntaxEditor.ViewSplitAddedEvent, syntaxEditor));
			}
			else if (shouldRaiseSplitMovedEvent) {
				syntaxEditor.RaiseEvent(new RoutedEventArgs(SyntaxEditor.ViewSplitMovedEvent, syntaxEditor));
			}
			else if (shouldRaiseSplitRemovedEvent) {
				syntaxEditor.RaiseEvent(new RoutedEventArgs(SyntaxEditor.ViewSplitRemovedEvent, syntaxEditor));
			}
		}

		/// <summary>
		/// Processes changes to the <see cref="SyntaxEditor.IsOverwriteModeActive"/> property.
		/// </summary>
		internal void ProcessIsOverwriteModeActiveChange() {
			// Every pane refreshes its caret for the new mode, not only the active one.
			foreach (EditorView view in this.Views) view.UpdateCaretPosition();
		}

		/// <summary>
		/// Processes changes to the scroll bar UI elements of all views.
		/// </summary>
		internal void ProcessScrollBarUIChange() {
			foreach (EditorView view in this.Views) view.NotifyScrollBarUIChanged();
		}

		/// <summary>
		/// Processes changes to the <see cref="SyntaxEditor.VerticalSplitPercentage"/> property.
		/// </summary>
		/// <param name="syntaxEditor">The <see cref="SyntaxEditor"/> that owns views.</param>
		internal void ProcessVerticalSplitPercentageChange(SyntaxEditor syntaxEditor) {
			bool shouldRaiseSplitAddedEvent = false;
			bool shouldRaiseSplitMovedEvent = false;
			bool shouldRaiseSplitRemovedEvent = false;

			if (!HasViews) return;
			if (syntaxEditor.VerticalSplitPercentage == 0) {
				// Destroy the view if the vertical split percentage is zero
				shouldRaiseSplitRemovedEvent = true;
				// Mirrors the horizontal handler: the corner pane is removed before the left pane.
				if (HasHorizontalSplit) {
					DestroyView(syntaxEditor, EditorViewPlacement.UpperLeft);
					DestroyView(syntaxEditor, EditorViewPlacement.Left);
				}
				else {
					DestroyView(syntaxEditor, EditorViewPlacement.Left);
				}
			}
			else {
				if (!HasVerticalSplit) {
					// Create the view if its placement has a split percentage that is greater than zero
					shouldRaiseSplitAddedEvent = true;
					if (HasHorizontalSplit) {
						CreateView(syntaxEditor, EditorViewPlacement.Left);
						CreateView(syntaxEditor, EditorViewPlacement.UpperLeft);
					}
					else {
						CreateView(syntaxEditor, EditorViewPlacement.Left);
					}
				}
				else {
					shouldRaiseSplitMovedEvent = true;
				}
			}

			// The left pane takes Default's position and the corner pane takes Upper's.
			if (shouldRaiseSplitAddedEvent) {
				if (HasHorizontalSplit) {
					GetView(EditorViewPlacement.Left).FirstVisiblePosition = GetView(EditorViewPlacement.Default).FirstVisiblePosition;
					GetView(EditorViewPlacement.UpperLeft).FirstVisiblePosition = GetView(EditorViewPlacement.Upper).FirstVisiblePosition;
				}
				else {
					GetView(EditorViewPlacement.Left).FirstVisiblePosition = GetView(EditorViewPlacement.Default).FirstVisiblePosition;
				}
				syntaxEditor.RaiseEvent(new RoutedEventArgs(SyntaxEditor.ViewSplitAddedEvent, syntaxEditor));
			}
			else if (shouldRaiseSplitMovedEvent) {
				syntaxEditor.RaiseEvent(new RoutedEventArgs(SyntaxEditor.ViewSplitMovedEvent, syntaxEditor));
			}
			else if (shouldRaiseSplitRemovedEvent) {
				syntaxEditor.RaiseEvent(new RoutedEventArgs(SyntaxEditor.ViewSplitRemovedEvent, syntaxEditor));
			}
		}

		/// <summary>
		/// Processes when view margins need to be recreated due to changes to the <see cref="SyntaxEditor.ViewMarginFactory"/> property.
		/// </summary>
		internal void ProcessViewMarginFactoryChange() {
			foreach (EditorView view in this.Views) view.InitializeMargins();
		}

		/// <summary>
		/// Processes changes to the <see cref="SyntaxEditor.WordWrapMode"/> property.
		/// </summary>
		internal void ProcessWordWrapModeChange() {
			foreach (EditorView view in this.Views) view.NotifyWordWrapModeChanged();
			// Views learn the new mode before the full redraw requested through InvalidateViews.
			this.InvalidateViews();
		}

		/// <summary>
		/// Destroys any split views, or creates the default view if no views exist.
		/// </summary>
		/// <param name="syntaxEditor">The <see cref="SyntaxEditor"/> instance that owns the views.</param>
		internal void ResetViews(SyntaxEditor syntaxEditor) {
			// The lower-right view is never destroyed here; only splits are removed, and no split
			// events are raised.
			if (HasViews) {
				if (this.ViewExists(EditorViewPlacement.Upper)) this.DestroyView(syntaxEditor, EditorViewPlacement.Upper);
				if (this.ViewExists(EditorViewPlacement.UpperLeft)) this.DestroyView(syntaxEditor, EditorViewPlacement.UpperLeft);
				if (this.ViewExists(EditorViewPlacement.Left)) this.DestroyView(syntaxEditor, EditorViewPlacement.Left);
			}
			else this.CreateView(syntaxEditor, EditorViewPlacement.Default);
		}

		/// <summary>
		/// Updates the scroll bar ranges of all views.
		/// </summary>
		/// <param name="updateHorizontal">Whether to update the horizontal scroll bar.</param>
		/// <param name="updateVertical">Whether to update the vertical scroll bar.</param>
		internal void UpdateScrollBarRanges(bool updateHorizontal, bool updateVertical) {
			foreach (EditorView view in this.Views) view.UpdateScrollBarRanges(updateHorizontal, updateVertical);
		}

		/// <summary>
		/// Updates the <see cref="EditorView.CanSplitHorizontally"/> and <see cref="EditorView.CanSplitVertically"/> properties.
		/// </summary>
		/// <param name="syntaxEditor">The <see cref="SyntaxEditor"/> instance that owns the views.</param>
		internal void UpdateViewCanSplitProperties(SyntaxEditor syntaxEditor) {
			EditorView view = viewLowerRight;
			if (view != null) {
				// Only the lower-right view gets these flags. It can offer a split in a direction
				// only when the editor allows it, that direction is not already split, and the
				// editor is multi-line.
				view.CanSplitHorizontally = (syntaxEditor.CanSplitHorizontally) && (syntaxEditor.HorizontalSplitPercentage == 0) && syntaxEditor.IsMultiLine;
				view.CanSplitVertically = (syntaxEditor.CanSplitVertically) && (syntaxEditor.VerticalSplitPercentage == 0) && syntaxEditor.IsMultiLine;
			}

			// Turning off a split capability while split sets the percentage to zero, so the
			// disallowed split does not stay.
			if (!syntaxEditor.CanSplitHorizontally && HasHorizontalSplit) syntaxEditor.HorizontalSplitPercentage = 0;
			if (!syntaxEditor.CanSplitVertically && HasVerticalSplit) syntaxEditor.VerticalSplitPercentage = 0;
		}

		/// <summary>
		/// Gets whether a <see cref="EditorView"/> instance with the specified placement exists.
		/// </summary>
		/// <param name="viewPlacement">One of the <see cref="EditorViewPlacement"/> enumeration values.</param>
		/// <returns><c>true</c> if a view with the specified placement exists; otherwise, <c>false</c>.</returns>
		private bool ViewExists(EditorViewPlacement viewPlacement) {
			return (this.GetView(viewPlacement) != null);
		}

		/// <summary>
		/// Builds a new list on each call in a fixed order: upper left, upper right, lower left,
		/// lower right. Callers can therefore loop over it while panes are created or destroyed. It
		/// is never null and holds no null entries.
		/// </summary>
		internal ICollection<EditorView> Views {
			get {
				List<EditorView> views = new List<EditorView>();
				if (viewUpperLeft != null) views.Add(viewUpperLeft);
				if (viewUpperRight != null) views.Add(viewUpperRight);
				if (viewLowerLeft != null) views.Add(viewLowerLeft);
				if (viewLowerRight != null) views.Add(viewLowerRight);
				return views;
			}
		}

	}
}
