/*
 * Control whose mode is set by a flag; true selects edit mode.
 */
namespace NationalInstruments.GuidedHelpFramework.Interfaces
{
    public interface ISimpleControl
    {
        void SetMode(bool editMode);
    }
}
