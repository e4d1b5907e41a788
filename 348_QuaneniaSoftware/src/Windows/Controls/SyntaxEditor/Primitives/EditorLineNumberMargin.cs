using System;
using System.ComponentModel;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Input;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Shapes;
using QuaneniaSoftware.Compatibility;
using QuaneniaSoftware.Products.SyntaxEditor;
using QuaneniaSoftware.Text.Utility;
using QuaneniaSoftware.Windows.Controls.SyntaxEditor.Margins;

namespace QuaneniaSoftware.Windows.Controls.SyntaxEditor.Primitives {
	// Represents a margin that displays line numbers.
	[DesignTimeVisible(false),]
	public class EditorLineNumberMargin : TextLineNumberMarginBase, IEditorViewMargin {

		#region Static Members

		// Initializes the type.
		/// <summary>
		/// Called before the first instance of this type is constructed.
		/// </summary>
		static EditorLineNumberMargin() {
			// Not a tab stop and not focusable, so clicks for line selection don't take keyboard
			// focus off the text area.
			Control.IsTabStopProperty.OverrideMetadata(typeof(EditorLineNumberMargin), new FrameworkPropertyMetadata(false));
			// Points the default style key at this type, so the theme style for this class
			// supplies its template.
			DefaultStyleKeyProperty.OverrideMetadata(typeof(EditorLineNumberMargin), new FrameworkPropertyMetadata(typeof(EditorLineNumberMargin)));
			UIElement.FocusableProperty.OverrideMetadata(typeof(EditorLineNumberMargin), new FrameworkPropertyMetadata(false));
		}

		#endregion

		#region Constructors

		/// <summary>
		/// Initializes a new instance of the <see cref="T:QuaneniaSoftware.Windows.Controls.SyntaxEditor.Primitives.EditorLineNumberMargin" /> class.
		/// </summary>
		/// <param name="view">The view content.
		/// </param>
		public EditorLineNumberMargin(IEditorView view) : base(view) {
			// This check runs after base(view), which has already thrown on null.
			if (view == null)
				throw new ArgumentNullException("view");

			// Show the reverse arrow cursor over the margin
			CompatibilityHelper.SetCursor(this, CustomCursors.ReverseArrow);

			// Visibility follows the editor's IsLineNumberMarginVisible one way; false maps to
			// Collapsed.
			BindingOperations.SetBinding(this, UIElement.VisibilityProperty, CompatibilityHelper.CreateBinding(view.SyntaxEditor, "IsLineNumberMarginVisible", BindingMode.OneWay, new BooleanToVisibilityConverter()));
		}

		#endregion

		#region IKeyedObject Members

		/// <summary>
		/// Gets the key for the object.
		/// </summary>
		string IKeyedObject.Key {
			get {
				// The same key string as PrinterLineNumberMargin uses.
				return "Line Number";
			}
		}

		#endregion

		#region IOrderable Members

		/// <summary>
		/// Gets an enumeration of <see cref="T:QuaneniaSoftware.Text.Utility.Ordering" /> objects that indicate the ordering rules relative
		/// to other <see cref="T:QuaneniaSoftware.Text.Utility.IOrderable" /> items in the same order grouping.
		/// </summary>
		/// <value>
		/// An enumeration of <see cref="T:QuaneniaSoftware.Text.Utility.Ordering" /> objects that indicate the ordering rules
		/// relative to other <see cref="T:QuaneniaSoftware.Text.Utility.IOrderable" /> items in the same order grouping.
		/// </value>
		/// <remarks>
		/// <p>This member overrides
		/// <see cref="P:QuaneniaSoftware.Text.Utility.IOrderable.Orderings">IOrderable.Orderings</see>.
		/// </p>
		/// </remarks>
		public virtual IEnumerable<Ordering> Orderings {
			get {
				// Asks to be placed before the "Selection" and "Outlining" margins. A new array is
				// built on each read.
				Ordering[] result = new Ordering[2] { new Ordering("Selection", OrderPlacement.Before), new Ordering("Outlining", OrderPlacement.Before) };
				return result;
			}
		}

		#endregion

		#region IEditorViewMargin Members

		/// <summary>
		/// Gets the placement of the margin.
		/// </summary>
		/// <value>The placement of the margin.
		/// The default value is <c>ScrollableLeft</c>.
		/// </value>
		public virtual EditorViewMarginPlacement Placement {
			get {
				// Placed left of the text, scrolling with the text area.
				return EditorViewMarginPlacement.ScrollableLeft;
			}
		}

		#endregion

		#region Methods

		/// <summary>
		/// Invoked when an unhandled <see cref="E:System.Windows.UIElement.MouseLeftButtonDown" /> routed event reaches an element in its route that is
		/// derived from this class. Implement this method to add class handling for this event. This member overrides
		/// <see cref="M:System.Windows.UIElement.OnMouseLeftButtonDown(System.Windows.Input.MouseButtonEventArgs)" />.
		/// </summary>
		/// <param name="e">The <see cref="T:System.Windows.Input.MouseButtonEventArgs" /> that contains the event data.
		/// </param>
		/// <exception cref="T:System.ArgumentNullException">Thrown when one of the arguments is <see langword="null" />.</exception>
		protected override void OnMouseLeftButtonDown(MouseButtonEventArgs e) {
			// Checked before calling the base, so the base never receives null.
			if (e == null)
				throw new ArgumentNullException("e");

			// The base runs first. If it or a handler marks the event handled, no selection
			// starts.
			base.OnMouseLeftButtonDown(e);

			if (!e.Handled) {
				// View holds the IEditorView passed to the constructor; the cast recovers that
				// type so StartMouseSelection can be called.
				IEditorView view = base.View as IEditorView;
				if (view != null)
					view.StartMouseSelection(e);
			}
		}

		#endregion
	}
}
