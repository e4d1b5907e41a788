/*
 * Two states for whether an item is top level; zero, NotTopLevel, is the default.
 */
namespace NationalInstruments.Dfir.Component
{
    public enum TopLevelState
    {
        NotTopLevel = 0,
        TopLevel = 1,
    }
}
