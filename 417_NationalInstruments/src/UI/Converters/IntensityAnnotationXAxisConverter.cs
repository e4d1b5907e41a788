using System;

namespace NationalInstruments.UI.Converters
{
	/// <summary>
	/// Converts a <see cref="XAxis"/> type to and from other representations.
	/// </summary>
	/// <seealso cref="System.ComponentModel.TypeConverter"/>
	internal class IntensityAnnotationXAxisConverter : XAxisConverter
	{
		/// <summary>
		/// Gets the context instance type this converter filters the values for.
		/// </summary>
		protected override Type ContextFilterType => typeof(IntensityAnnotation);

		/// <summary>
		/// Gets a value indicating whether the standard values returned by this converter should exclude null.
		/// </summary>
		protected override bool ExcludeNullFromStandardValues => true;

		/// <summary>
		/// Gets a value indicating whether this converter should attempt to return a
		/// <see cref="VirtualProxyAxis{T}"/> when it produces values.
		/// </summary>
		protected override bool SupportsVirtualProxy => true;
	}
}
