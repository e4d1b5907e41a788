/*
 * Two states for whether something is exported; the zero value, NotExported, is the default.
 */
namespace NationalInstruments.Dfir.Component
{
    public enum ExportedState
    {
        NotExported = 0,
        Exported = 1,
    }
}
