using System;
using System.Diagnostics.CodeAnalysis;

namespace NationalInstruments.UI.Converters
{
	/// <summary>
	/// Converts a <see cref="YAxis"/> type to and from other representations.
	/// </summary>
	/// <seealso cref="System.ComponentModel.TypeConverter"/>
	[SuppressMessage("Microsoft.Naming", "CA1711:IdentifiersShouldNotHaveIncorrectSuffix", Justification = "Ignoring because XXAxisConverter specifically covers the Y axes")]
	internal class YAxisConverter : AxisConverter
	{
		private static readonly Type ComponentType = typeof(YAxis);

		/// <summary>
		/// Axes are referred to by position in the owner's YAxes collection, e.g. "YAxes[1]", and
		/// items must be YAxis instances.
		/// </summary>
		public YAxisConverter() : base(ComponentType)
		{
		}

		/// <summary>
		/// Gets the owning control's collection property name for this component type.
		/// </summary>
		protected override string CollectionName => "YAxes";

		/// <summary>
		/// Gets the underlying type this converter supports.
		/// </summary>
		protected override Type Type => ComponentType;
	}
}
