using System.Windows;
using System.Windows.Controls;

namespace QuaneniaSoftware.Windows.Controls {
	/// <summary>
	/// Represents a <see cref="ListBox"/> that displays its items horizontally.
	/// </summary>
	public class HorizontalListBox : ListBox {

		/// <summary>
		/// Initializes a new instance of <see cref="HorizontalListBox"/>.
		/// </summary>
		public HorizontalListBox() : base() {
			// Makes WPF look up the default style keyed by HorizontalListBox rather than the one
			// for ListBox.
			this.DefaultStyleKey = typeof(HorizontalListBox);
		}
	}
}
