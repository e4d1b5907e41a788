using System;
using System.ComponentModel;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Ink;
using System.Windows.Input;
using System.Windows.Markup;
using QuaneniaSoftware.Windows.Controls.SyntaxEditor.Margins;
using QuaneniaSoftware.Text.Utility;

namespace QuaneniaSoftware.Windows.Controls.SyntaxEditor.Primitives {
	// Represents a margin used to contain the document title in a printer view.
	[DesignTimeVisible(false)]
	public class PrinterDocumentTitleMargin : Control, IPrinterViewMargin {

		// Contains the document title.
		public static readonly DependencyProperty DocumentTitleProperty;

		#region Static Members

		// Initializes the type.
		/// <summary>
		/// Called before the first instance of this type is constructed.
		/// </summary>
		static PrinterDocumentTitleMargin() {
			// The default is null. The constructor treats a null or empty title as no title and
			// collapses the margin.
			PrinterDocumentTitleMargin.DocumentTitleProperty = DependencyProperty.Register("DocumentTitle", typeof(string), typeof(PrinterDocumentTitleMargin), new FrameworkPropertyMetadata(null));
			// Points the default style key at this type, so the theme style for this class
			// supplies its template.
			DefaultStyleKeyProperty.OverrideMetadata(typeof(PrinterDocumentTitleMargin), new FrameworkPropertyMetadata(typeof(PrinterDocumentTitleMargin)));
		}

		#endregion

		#region Constructors

		/// <summary>
		/// Initializes a new instance of the <see cref="T:QuaneniaSoftware.Windows.Controls.SyntaxEditor.Primitives.PrinterDocumentTitleMargin" /> class.
		/// </summary>
		/// <param name="view">The <see cref="T:QuaneniaSoftware.Windows.Controls.SyntaxEditor.Printing.SyntaxDocumentPrintView" /> that owns this instance.
		/// </param>
		public PrinterDocumentTitleMargin(IPrinterView view) {
			// A null view throws. A view without an editor or print settings leaves the title null
			// and the margin visible.
			if (view == null)
				throw new ArgumentNullException("view");

			// Both SyntaxEditor and PrintSettings must be present before any setting is read.
			if ((view.SyntaxEditor != null) && (view.SyntaxEditor.PrintSettings != null)) {
				// Initialize the DocumentTitle property
				DocumentTitle = view.SyntaxEditor.PrintSettings.DocumentTitle;

				// Collapse a blank title
				if ((!view.SyntaxEditor.PrintSettings.IsDocumentTitleMarginVisible) || String.IsNullOrEmpty(DocumentTitle))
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
				// A fixed key for this margin; it doesn't depend on the title text.
				return "Document Title";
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
		/// The default value is <see cref="F:QuaneniaSoftware.Windows.Controls.SyntaxEditor.Margins.PrinterViewMarginPlacement.Top" />.
		/// </value>
		public virtual PrinterViewMarginPlacement Placement {
			get {
				// Placed above the page content.
				return PrinterViewMarginPlacement.Top;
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

		#region Properties

		/// <summary>
		/// Gets or sets the document title.
		/// </summary>
		/// <value>The document title.
		/// </value>
		/// <remarks>
		/// <p>The <see cref="P:QuaneniaSoftware.Windows.Controls.SyntaxEditor.Primitives.PrinterDocumentTitleMargin.DocumentTitle" /> is a dependency property.
		/// The identifier for the <see cref="P:QuaneniaSoftware.Windows.Controls.SyntaxEditor.Primitives.PrinterDocumentTitleMargin.DocumentTitle" /> dependency property
		/// is stored in the <see cref="F:QuaneniaSoftware.Windows.Controls.SyntaxEditor.Primitives.PrinterDocumentTitleMargin.DocumentTitleProperty" />.
		/// </p>
		/// </remarks>
		public string DocumentTitle {
			get {
				return (string)GetValue(PrinterDocumentTitleMargin.DocumentTitleProperty);
			}
			set {
				// Visibility is decided only in the constructor. Setting a title later neither
				// shows nor collapses the margin.
				SetValue(PrinterDocumentTitleMargin.DocumentTitleProperty, value);
			}
		}

		#endregion
	}
}
