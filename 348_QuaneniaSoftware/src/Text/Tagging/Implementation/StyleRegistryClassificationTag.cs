using QuaneniaSoftware.Text;
using QuaneniaSoftware.Text.Tagging;
using QuaneniaSoftware.Text.Utility;
using QuaneniaSoftware.Windows.Controls.SyntaxEditor;
using QuaneniaSoftware.Windows.Controls.SyntaxEditor.Highlighting;

namespace QuaneniaSoftware.Text.Tagging.Implementation {
	/// <summary>
	/// Represents a <see cref="IClassificationTag"/> which can resolve its <see cref="IClassificationType"/> by looking up the <see cref="IHighlightingStyle"/> in its associated <see cref="IHighlightingStyleRegistry"/>.
	/// </summary>
	public class StyleRegistryClassificationTag : ClassificationTag, IHighlightingStyleRegistryProvider {
		
		/// <summary>
		/// Initializes a new instance of the <see cref="StyleRegistryClassificationTag"/> class.
		/// </summary>
		public StyleRegistryClassificationTag() : base() {}

		/// <summary>
		/// Initializes a new instance of the <see cref="StyleRegistryClassificationTag"/> class.
		/// </summary>
		/// <param name="classificationType">The <see cref="IClassificationType"/> which the tag represents.</param>
		/// <param name="highlightingStyleRegistry">The associated <see cref="IHighlightingStyleRegistry"/>.</param>
		public StyleRegistryClassificationTag(IClassificationType classificationType, IHighlightingStyleRegistry highlightingStyleRegistry) : this() {
			// Both values are set after the parameterless base constructor runs.
			ClassificationType = classificationType;
			HighlightingStyleRegistry = highlightingStyleRegistry;
		}

		/// <summary>
		/// Gets or sets the associated <see cref="IHighlightingStyleRegistry"/>.
		/// </summary>
		/// <value>The <see cref="IHighlightingStyleRegistry"/> associated with the <see cref="IHighlightingStyleRegistryProvider"/>.</value>
		public IHighlightingStyleRegistry HighlightingStyleRegistry { get; set; }
	}
}
