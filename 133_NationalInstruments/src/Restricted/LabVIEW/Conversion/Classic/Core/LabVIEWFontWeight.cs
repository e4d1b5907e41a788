using NationalInstruments.Conversion.Classic;

namespace NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Core
{ 
    /// <summary>
    /// Various LabVIEW fonts that don't have a inherit mapping into the Windows.Media.Font class.
    /// </summary>
    public enum LabVIEWFontWeight
    {
        /// <summary>
        /// Plain (Regular) font is 500 weight - values lower than this are 'Plain', values higher are 'Bold'.
        /// </summary>
        Plain = -32768,
        /// <summary>
        /// Bold is a constant 1000.
        /// </summary>
        Bold = 1000
    }
}
