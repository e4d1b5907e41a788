/*
 * Read-only name, help key, image path and numeric weight; SimpleControlType has matching settable
 * properties.
 */
namespace NationalInstruments.GuidedHelpFramework.Interfaces
{
    public interface ISimpleControlButtonSelectorsType
    {
        string Name { get; }

        string ContextHelpKey { get; }

        string SelectorImagePath { get; }

        double Weight { get; }
    }
}
