using System;
using System.ComponentModel;
using System.ComponentModel.Design.Serialization;
using System.Globalization;
using System.Reflection;
using System.Text;

namespace NationalInstruments.UI.Converters
{
	/// <summary>
	/// Converts a ScaleCustomDivision type to and from other representations.
	/// </summary>
	internal abstract class AbstractCustomDivisionConverter : ExpandableObjectConverter
	{
		/// <summary>
		/// Gets the derived divsion type.
		/// </summary>
		protected abstract Type DivisionType { get; }

		/// <summary>
		/// Returns whether this converter can convert the object to the specified type, using the specified context.
		/// </summary>
		/// <param name="context">An ITypeDescriptorContext that provides a format context.</param>
		/// <param name="destinationType">A Type that represents the type you want to convert to.</param>
		/// <returns>true if this converter can perform the conversion; otherwise, false.</returns>
		public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
		{
			var canConvert = false;

			if (destinationType == typeof(string) || destinationType == typeof(InstanceDescriptor))
			{
				canConvert = true;
			}
			else
			{
				canConvert = base.CanConvertTo(context, destinationType);
			}

			return canConvert;
		}

		/// <summary>
		/// Converts the given value object to the specified type, using the specified context and culture information.
		/// </summary>
		/// <param name="context">A ITypeDescriptorContext that provides a format context.</param>
		/// <param name="culture">A CultureInfo. If null is passed, the current culture is assumed.</param>
		/// <param name="value">The Object to convert.</param>
		/// <param name="destinationType">The Type to convert the value parameter to.</param>
		/// <returns>An Object that represents the converted value.</returns>
		public override object ConvertTo(
			ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
		{
			object converted = null;

			// Null, non-division values and other target types go to the base
			// ExpandableObjectConverter.
			if (value != null && value is ScaleCustomDivision)
			{
				var division = (ScaleCustomDivision)value;

				if (destinationType == typeof(string))
				{
					converted = ConvertDivisionToString(division);
				}

				else if (destinationType == typeof(InstanceDescriptor))
				{
					converted = ConvertDivisionToInstanceDescriptor(division);
				}
			}

			if (converted == null)
			{
				converted = base.ConvertTo(context, culture, value, destinationType);
			}

			return converted;
		}

		private static string ConvertDivisionToString(ScaleCustomDivision division)
		{
			// This text is for display only, and this converter never parses it back. Value 2.5
			// with Text "Max" gives "CustomDivision: {2.5, Max}", with the number formatted in the
			// current culture.
			var strBuilder = new StringBuilder("CustomDivision: {");
			strBuilder.Append(division.Value);

			if (division.Text != null && division.Text.Length > 0)
			{
				strBuilder.AppendFormat(CultureInfo.CurrentCulture, ", {0}", division.Text);
			}

			strBuilder.Append("}");

			return strBuilder.ToString();
		}

		/// <summary>
		/// isComplete is false, so the serializer writes the constructor call followed by separate
		/// property assignments. DivisionType must have a public parameterless constructor.
		/// </summary>
		private InstanceDescriptor ConvertDivisionToInstanceDescriptor(ScaleCustomDivision division)
		{
			var divisionType = DivisionType;
			var constructorInfo = divisionType.GetConstructor(Type.EmptyTypes);
			return new InstanceDescriptor(constructorInfo, null, isComplete: false);
		}
	}
}
