using System;

namespace NationalInstruments.UI.Converters
{
	/// <summary>
	/// Converts a <see cref="IntensityAxis"/> type to and from other representations.
	/// </summary>
	/// <seealso cref="System.ComponentModel.TypeConverter"/>
	internal abstract class IntensityAxisConverter : ControlEntityConverter
	{
		private static readonly Type ComponentType = typeof(IntensityAxis);

		protected IntensityAxisConverter() : this(ComponentType)
		{
		}

		/// <summary>
		/// Subclasses pass their own axis type and override Type and CollectionName.
		/// </summary>
		protected IntensityAxisConverter(Type type) : base(type)
		{
		}

		/// <summary>
		/// Gets the underlying type this converter supports.
		/// </summary>
		protected override Type Type => ComponentType;
	}
}
