using System;

namespace NationalInstruments.UI.Converters
{
	/// <summary>
	/// Converts a <see cref="IntensityPlot"/> type to and from other representations for
	/// the case where the owner is an <see cref="IntensityCursor"/> type.
	/// </summary>
	/// <seealso cref="System.ComponentModel.TypeConverter"/>
	internal class IntensityCursorIntensityPlotConverter : IntensityPlotConverter
	{
		/// <summary>
		/// Gets the context instance type this converter filters the values for.
		/// </summary>
		protected override Type ContextFilterType => typeof(IntensityCursor);

		/// <summary>
		/// Gets a value indicating whether the standard values returned by this converter should exclude null.
		/// </summary>
		protected override bool ExcludeNullFromStandardValues => true;
	}
}
