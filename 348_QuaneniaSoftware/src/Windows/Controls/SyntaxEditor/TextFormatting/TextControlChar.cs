using System.Diagnostics;
using QuaneniaSoftware.Text;
using QuaneniaSoftware.Text.Tagging;

namespace QuaneniaSoftware.Windows.Controls.SyntaxEditor.TextFormatting {
	/// <summary>
	/// Represents a character in text that isn't directly in the source text.
	/// </summary>
	[DebuggerDisplay("\\{{CharacterCount}\\} {IntraTextSpacerTagRange}")]
	internal class TextControlChar {

		/// <summary>
		/// Gets or sets the number of characters the control represents.
		/// </summary>
		public int CharacterCount {
			get;
			[DebuggerStepThrough]
			set;
		}

		/// <summary>
		/// Gets the change in the number of characters compared to the TextSourceCharacterIndex.
		/// </summary>
		public int CharacterDelta {
			// Compared with the single text source character it maps to, a control character
			// represents CharacterCount characters, e.g. a count of 3 gives 2 and a count of 0
			// gives -1.
			get { return this.CharacterCount - 1; }
		}

		/// <summary>
		/// Gets or sets the <see cref="TagSnapshotRange"/> of the intra-text spacer tag that is represented by this text control character.
		/// </summary>
		public TagSnapshotRange<IIntraTextSpacerTag> IntraTextSpacerTagRange {
			get;
			set;
		}

		/// <summary>
		/// Gets or sets the zero-based text source character index in the text source that maps to this control character.
		/// </summary>
		public int TextSourceCharacterIndex {
			get;
			set;
		}
	}
}
