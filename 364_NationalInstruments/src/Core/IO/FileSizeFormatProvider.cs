using System;
using System.Globalization;

namespace NationalInstruments.Core.IO
{
    /// <summary>
    /// Formats a file size given in bytes with the "fs" format (<c>string.Format(FileSizeFormatProvider.Instance,
    /// "{0:fs}", size)</c>) as a number of bytes, KB, MB, GB or TB (powers of 1024, one decimal above bytes); other
    /// formats and values are formatted as usual. Written new (declared in no part) from its callers in 405 and 406.
    /// </summary>
    public sealed class FileSizeFormatProvider : IFormatProvider, ICustomFormatter
    {
        private const string FileSizeFormat = "fs";
        private static readonly string[] Units = { "KB", "MB", "GB", "TB" };

        /// <summary>Gets the provider.</summary>
        public static FileSizeFormatProvider Instance { get; } = new FileSizeFormatProvider();

        /// <inheritdoc />
        public object GetFormat(Type formatType)
        {
            return formatType == typeof(ICustomFormatter) ? this : null;
        }

        /// <inheritdoc />
        public string Format(string format, object arg, IFormatProvider formatProvider)
        {
            if (format != FileSizeFormat || !(arg is long || arg is int || arg is ulong || arg is uint))
            {
                return arg is IFormattable formattable ? formattable.ToString(format, CultureInfo.CurrentCulture) : arg?.ToString() ?? string.Empty;
            }
            double size = Convert.ToDouble(arg, CultureInfo.InvariantCulture);
            if (Math.Abs(size) < 1024)
            {
                return string.Format(CultureInfo.CurrentCulture, "{0} bytes", arg);
            }
            var unit = -1;
            while (Math.Abs(size) >= 1024 && unit < Units.Length - 1)
            {
                size /= 1024;
                unit++;
            }
            return string.Format(CultureInfo.CurrentCulture, "{0:0.0} {1}", size, Units[unit]);
        }
    }
}
