/*
 * Single callback, OnFirstAttach, for an object that is notified when it is first attached.
 */
namespace NationalInstruments.Lumberjack.Providers.DAQmx.Model.Internal
{
    internal interface IFirstAttachNotificationService
    {
        void OnFirstAttach();
    }
}
