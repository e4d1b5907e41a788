/*
 * Keeps highlighting styles keyed by each style's Key, so that at most one style is stored per
 * key, and exposes the stored styles for enumeration.
 */
using System.Collections.Generic;
using NationalInstruments.Core;
using NationalInstruments.TextCode.Text;

namespace NationalInstruments.Restricted.TextCode.Text
{
    internal class StyleRegistry : IStyleRegistry
    {
        private readonly Dictionary<string, TextHighlightingStyle> _dict =
            new Dictionary<string, TextHighlightingStyle>();

        public void Register(TextHighlightingStyle style)
        {
            // The first style registered under a key wins, and later ones with the same key are
            // silently ignored. A null style or null key throws.
            if (!_dict.ContainsKey(style.Key))
                _dict.Add(style.Key, style);
        }

        /// <summary>
        /// This is the dictionary's live value collection. Styles registered later appear in it,
        /// and the enumeration order is not guaranteed.
        /// </summary>
        public IEnumerable<TextHighlightingStyle> Styles => _dict.Values;
    }
}
