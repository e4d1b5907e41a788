/*
 * Factory for AbstractSimpleData instances; SimpleDataType<T> implements it through the
 * composition host.
 */
namespace NationalInstruments.GuidedHelpFramework.Interfaces
{
    public interface ISimpleDataType
    {
        AbstractSimpleData CreateData();
    }
}
