/*
 * Holds one constant GUID-form string named ExportIdentifierKey.
 */
namespace NationalInstruments.Search
{
    public static class PaletteSearchButtonIdentifiers
    {
        public const string ExportIdentifierKey = "{414FAEA1-AAEE-47A8-95E9-9DA17D6D29C2}";
    }
}
