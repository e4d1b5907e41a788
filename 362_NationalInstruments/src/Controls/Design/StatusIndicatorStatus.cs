/*
 * Holds a status entry's display text and a glyph of any object type.
 */
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.Shell;

namespace NationalInstruments.Controls.Design
{
    internal class StatusIndicatorStatus
    {
        public string Text { get; set; }
        public object Glyph { get; set; }
    }
}
