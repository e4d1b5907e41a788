using System;
using NationalInstruments.DataValues;

namespace NationalInstruments.Core
{
    /// <summary>
    /// Gives the shared path parser of each display format.
    /// </summary>
    public static class PathParserFactory
    {
        /// <summary>
        /// Gets the path parser of <paramref name="formatter"/>.
        /// </summary>
        public static IPathParser CreateOrGetPathParser(NIPathDisplayFormatter formatter)
        {
            switch (formatter)
            {
                case NIPathDisplayFormatter.Windows:
                    return WindowsPathParser.Instance;
                case NIPathDisplayFormatter.Linux:
                    return LinuxPathParser.Instance;
                default:
                    throw new ArgumentOutOfRangeException(nameof(formatter));
            }
        }
    }
}
