/*
 * Resolves named colors for nine-grid drawing from a fixed name-to-brush table that SetBrush
 * fills. Names not in the table fall back to the base NineGridData resolution.
 */
using System.Collections.Generic;
using NationalInstruments.Core;

namespace NationalInstruments.Controls.Internal
{
    internal sealed class FixedColorNineGridData : NineGridData
    {
        #region Fields

        private readonly Dictionary<string, PlatformBrush> _colors = new Dictionary<string, PlatformBrush>();

        #endregion Fields

        /// <summary>
        /// Maps a single color's name to a brush
        /// </summary>
        public void SetBrush(string color, PlatformBrush brush)
        {
            // Dictionary.Add throws ArgumentException when the name is already set, so each name
            // can be mapped only once.
            _colors.Add(color, brush);
        }

        public override PlatformBrush ResolveBrush(string color)
        {
            if (_colors.TryGetValue(color, out PlatformBrush brush))
            {
                return brush;
            }
            return base.ResolveBrush(color);
        }
    }
}
