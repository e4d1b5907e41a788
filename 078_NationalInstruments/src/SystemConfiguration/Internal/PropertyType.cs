/*
 * Names the kinds of value a property holds, each with an explicit integer, and none is set to 5.
 */
namespace NationalInstruments.SystemConfiguration.Internal
{
    internal enum PropertyType
    {
        Bool = 1,
        Int = 2,
        UInt = 3,
        Double = 4,
        String = 6,
        Timestamp = 7
    }
}
