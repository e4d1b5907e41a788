/*
 * Defines an abstract string that pairs a composite format string with its argument array, where
 * derived types supply the format, arguments and culture-specific rendering. Every other rendering
 * path funnels into the abstract ToString(IFormatProvider): Invariant passes the invariant culture
 * and the parameterless ToString passes the current culture.
 */
namespace System
{
    /// <summary>
    /// Polyfill of the System.FormattableString class for .NET 4.5.
    /// </summary>
    public abstract class FormattableString : IFormattable
    {
        public abstract string Format
        {
            get;
        }

        public abstract object[] GetArguments();

        public abstract int ArgumentCount
        {
            get;
        }

        public abstract object GetArgument(int index);

        public abstract string ToString(IFormatProvider formatProvider);

        /// <summary>
        /// The format specifier is dropped; only the provider is used.
        /// </summary>
        string IFormattable.ToString(string format, IFormatProvider formatProvider)
        {
            return ToString(formatProvider);
        }

        public static string Invariant(FormattableString formattable)
        {
            if (formattable == null)
            {
                throw new ArgumentNullException("formattable");
            }

            return formattable.ToString(System.Globalization.CultureInfo.InvariantCulture);
        }

        public override string ToString()
        {
            return ToString(System.Globalization.CultureInfo.CurrentCulture);
        }
    }
}
