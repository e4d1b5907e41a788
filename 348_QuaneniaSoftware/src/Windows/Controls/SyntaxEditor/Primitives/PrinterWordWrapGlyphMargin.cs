using System.Collections.Generic;
using System.Windows;
using QuaneniaSoftware.Text.Utility;
using QuaneniaSoftware.Windows.Controls.SyntaxEditor.Margins;

namespace QuaneniaSoftware.Windows.Controls.SyntaxEditor.Primitives {

	/// <summary>
	/// A view margin for a printer synchronized with a text view.
	/// </summary>
	[System.ComponentModel.DesignTimeVisible(false)]
	public class PrinterWordWrapGlyphMargin : TextWordWrapGlyphMarginBase, IPrinterViewMargin {

		/// <summary>
		/// Initializes static members of the <see cref="PrinterWordWrapGlyphMargin"/> class.
		/// </summary>
		static PrinterWordWrapGlyphMargin() {
			// Without this override the margin would pick up the base control's default style, so
			// its template must be defined for this type.
			FrameworkElement.DefaultStyleKeyProperty.OverrideMetadata(typeof(PrinterWordWrapGlyphMargin), 
				new FrameworkPropertyMetadata(typeof(PrinterWordWrapGlyphMargin)));
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="PrinterWordWrapGlyphMargin"/> class.
		/// </summary>
		public PrinterWordWrapGlyphMargin(IPrinterView view) : base(view) {
			// The check repeats the base constructor's, which already throws on null.
			if (view == null) throw new System.ArgumentNullException("view");

			// Hide if needed
			if ((view.SyntaxEditor != null) && (view.SyntaxEditor.PrintSettings != null))
				if (!view.SyntaxEditor.PrintSettings.IsWordWrapGlyphMarginVisible)
					this.Visibility = Visibility.Collapsed;
		}

		/// <summary>
		/// Returns a value uniquely identifying this <see cref="IKeyedObject"/>.
		/// </summary>
		/// <value>A value uniquely identifying this <see cref="IKeyedObject"/>.</value>
		string IKeyedObject.Key {
			// This key must stay stable, since other margins may name it when they declare their
			// own ordering.
			get { return "Word-Wrap Glyph"; }
		}

		/// <summary>
		/// Gets a collection of self-registered ordering information.
		/// </summary>
		/// <value>A collection of self-registered ordering information.</value>
		public virtual IEnumerable<Ordering> Orderings { 
			// Null means no ordering constraints, so placement relative to other margins is left
			// to the host.
			get { return null; } 
		}
			
		/// <summary>
		/// Gets the view margin placement.
		/// </summary>
		/// <value>The view margin placement.</value>
		public virtual PrinterViewMarginPlacement Placement { 
			// Printed pages show the glyphs to the right of the text.
			get { return PrinterViewMarginPlacement.Right; } 
		}
	}
}
