using System;
using System.Diagnostics.CodeAnalysis;

namespace NationalInstruments.UI.Converters
{
	/// <summary>
	/// Converts a <see cref="XAxis"/> type to and from other representations.
	/// </summary>
	/// <seealso cref="System.ComponentModel.TypeConverter"/>
	[SuppressMessage("Microsoft.Naming", "CA1711:IdentifiersShouldNotHaveIncorrectSuffix", Justification = "Ignoring because XXAxisConverter specifically covers the X axes")]
	internal class XAxisConverter : AxisConverter
	{
		private static readonly Type ComponentType = typeof(XAxis);

		/// <summary>
		/// Axes are referred to by position in the owner's XAxes collection, e.g. "XAxes[0]", and
		/// items must be XAxis instances.
		/// </summary>
		public XAxisConverter() : base(ComponentType)
		{
		}

		/// <summary>
		/// Gets the owning control's collection property name for this component type.
		/// </summary>
		protected override string CollectionName => "XAxes";

		/// <summary>
		/// Gets the underlying type this converter supports.
		/// </summary>
		protected override Type Type => ComponentType;
	}
}
