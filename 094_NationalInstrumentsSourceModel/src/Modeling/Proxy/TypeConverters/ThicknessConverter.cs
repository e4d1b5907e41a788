using System;
using System.ComponentModel;
using System.ComponentModel.Composition;
using System.Globalization;
using System.Text;
using System.Windows;

namespace NationalInstruments.SourceModel.Modeling.Proxy.TypeConverters
{
    /// <summary>
    /// Serializer for <see cref="System.Windows.Thickness"/> objects.
    /// </summary>
    [ExportMetadata("ConvertedType", typeof(Thickness))]
    [Export(typeof(TypeConverter))]
    public class ThicknessConverter : TwoWaySerializer<System.Windows.Thickness>
    {
        /// <summary>
        /// Converts a string to a <see cref="System.Windows.Thickness"/> object.
        /// </summary>
        /// <param name="context">The context.</param>
        /// <param name="culture">The culture info.</param>
        /// <param name="input">The input string.</param>
        /// <returns>A Thickness object.</returns>
        protected override Thickness StringToType(ITypeDescriptorContext context, CultureInfo culture, string input)
        {
            // A null culture falls back to the current culture.
            if (culture == null)
            {
                culture = CultureInfo.CurrentCulture;
            }
            // Comma is a value separator, so cultures using it as the decimal separator read
            // numbers the invariant way, matching how they are written.
            if (culture.NumberFormat.NumberDecimalSeparator.Contains(","))
            {
                culture = CultureInfo.InvariantCulture;
            }
            if (!string.IsNullOrEmpty(input))
            {
                // Commas and spaces both separate values, and runs of them collapse, so "1, 2" and
                // "1,2" give two parts. Because of this, a comma decimal separator can never parse
                // as a single value.
                string[] splitString = input.Split(new string[] { ",", " " }, StringSplitOptions.RemoveEmptyEntries);

                double left, top;
                switch (splitString.Length)
                {
                    // One value applies to all sides, for example "4" gives 4,4,4,4.
                    case 1:
                        if (double.TryParse(splitString[0].Trim(),
                                                NumberStyles.Float,
                                                culture.NumberFormat,
                                                out left))
                        {
                            return new Thickness(left);
                        }
                        break;

                    // Two values mean horizontal and then vertical, for example "4,8" gives left
                    // 4, top 8, right 4, bottom 8.
                    case 2:
                        if (double.TryParse(splitString[0],
                                                NumberStyles.Float,
                                                culture.NumberFormat,
                                                out left) &&
                            double.TryParse(splitString[1],
                                                NumberStyles.Float,
                                                culture.NumberFormat,
                                                out top))
                        {
                            return new Thickness(left, top, left, top);
                        }
                        break;

                    // Four values are left, top, right, bottom. Three values, or more than four,
                    // fall through to the exception.
                    case 4:
                        double Bottom, Right;
                        if (double.TryParse(splitString[0],
                                                NumberStyles.Float,
                                                culture.NumberFormat,
                                                out left) &&
                            double.TryParse(splitString[1].Trim(),
                                                NumberStyles.Float,
                                                culture.NumberFormat,
                                                out top) &&
                            double.TryParse(splitString[2].Trim(),
                                                NumberStyles.Float,
                                                culture.NumberFormat,
                                                out Right) &&
                            double.TryParse(splitString[3].Trim(),
                                                NumberStyles.Float,
                                                culture.NumberFormat,
                                                out Bottom))
                        {
                            return new Thickness(left, top, Right, Bottom);
                        }
                        break;
                }
            }
            // Null, empty and unparsable input all end here rather than returning a default
            // Thickness.
            throw new NotSupportedException("Cannot convert input string \"" + input + "\" to Thickness");
        }

        /// <summary>
        /// Converts a <see cref="System.Windows.Thickness"/> object to a serializable string.
        /// </summary>
        /// <param name="context">The context.</param>
        /// <param name="culture">Culture information.</param>
        /// <param name="input">Thickness object.</param>
        /// <returns>A String representation of the Thickness object.</returns>
        protected override string TypeToString(ITypeDescriptorContext context, CultureInfo culture, Thickness input)
        {
            if (culture == null)
            {
                culture = CultureInfo.CurrentCulture;
            }
            // Comma is a value separator, so cultures using it as the decimal separator write
            // numbers the invariant way.
            if (culture.NumberFormat.NumberDecimalSeparator.Contains(","))
            {
                culture = CultureInfo.InvariantCulture;
            }
            var sb = new StringBuilder();
            // This is the inverse of the parser, choosing the shortest form: "4" when all sides
            // match, and "4, 8" when left equals right and top equals bottom.
            if (input.Top == input.Bottom && input.Left == input.Right)
            {
                if (input.Top == input.Left)
                {
                    return input.Left.ToString(culture);
                }
                else
                {
                    // The ", " separator parses back because both comma and space are separators
                    // and empty parts are dropped.
                    return sb.AppendFormat(culture, "{0}, {1}", input.Left, input.Top).ToString();
                }
            }
            else
            {
                return sb.AppendFormat(culture, "{0}, {1}, {2}, {3}", input.Left, input.Top, input.Right, input.Bottom).ToString();
            }
        }
    }
}
