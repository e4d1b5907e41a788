using System;
using System.Diagnostics.CodeAnalysis;

namespace NationalInstruments.UI.Converters
{
	/// <summary>
	/// Converts a <see cref="IntensityXAxis"/> type to and from other representations.
	/// </summary>
	/// <seealso cref="System.ComponentModel.TypeConverter"/>
	[SuppressMessage("Microsoft.Naming", "CA1711:IdentifiersShouldNotHaveIncorrectSuffix", Justification = "Ignoring because XXAxisConverter specifically covers the XXAxes")]
	internal class IntensityXAxisConverter : IntensityAxisConverter
	{
		private static readonly Type ComponentType = typeof(IntensityXAxis);

		/// <summary>
		/// Items are referred to as "IntensityXAxes[n]", and the collection's indexer type must be
		/// assignable to IntensityXAxis.
		/// </summary>
		public IntensityXAxisConverter() : base(ComponentType)
		{
		}

		/// <summary>
		/// Gets the owning control's collection property name for this component type.
		/// </summary>
		protected override string CollectionName => "IntensityXAxes";

		/// <summary>
		/// Gets the underlying type this converter supports.
		/// </summary>
		protected override Type Type => ComponentType;
	}
}
