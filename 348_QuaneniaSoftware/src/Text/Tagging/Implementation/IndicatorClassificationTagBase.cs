using QuaneniaSoftware.Text.Tagging;
namespace QuaneniaSoftware.Text.Tagging.Implementation {
	/// <summary>
	/// Represents the base class for an <see cref="IIndicatorTag"/> that also implements <see cref="IClassificationTag"/>.
	/// </summary>
	[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1724", Justification = "Duplicate class names are acceptable because the two BCL namespaces are never imported into the same code, especially since the two have equivalent meaning.")]
	public abstract class IndicatorClassificationTagBase : IndicatorTagBase, IClassificationTag {
		/// <summary>
		/// Gets the <see cref="IClassificationType"/> which the tag represents.
		/// </summary>
		/// <value>The <see cref="IClassificationType"/> which the tag represents.</value>
		public abstract IClassificationType ClassificationType {
			// Each derived tag supplies its own classification type.
			get;
		}
	}
}
