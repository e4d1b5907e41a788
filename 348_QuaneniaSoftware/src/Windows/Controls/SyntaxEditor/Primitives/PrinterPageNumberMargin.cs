using System;
using System.ComponentModel;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using QuaneniaSoftware.Windows.Controls.SyntaxEditor.Margins;
using QuaneniaSoftware.Text.Utility;

namespace QuaneniaSoftware.Windows.Controls.SyntaxEditor.Primitives {
	// Represents a margin used to contain the page number in a printer view.
	[DesignTimeVisible(false)]
	public class PrinterPageNumberMargin : Control, IPrinterViewMargin {

		#region Static Members

		// Initializes the type.
		/// <summary>
		/// Called before the first instance of this type is constructed.
		/// </summary>
		static PrinterPageNumberMargin() {
			// Points the default style key at this type, so the theme style for this class
			// supplies its template.
			DefaultStyleKeyProperty.OverrideMetadata(typeof(PrinterPageNumberMargin), new FrameworkPropertyMetadata(typeof(PrinterPageNumberMargin)));
		}

		#endregion

		#region Constructors

		/// <summary>
		/// Initializes a new instance of the <see cref="T:QuaneniaSoftware.Windows.Controls.SyntaxEditor.Primitives.PrinterPageNumberMargin" /> class.
		/// </summary>
		/// <param name="view">The <see cref="T:QuaneniaSoftware.Windows.Controls.SyntaxEditor.Printing.SyntaxDocumentPrintView" /> that owns this instance.
		/// </param>
		public PrinterPageNumberMargin(IPrinterView view) {
			// A null view throws. A view without an editor or print settings leaves the margin
			// visible.
			if (view == null)
				throw new ArgumentNullException("view");

			// Visibility is decided once here. Later changes to the print settings don't affect a
			// margin that already exists.
			if ((view.SyntaxEditor != null) && (view.SyntaxEditor.PrintSettings != null)) {
				// Collapse the margin when page numbers are not shown
				if (!view.SyntaxEditor.PrintSettings.IsPageNumberMarginVisible)
					Visibility = Visibility.Collapsed;
			}
		}

		#endregion

		#region IKeyedObject Members

		/// <summary>
		/// Gets the key for the object.
		/// </summary>
		string IKeyedObject.Key {
			get {
				// A fixed key for this margin.
				return "Page Number";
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

		#region IPrinterViewMargin Members

		/// <summary>
		/// Gets the placement of the margin.
		/// </summary>
		/// <value>The placement of the margin.
		/// The default value is <see cref="F:QuaneniaSoftware.Windows.Controls.SyntaxEditor.Margins.PrinterViewMarginPlacement.Bottom" />.
		/// </value>
		public virtual PrinterViewMarginPlacement Placement {
			get {
				// Placed below the page content, opposite the title margin at the top.
				return PrinterViewMarginPlacement.Bottom;
			}
		}

		/// <summary>
		/// Gets the <see cref="T:System.Windows.FrameworkElement" /> that represents the visual element that displays the
		/// <see cref="T:QuaneniaSoftware.Windows.Controls.SyntaxEditor.Margins.ITextViewMargin" />.
		/// </summary>
		/// <returns>
		/// A <see cref="T:System.Windows.FrameworkElement" /> that represents the visual element that displays the
		/// <see cref="T:QuaneniaSoftware.Windows.Controls.SyntaxEditor.Margins.ITextViewMargin" />.
		/// </returns>
		public FrameworkElement VisualElement {
			get {
				// The control itself is the visual, with no separate presenter.
				return this;
			}
		}

		#endregion
	}
}
