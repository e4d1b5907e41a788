/*
 * Exposes an object that SimpleControlType.CreateControl hands to controls accepting it.
 */
namespace NationalInstruments.GuidedHelpFramework.Interfaces
{
    public interface IProvideInitObject
    {
        object InitObject { get; }
    }
}
