using NationalInstruments.SourceModel;

namespace NationalInstruments.VI.Design
{
    /// <summary>
    /// Handler to show the histogram of a terminal.
    /// </summary>
    public delegate void ShowHistogramHandler(Terminal terminal);
}
