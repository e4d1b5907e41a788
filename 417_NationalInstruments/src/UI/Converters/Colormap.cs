using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using NationalInstruments;
using NationalInstruments.UI;
using NationalInstruments.UI.Internal;

namespace NationalInstruments.UI.Converters
{	
	/// <summary>
	/// Provides design-time support for ColorMapEntry.
	/// </summary>
    internal class ColorMapEntryConverter : TypeConverter
	{	
		/// <summary>
		/// Returns whether the converter can convert an object of the given type to the type
		/// of this converter, using the specified context.
		/// </summary>
		public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
		{
			// InstanceDescriptor lets the designer serialize an entry as a constructor call.
			if (destinationType == typeof(System.ComponentModel.Design.Serialization.InstanceDescriptor)
				|| destinationType == typeof(string))
			{
				return true;
			}
			return base.CanConvertTo(context, destinationType);
		}

		/// <summary>
		/// Converts the given value object to the specified type, using the specified context and culture information.
		/// </summary>
		public override object ConvertTo(ITypeDescriptorContext context, System.Globalization.CultureInfo culture, 
													object value, System.Type destinationType)
		{
			ColorMapEntry e = value as ColorMapEntry;
			// The destination type check is written twice; both conditions are identical.
			if (e != null &&
				destinationType == typeof(System.ComponentModel.Design.Serialization.InstanceDescriptor) &&
				destinationType == typeof(System.ComponentModel.Design.Serialization.InstanceDescriptor))
			{
				// The argument order must match the (double, Color) constructor signature below.
				object[] args = new object[] {e.Value, e.Color};
				Type[] types = new Type[] {typeof(double), typeof(Color)};
				// Returns null if ColorMapEntry has no public (double, Color) constructor, which
				// would produce a descriptor with no constructor.
				System.Reflection.ConstructorInfo ctor = typeof(ColorMapEntry).GetConstructor(types);
				return new System.ComponentModel.Design.Serialization.InstanceDescriptor(ctor, args);
			}
			// Other values and types, including string, fall back to the base conversion.
			return base.ConvertTo(context, culture, value, destinationType);
		}
	}

	/// <summary>
	/// Type converter for the ColorScales collection in the ColorMap component.
	/// </summary>
    internal class ColorScaleConverter : ControlEntityConverter
	{
		/// <summary>
		/// Passed to the base constructor and returned by Type, so both always report ColorScale.
		/// </summary>
		private static readonly Type ComponentType = typeof(ColorScale);

		/// <summary>
		/// Creates a new instance of this converter class.
		/// </summary>
		public ColorScaleConverter() : base(ComponentType)
		{
		}

		/// <summary>
		/// The name of the collection property.
		/// </summary>
		protected override string CollectionName
		{
			get
			{
				// Must match the name of the ColorMap collection property that the base converter
				// uses.
				return "ColorScales";
			}
		}

		/// <summary>
		/// The type that this converter converts
		/// </summary>
		protected override Type Type
		{
			get
			{
				return ComponentType;
			}
		}

	}
}
