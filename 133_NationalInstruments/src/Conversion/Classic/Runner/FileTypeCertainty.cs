/*
 * Tells whether a file's type rests on its extension only, the default, or its header.
 */
namespace NationalInstruments.Conversion.Classic.Runner
{
    public enum FileTypeCertainty
    {
        ExtensionOnly = 0,
        Header,
    }
}
