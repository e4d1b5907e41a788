/*
 * Exposes the editor to UI Automation through the Value, MultipleView and Text patterns, and the
 * peer itself serves as the provider for all three. View ids are the integer values of
 * EditorViewPlacement, and the set of supported ids is built from the owner's horizontal and
 * vertical split flags. The owner calls the internal Raise methods when a property changes, and
 * each one raises an automation event only when the old and new values differ. Text ranges are
 * handed out as TextRangeProvider wrappers around ranges of the current snapshot, the selection or
 * the visible lines.
 */
using QuaneniaSoftware.Windows.Media;
using QuaneniaSoftware.Text;
using System;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Automation.Peers;
using System.Windows.Automation.Provider;
using System.Windows.Controls;
using System.Windows.Threading;
using System.Windows.Automation;
using ITextRangeProvider = System.Windows.Automation.Provider.ITextRangeProvider;

namespace QuaneniaSoftware.Windows.Controls.SyntaxEditor.Automation.Peers {
	/// <summary>
	/// Exposes <see cref="SyntaxEditor"/> types to Microsoft UI Automation.
	/// </summary>
	public class SyntaxEditorAutomationPeer : FrameworkElementAutomationPeer, IValueProvider, IMultipleViewProvider, ITextProvider {

		/// <summary>
		/// Initializes a new instance of the <see cref="SyntaxEditorAutomationPeer"/> type.
		/// </summary>
		/// <param name="owner">A <see cref="SyntaxEditor"/> instance.</param>
		public SyntaxEditorAutomationPeer(SyntaxEditor owner) : base(owner) {}
		
		/// <summary>
		/// Returns the control type for the <see cref="SyntaxEditor"/> instance.
		/// </summary>
		/// <returns>The <see cref="AutomationControlType.Text"/> type.</returns>
		protected override AutomationControlType GetAutomationControlTypeCore() {
			return AutomationControlType.Text;
		}
		
		/// <summary>
		/// Gets the name of the class for the <see cref="SyntaxEditor"/> instance.
		/// </summary>
		/// <returns>A string that contains the English version of the owner's class name (such as "button").</returns>
		protected override string GetClassNameCore() {
			return this.Owner.GetType().Name;
		}

		/// <summary>
		/// Returns the object that supports the specified control pattern of the element that is associated with this instance of <see cref="SyntaxEditorAutomationPeer"/> type.
		/// </summary>
		/// <param name="patternInterface">An enumeration value.</param>
		/// <returns>This instance when <paramref name="patternInterface"/> is <see cref="System.Windows.Automation.Peers.PatternInterface.MultipleView"/>, <see cref="System.Windows.Automation.Peers.PatternInterface.Text"/> or <see cref="System.Windows.Automation.Peers.PatternInterface.Value"/>; otherwise, null.</returns>
		public override object GetPattern(PatternInterface patternInterface) {
			// Scroll is not among the patterns returned here, so scroll requests get null from
			// this peer.
			if (
				(PatternInterface.MultipleView == patternInterface) ||
				(PatternInterface.Text == patternInterface) ||
				(PatternInterface.Value == patternInterface)
			)
				return this;
			return null;
		}
	
		/// <summary>
		/// Sets input focus on the control.
		/// </summary>
		protected override void SetFocusCore() {
			// Focus goes first to the editor itself, then to its first focusable descendant, and
			// the base behavior runs only when the owner is null or neither Focus call succeeds.
			UIElement owner = this.Owner;
			if (owner != null) {
				if (owner.Focus()) 
					return;

				UIElement child = VisualTreeHelperExtended.GetFirstFocusableDescendant(owner);
				if ((child != null) && child.Focus())
					return;
			}
			base.SetFocusCore();
		}

		/// <summary>
		/// These arrays hold view ids, and the same instances are returned on every call, so any
		/// change a caller makes to one would show up in later results.
		/// </summary>
		private static readonly int[] fourWaySplitViews = new int[] { 1, 2, 3, 4 };
		private static readonly int[] horizontalSplitViews = new int[] { 1, 2 };
		private static readonly int[] noSplitViews = new int[] { 1 };
		private static readonly int[] verticalSplitViews = new int[] { 1, 3 };

		/// <summary>
		/// A horizontal split adds id 2 and a vertical split adds id 3, and both together give all
		/// four ids; for example, a horizontal split alone yields { 1, 2 }.
		/// </summary>
		private static int[] GetSupportedViews(bool hasHorizontalSplit, bool hasVerticalSplit) {
			if (hasHorizontalSplit) {
				if (hasVerticalSplit)
					return fourWaySplitViews;
				return horizontalSplitViews;
			}
			
			if (hasVerticalSplit)
				return verticalSplitViews;
			return noSplitViews;
		}
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal void RaiseCurrentViewPropertyChangedEvent(IEditorView oldValue, IEditorView newValue) {
			// A null view is reported as id 0 on either side of the change.
			if (oldValue != newValue) {
				RaisePropertyChangedEvent(
					MultipleViewPatternIdentifiers.CurrentViewProperty,
					(oldValue != null ? (int) oldValue.Placement : 0),
					(newValue != null ? (int) newValue.Placement : 0)
				);
			}
		}
		
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal void RaiseHorizontalSupportedViewsPropertyChangedEvent(bool oldValue, bool newValue) {
			if (oldValue != newValue) {
				SyntaxEditor owner = (SyntaxEditor) this.Owner;
				RaisePropertyChangedEvent(
					MultipleViewPatternIdentifiers.SupportedViewsProperty,
					GetSupportedViews(oldValue, owner.HasVerticalSplit),
					GetSupportedViews(newValue, owner.HasVerticalSplit)
				);
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal void RaiseIsReadOnlyPropertyChangedEvent(bool oldValue, bool newValue) {
			if (oldValue != newValue) {
				RaisePropertyChangedEvent(
					ValuePatternIdentifiers.IsReadOnlyProperty,
					oldValue,
					newValue
				);
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal void RaiseVerticalSupportedViewsPropertyChangedEvent(bool oldValue, bool newValue) {
			// This mirrors the horizontal case and uses the owner's current horizontal split for
			// both the old and new arrays.
			if (oldValue != newValue) {
				SyntaxEditor owner = (SyntaxEditor) this.Owner;
				RaisePropertyChangedEvent(
					MultipleViewPatternIdentifiers.SupportedViewsProperty,
					GetSupportedViews(owner.HasHorizontalSplit, oldValue),
					GetSupportedViews(owner.HasHorizontalSplit, newValue)
				);
			}
		}

		int IMultipleViewProvider.CurrentView {
			get {
				// Without an active view the current view is reported as 0, which is not among the
				// supported ids.
				IEditorView view = ((SyntaxEditor) this.Owner).ActiveView;
				if (view != null)
					return (int) view.Placement;
				return 0;
			}
		}
		
		int[] IMultipleViewProvider.GetSupportedViews() {
			SyntaxEditor syntaxEditor = (SyntaxEditor) this.Owner;
			return GetSupportedViews(syntaxEditor.HasHorizontalSplit, syntaxEditor.HasVerticalSplit);
		}
		
		/// <summary>
		/// The id is not checked against the supported views, so any id outside the named cases
		/// falls through to the last name of its branch; in a four-way split, for example, both 1
		/// and 99 return "LowerRight".
		/// </summary>
		string IMultipleViewProvider.GetViewName(int viewId) {
			SyntaxEditor syntaxEditor = (SyntaxEditor) this.Owner;
			
			if (syntaxEditor.HasHorizontalSplit && syntaxEditor.HasVerticalSplit) {
				switch (viewId) {
					case 2:
						return "UpperRight";
					case 3:
						return "LowerLeft";
					case 4:
						return "UpperLeft";
					default:
						return "LowerRight";
				}
			}
			
			if (syntaxEditor.HasHorizontalSplit) {
				if (viewId == 2)
					return "Upper";
				return "Lower";
			}

			if (syntaxEditor.HasVerticalSplit) {
				if (viewId == 3)
					return "Left";
				return "Right";
			}
			
			return "Default";
		}
		
		void IMultipleViewProvider.SetCurrentView(int viewId) {
			// The check is made against the enum's defined values and not the current split state,
			// so a defined id whose view GetView does not return passes the check and then does
			// nothing.
			if (!Enum.IsDefined(typeof(EditorViewPlacement), viewId))
				throw new System.ArgumentException("ViewId is not a member of the supported views collection");
			IEditorView view = ((SyntaxEditor) this.Owner).GetView((EditorViewPlacement) viewId);
			if (view != null)
				view.Activate();
		}
		
		ITextRangeProvider ITextProvider.DocumentRange {
			get {
				SyntaxEditor syntaxEditor = (SyntaxEditor) this.Owner;
				// With no document attached, the document range is null instead of an empty range.
				if (syntaxEditor.Document != null)
					return new TextRangeProvider(syntaxEditor, syntaxEditor.Document.CurrentSnapshot.TextRange);
				return null;
			}
		}

		ITextRangeProvider[] ITextProvider.GetSelection() {
			SyntaxEditor syntaxEditor = (SyntaxEditor) this.Owner;
			if (syntaxEditor.ActiveView != null) {
				// Each selected range becomes its own provider, and with no active view or an
				// empty selection an empty array is returned instead of null.
				TextRange[] textRanges = syntaxEditor.ActiveView.Selection.GetTextRanges();
				if (textRanges.Length > 0) {
					ITextRangeProvider[] providers = new ITextRangeProvider[textRanges.Length];
					for (int index = 0; index < textRanges.Length; index++)
						providers[index] = new TextRangeProvider(syntaxEditor, textRanges[index]);
					return providers;
				}
			}
			return new ITextRangeProvider[] {};
		}

		ITextRangeProvider[] ITextProvider.GetVisibleRanges() {
			SyntaxEditor syntaxEditor = (SyntaxEditor) this.Owner;
			if (syntaxEditor.ActiveView != null) {
				// Each visible view line becomes one provider covering that line's text range, in
				// the order of VisibleViewLines.
				int visibleCount = syntaxEditor.ActiveView.VisibleViewLines.Count;
				if (visibleCount > 0) {
					ITextRangeProvider[] providers = new ITextRangeProvider[visibleCount];
					for (int index = 0; index < visibleCount; index++) {
						IEditorViewLine viewLine = syntaxEditor.ActiveView.VisibleViewLines[index];
						providers[index] = new TextRangeProvider(syntaxEditor, viewLine.TextRange);
					}
					return providers;
				}
			}
			return new ITextRangeProvider[] { };
		}

		ITextRangeProvider ITextProvider.RangeFromChild(IRawElementProviderSimple childElement) {
			// Child elements are never mapped to text, so this always returns null.
			return null;
		}

		ITextRangeProvider ITextProvider.RangeFromPoint(Point screenLocation) {
			SyntaxEditor syntaxEditor = (SyntaxEditor) this.Owner;
			if (syntaxEditor.ActiveView != null) {
				// The screen point is converted into the view element's coordinates and then into
				// text-area coordinates before being resolved with the BestFit algorithm.
				Point location = syntaxEditor.ActiveView.TransformToTextArea(syntaxEditor.ActiveView.VisualElement.PointFromScreen(screenLocation));
				TextPosition position = syntaxEditor.ActiveView.LocationToPosition(location, LocationToPositionAlgorithm.BestFit);
				int offset = syntaxEditor.ActiveView.PositionToOffset(position);
				// The result is a zero-length range at the resolved offset, so a point resolving
				// to offset 42 gives a range starting and ending at 42.
				return new TextRangeProvider(syntaxEditor, TextRange.FromSpan(offset, 0));
			}
			return null;
		}

		SupportedTextSelection ITextProvider.SupportedTextSelection {
			get {
				// This is reported as single regardless of how many ranges GetSelection returns.
				return SupportedTextSelection.Single;
			}
		}

		bool IValueProvider.IsReadOnly {
			get {
				return ((SyntaxEditor) this.Owner).IsDocumentReadOnly;
			}
		}

		void IValueProvider.SetValue(string value) {
			// The enabled check comes before the null check, so a disabled editor throws
			// ElementNotEnabledException even when value is null.
			if (!this.IsEnabled()) {
				throw new ElementNotEnabledException();
			}

			if (value == null)
				throw new ArgumentNullException("value");

			SyntaxEditor syntaxEditor = (SyntaxEditor) this.Owner;
			// When a document exists, the text is replaced through the document with the Typing
			// change type; otherwise it is assigned to the editor's Text property.
			if (syntaxEditor.Document != null)
				syntaxEditor.Document.SetText(TextChangeTypes.Typing, value);
			else
				syntaxEditor.Text = value;
		}

		string IValueProvider.Value {
			// The value is read straight from the editor's Text property.
			get { return ((SyntaxEditor) this.Owner).Text; }
		}
	}
}
