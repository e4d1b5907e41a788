using System;
using System.Collections.Generic;

namespace NationalInstruments.Core
{
    /// <summary>
    /// SimpleColorResolver.
    /// </summary>
    public class SimpleColorResolver : IColorResolver
    {
        /// <summary>
        /// _brushes.
        /// </summary>
        private readonly Dictionary<String, PlatformBrush> _brushes = new Dictionary<string, PlatformBrush>();

        /// <summary>
        /// AddBrush.
        /// </summary>
        /// <param name="key">key.</param>
        /// <param name="brush">brush.</param>
        public void AddBrush(String key, PlatformBrush brush)
        {
            // Add throws ArgumentException for a key already present and ArgumentNullException for
            // a null key. Keys match case-sensitively.
            _brushes.Add(key, brush);
        }

        /// <summary>
        /// ResolveBrush.
        /// </summary>
        /// <param name="color">color.</param>
        /// <returns>PlatformBrush.</returns>
        public PlatformBrush ResolveBrush(string color)
        {
            PlatformBrush toReturn = null;
            // An unknown key yields null instead of an exception; a null color still throws
            // ArgumentNullException.
            _brushes.TryGetValue(color, out toReturn);
            return toReturn;
        }
    }
}
