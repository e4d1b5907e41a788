/*
 * Internal contract whose single method invalidates a data store, taking no arguments.
 */
namespace NationalInstruments.DataValues
{
    internal interface IHistoryDataStore
    {
        void InvalidateDataStore();
    }
}
