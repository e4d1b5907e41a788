using System.Windows;
using QuaneniaSoftware.Windows.Controls.SyntaxEditor;
using QuaneniaSoftware.Windows.Controls.SyntaxEditor.IntelliPrompt;

namespace QuaneniaSoftware.Text.Tagging.Implementation {
	
	/// <summary>
	/// Represents the base class for an <see cref="IIndicatorTag"/>.
	/// </summary>
	[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1724", Justification = "Duplicate class names are acceptable because the two BCL namespaces are never imported into the same code, especially since the two have equivalent meaning.")]
	public abstract class IndicatorTagBase : IIndicatorTag {
		/// <summary>
		/// Gets or sets the <see cref="IContentProvider"/> instance.
		/// </summary>
		/// <value>The content provider.</value>
		public IContentProvider? ContentProvider {
			// Optional content associated with the indicator; may be null.
			get; set;
		}

		/// <summary>
		/// Gets or sets a tag.
		/// </summary>
		/// <value>An Object reference.</value>
		public object? Tag {
			get; set;
		}

		/// <summary>
		/// Creates a UI glyph (typically an icon) for the associated editor line, choosing a tag for the line and the bounds of the glyph.
		/// </summary>
		/// <param name="viewLine">The <see cref="IEditorViewLine"/> to create a glyph for.</param>
		/// <param name="tagRange">A <see cref="TagSnapshotRange{TTag}"/> in the snapshot of the specified (non-<see langword="null" />) view line.</param>
		/// <param name="bounds">The bounds of the glyph (in device-independent units (1/96th inch per unit)).</param>
		/// <returns>A <see cref="FrameworkElement"/> that represents the glyph for the line.</returns>
		public abstract FrameworkElement? CreateGlyph(IEditorViewLine viewLine, TagSnapshotRange<IIndicatorTag> tagRange, Rect bounds);
	}
}
