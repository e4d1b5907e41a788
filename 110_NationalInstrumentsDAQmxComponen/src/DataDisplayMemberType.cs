/*
 * Two member kinds: Method is 0 and Property is 1, by declaration order.
 */
namespace NationalInstruments.DAQmx.ComponentModel.Design
{
    internal enum DataDisplayMemberType
    {
        Method,
        Property
    }
}
