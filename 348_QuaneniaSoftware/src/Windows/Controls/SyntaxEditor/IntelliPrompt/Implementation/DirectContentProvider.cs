namespace QuaneniaSoftware.Windows.Controls.SyntaxEditor.IntelliPrompt.Implementation {
	/// <summary>
	/// Represents a method to return the content for an element.
	/// </summary> 
	public class DirectContentProvider : IContentProvider {
		/// <summary>
		/// Initializes a new instance of the <c>DirectContentProvider</c> class.
		/// </summary>
		/// <param name="content">The content.</param>
		public DirectContentProvider(object content) {
			// Save the property values
			this.Content = content;
		}

		/// <summary>
		/// Gets or sets the content.
		/// </summary>
		/// <value>The content.</value>
		public object Content { get; set; }
		
		/// <summary>
		/// Returns the content element.
		/// </summary>
		/// <returns>The content element.</returns>
		object IContentProvider.GetContent() {
			// The stored object is returned as is, and every call returns the same instance, null
			// included.
			return this.Content;
		}
	}
}
