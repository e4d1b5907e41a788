/*
 * Builds FormattableString instances by wrapping a format string and argument array in a private
 * sealed subclass that renders them through String.Format with the caller's provider. Create
 * rejects a null format or array, so ArgumentCount and GetArguments never see a null array.
 */
namespace System.Runtime.CompilerServices
{
    /// <summary>
    /// Polyfill of the System.Runtime.CompilerServices.FormattableStringFactory class for .NET 4.5.
    /// </summary>
    public static class FormattableStringFactory
    {
        private sealed class ConcreteFormattableString : FormattableString
        {
            private readonly string _format;
            /// <summary>
            /// The caller's array is kept, not copied, and GetArguments returns that same
            /// reference, so later changes to it show up in the rendered text.
            /// </summary>
            private readonly object[] _arguments;

            internal ConcreteFormattableString(string format, object[] arguments)
            {
                _format = format;
                _arguments = arguments;
            }

            public override string Format
            {
                get { return _format; }
            }

            public override object[] GetArguments()
            {
                return _arguments;
            }

            public override int ArgumentCount
            {
                get { return _arguments.Length; }
            }

            public override object GetArgument(int index)
            {
                // An index outside 0 to ArgumentCount - 1 throws IndexOutOfRangeException from the
                // array access.
                return _arguments[index];
            }

            public override string ToString(IFormatProvider formatProvider)
            {
                return String.Format(formatProvider, _format, _arguments);
            }
        }

        public static FormattableString Create(string format, params object[] arguments)
        {
            if (format == null)
            {
                throw new ArgumentNullException("format");
            }
            if (arguments == null)
            {
                throw new ArgumentNullException("arguments");
            }

            return new ConcreteFormattableString(format, arguments);
        }
    }
}
