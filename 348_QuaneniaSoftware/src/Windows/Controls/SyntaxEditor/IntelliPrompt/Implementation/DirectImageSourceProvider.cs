namespace QuaneniaSoftware.Windows.Controls.SyntaxEditor.IntelliPrompt.Implementation
{
	using System.Windows.Media;

	/// <summary>
	/// Represents a direct implementation of <see cref="IImageSourceProvider"/>.
	/// </summary>
	public class DirectImageSourceProvider : IImageSourceProvider
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="DirectImageSourceProvider"/> class.
		/// </summary>
		/// <param name="imageSource">The <see cref="ImageSource"/> to return.</param>
		public DirectImageSourceProvider(ImageSource imageSource)
		{
			// Null is accepted, in which case no image is supplied.
			this.ImageSource = imageSource;
		}

		/// <summary>
		/// Gets an image source for the icon display in list boxes rendered in IntelliPrompt.
		/// </summary>
		/// <returns>The <see cref="ImageSource"/>.</returns>
		ImageSource IImageSourceProvider.GetImageSource()
		{
			// This reads the property on each call, so a later change to ImageSource takes effect
			// on the next call.
			return this.ImageSource;
		}

		/// <summary>
		/// Gets or sets the <see cref="ImageSource"/> to return.
		/// </summary>
		/// <value>An <see cref="ImageSource"/>.</value>
		public ImageSource ImageSource { get; set; }
	}
}
