/*
 * Settable name, help key and image path plus a factory method that creates an ISimpleControl.
 */
namespace NationalInstruments.GuidedHelpFramework.Interfaces
{
    public interface ISimpleControlType
    {
        string Name { get; set; }

        string ContextHelpKey { get; set; }

        string SelectorImagePath { get; set; }

        ISimpleControl CreateControl();
    }
}
