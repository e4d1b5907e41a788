using System.ComponentModel;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Input;
using System.Windows.Markup;
using System.Windows.Shapes;
using QuaneniaSoftware.Windows.Controls.SyntaxEditor.Margins;
using QuaneniaSoftware.Text.Utility;

namespace QuaneniaSoftware.Windows.Controls.SyntaxEditor.Primitives {
	// Represents a margin used to contain line numbers in a printer view.
	[DesignTimeVisible(false)]
	public class PrinterLineNumberMargin : TextLineNumberMarginBase, IPrinterViewMargin {

		#region Static Members

		// Initializes the type.
		/// <summary>
		/// Called before the first instance of this type is constructed.
		/// </summary>
		static PrinterLineNumberMargin() {
			// Gives this type its own theme style, which must supply the PART_Presenter part the
			// base class draws into.
			DefaultStyleKeyProperty.OverrideMetadata(typeof(PrinterLineNumberMargin), new FrameworkPropertyMetadata(typeof(PrinterLineNumberMargin)));
		}

		#endregion

		#region Constructors

		/// <summary>
		/// Initializes a new instance of the <see cref="T:QuaneniaSoftware.Windows.Controls.SyntaxEditor.Primitives.PrinterLineNumberMargin" /> class.
		/// </summary>
		/// <param name="view">The <see cref="T:QuaneniaSoftware.Windows.Controls.SyntaxEditor.Printing.SyntaxDocumentPrintView" /> that owns this instance.
		/// </param>
		public PrinterLineNumberMargin(IPrinterView view) : base(view) {
			// The base constructor has already thrown on a null view. A missing editor or print
			// settings leaves the margin visible. Unlike the editor margin, visibility is set once
			// here rather than bound.
			if ((view != null) && (view.SyntaxEditor != null) && (view.SyntaxEditor.PrintSettings != null)) {
				if (!view.SyntaxEditor.PrintSettings.IsLineNumberMarginVisible)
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
				// The same key string as EditorLineNumberMargin uses.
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
		/// The default value is <see cref="F:QuaneniaSoftware.Windows.Controls.SyntaxEditor.Margins.PrinterViewMarginPlacement.Left" />.
		/// </value>
		public virtual PrinterViewMarginPlacement Placement {
			get {
				// Placed left of the printed text, next to the right-aligned numbers the base
				// class draws.
				return PrinterViewMarginPlacement.Left;
			}
		}

		#endregion
	}
}
