/*
 * Maps a bool to one of two settable doubles, IfTrue or IfFalse. Both are 0 unless they are set.
 */
using NationalInstruments.Controls;

namespace NationalInstruments.Design
{
    class SelectConverter : OmniConverter<bool,double>
    {
        public double IfTrue { get; set; }
        public double IfFalse { get; set; }
        public SelectConverter()
        {
            Converter = b => b ? IfTrue : IfFalse;
        }
    }
}
