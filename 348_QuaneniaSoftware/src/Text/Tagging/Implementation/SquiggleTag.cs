using IntelliPrompt = QuaneniaSoftware.Windows.Controls.SyntaxEditor.IntelliPrompt;

namespace QuaneniaSoftware.Text.Tagging.Implementation {

	/// <summary>
	/// Represents a tag that indicates provides squiggle (error line) information.
	/// </summary>
	public class SquiggleTag : ISquiggleTag {

		/// <summary>
		/// Initializes a new instance of the <see cref="SquiggleTag"/> class.
		/// </summary>
		public SquiggleTag() {
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="SquiggleTag"/> class.
		/// </summary>
		/// <param name="classificationType">The <see cref="IClassificationType"/> this tag will use.</param>
		public SquiggleTag(IClassificationType classificationType)
			: this(classificationType, null) {
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="SquiggleTag"/> class.
		/// </summary>
		/// <param name="contentProvider">The <see cref="IContentProvider"/> this tag will use.</param>
		public SquiggleTag(IntelliPrompt.IContentProvider contentProvider)
			: this(null, contentProvider) {
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="SquiggleTag"/> class.
		/// </summary>
		/// <param name="classificationType">The <see cref="IClassificationType"/> this tag will use.</param>
		/// <param name="contentProvider">The <see cref="IContentProvider"/> this tag will use.</param>
		public SquiggleTag(IClassificationType classificationType, IntelliPrompt.IContentProvider contentProvider)
			: this() {
			// Either value may be null; the one-argument constructors pass null for the other one.
			this.ClassificationType = classificationType;
			// Both properties have setters, so a tag built with the empty constructor can be
			// filled in afterwards.
			this.ContentProvider = contentProvider;
		}

		/// <summary>
		/// Gets the classification type of the tagged content.
		/// </summary>
		/// <value>The classification type of the tagged content.</value>
		public IClassificationType ClassificationType { get; set; }

		/// <summary>
		/// Gets an <see cref="IntelliPrompt.IContentProvider"/> associated with the tag.
		/// </summary>
		/// <value>An <see cref="IntelliPrompt.IContentProvider"/> associated with the tag.</value>
		public IntelliPrompt.IContentProvider ContentProvider { get; set; }

	}

}
