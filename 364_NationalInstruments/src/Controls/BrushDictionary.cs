/*
 * A string-keyed map of brushes that can start empty or as a copy of another map.
 */
using System.Collections.Generic;
using System.Windows.Media;

namespace NationalInstruments.Controls
{
    /// <summary>
    /// Brushes by name.
    /// </summary>
    public class BrushDictionary : Dictionary<string, Brush>
    {
        public BrushDictionary()
        {
        }

        /// <summary>
        /// Takes over every name and brush entry of the given map.
        /// </summary>
        public BrushDictionary(BrushDictionary brushes)
            : base(brushes)
        {
        }
    }
}
