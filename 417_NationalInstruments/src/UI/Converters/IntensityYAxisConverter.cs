using System;
using System.Diagnostics.CodeAnalysis;

namespace NationalInstruments.UI.Converters
{
	/// <summary>
	/// Converts a <see cref="IntensityYAxis"/> type to and from other representations.
	/// </summary>
	/// <seealso cref="System.ComponentModel.TypeConverter"/>
	[SuppressMessage("Microsoft.Naming", "CA1711:IdentifiersShouldNotHaveIncorrectSuffix", Justification = "Ignoring because XXAxisConverter specifically covers the XXAxes")]
	internal class IntensityYAxisConverter : IntensityAxisConverter
	{
		private static readonly Type ComponentType = typeof(IntensityYAxis);

		/// <summary>
		/// Items are referred to as "IntensityYAxes[n]", and the collection's indexer type must be
		/// assignable to IntensityYAxis.
		/// </summary>
		public IntensityYAxisConverter() : base(ComponentType)
		{
		}

		/// <summary>
		/// Gets the owning control's collection property name for this component type.
		/// </summary>
		protected override string CollectionName => "IntensityYAxes";

		/// <summary>
		/// Gets the underlying type this converter supports.
		/// </summary>
		protected override Type Type => ComponentType;
	}
}
