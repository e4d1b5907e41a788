/*
 * Internal enumeration that separates UI-thread activities from thread-pool activities.
 */
namespace NationalInstruments.Core
{
    internal enum ActivitiesType
    {
        UI,
        ThreadPool,
    }
}
