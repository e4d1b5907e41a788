using System;
using System.ComponentModel;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Input;
using System.Windows.Controls;
using System.Windows.Data;
using QuaneniaSoftware.Compatibility;
using QuaneniaSoftware.Windows.Controls.SyntaxEditor.Margins;
using QuaneniaSoftware.Text.Utility;

namespace QuaneniaSoftware.Windows.Controls.SyntaxEditor.Primitives {
	// Represents an editor view margin that displays a glyph for word-wrap information.
	[DesignTimeVisible(false),]
	public class EditorWordWrapGlyphMargin : TextWordWrapGlyphMarginBase, IEditorViewMargin {

		#region Static Members

		// Initializes the type.
		/// <summary>
		/// Called before the first instance of this type is constructed.
		/// </summary>
		static EditorWordWrapGlyphMargin() {
			// Not a tab stop and not focusable, so tabbing and clicks don't take keyboard focus
			// off the text area.
			Control.IsTabStopProperty.OverrideMetadata(typeof(EditorWordWrapGlyphMargin), new FrameworkPropertyMetadata(false));
			// Points the default style key at this type, so the theme style for this class
			// supplies its template.
			DefaultStyleKeyProperty.OverrideMetadata(typeof(EditorWordWrapGlyphMargin), new FrameworkPropertyMetadata(typeof(EditorWordWrapGlyphMargin)));
			UIElement.FocusableProperty.OverrideMetadata(typeof(EditorWordWrapGlyphMargin), new FrameworkPropertyMetadata(false));
		}

		#endregion

		#region Constructors

		/// <summary>
		/// Initializes a new instance of the <see cref="T:QuaneniaSoftware.Windows.Controls.SyntaxEditor.Primitives.EditorWordWrapGlyphMargin" /> class.
		/// </summary>
		/// <param name="view">The view content.
		/// </param>
		public EditorWordWrapGlyphMargin(IEditorView view) : base(view) {
			// This check runs after base(view) has already received the value.
			if (view == null)
				throw new ArgumentNullException("view");

			// Visibility follows the editor's IsWordWrapGlyphMarginVisible one way; false maps to
			// Collapsed. Setting Visibility locally later replaces this binding.
			BindingOperations.SetBinding(this, UIElement.VisibilityProperty, CompatibilityHelper.CreateBinding(view.SyntaxEditor, "IsWordWrapGlyphMarginVisible", BindingMode.OneWay, new BooleanToVisibilityConverter()));
		}

		#endregion

		#region IKeyedObject Members

		/// <summary>
		/// Gets the key for the object.
		/// </summary>
		string IKeyedObject.Key {
			get {
				// A fixed key for this margin.
				return "Word-Wrap Glyph";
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
				// Null means this margin has no ordering rules relative to other margins.
				return null;
			}
		}

		#endregion

		#region IEditorViewMargin Members

		/// <summary>
		/// Gets the placement of the margin.
		/// </summary>
		/// <value>The placement of the margin.
		/// The default value is <c>ScrollableRight</c>.
		/// </value>
		public virtual EditorViewMarginPlacement Placement {
			get {
				// Placed on the right, scrolling with the text area.
				return EditorViewMarginPlacement.ScrollableRight;
			}
		}

		#endregion
	}
}
