using QuaneniaSoftware.Text;
using QuaneniaSoftware.Text.Utility;
using QuaneniaSoftware.Windows.Controls.SyntaxEditor.Highlighting.Implementation;
using QuaneniaSoftware.Windows.Controls.SyntaxEditor.Highlighting;

namespace QuaneniaSoftware.Windows.Controls.SyntaxEditor.TextFormatting {

	/// <summary>
	/// Represents a collection <see cref="TextViewLineLayout"/> objects.
	/// </summary>
	internal class TextViewLineLayoutCollection : SimpleObservableCollection<TextViewLineLayout>, IIndexedTextRangeProviderCollection {

		#region IIndexedTextRangeProviderCollection Members

		/// <summary>
		/// Explicit interface members let the shared binary search in TextViewLineLayoutGroup index
		/// this collection.
		/// </summary>
		int IIndexedTextRangeProviderCollection.GetCount() {
			return this.Count;
		}

		ITextRangeProvider IIndexedTextRangeProviderCollection.GetItem(int index) {
			return this[index];
		}

		/// <summary>
		/// Gets the number of fully visible lines.
		/// </summary>
		internal int FullyVisibleCount { get; set; }
		#endregion
	}
}
