using System;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;

namespace NationalInstruments.UI.Converters
{
	/// <summary>
	/// Converts a <see cref="Annotation"/> type to and from other representations.
	/// </summary>
	/// <seealso cref="TypeConverter"/>
	[SuppressMessage("Microsoft.Naming", "CA1711:IdentifiersShouldNotHaveIncorrectSuffix", Justification = "Ignoring because XXAnnotationConverter specifically covers the XXAnnotations")]
	internal class AnnotationConverter : ControlEntityConverter
	{
		private static readonly Type ComponentType = typeof(Annotation);

		/// <summary>
		/// Annotations are referred to by position in the owner's Annotations collection, e.g.
		/// "Annotations[0]". There is no virtual proxy support, so an unmatched index falls to the
		/// base conversion.
		/// </summary>
		public AnnotationConverter() : base(ComponentType)
		{
		}

		/// <summary>
		/// Gets the owning control's collection property name for this component type.
		/// </summary>
		protected override string CollectionName => "Annotations";

		/// <summary>
		/// Gets the underlying type this converter supports.
		/// </summary>
		protected override Type Type => ComponentType;
	}
}
