namespace QuaneniaSoftware.Products.SyntaxEditor
{
	using System.ComponentModel;
	using System.Windows;
	using System.Windows.Controls;
	using System.Windows.Markup;

	/// <summary>
	/// Represents a logo for "QuaneniaSoftware SyntaxEditor for WPF".
	/// </summary>
	[DesignTimeVisible(false)]
	[EditorBrowsable(EditorBrowsableState.Never)]
	public partial class SyntaxEditorLogo : Canvas 
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="SyntaxEditorLogo"/> class.
		/// </summary>
		public SyntaxEditorLogo()
		{
			// Builds the children from the markup; without it the logo draws nothing and named
			// fields stay null.
			InitializeComponent();
		}
	}
}
