namespace NationalInstruments.RealTime.SystemModel
{
    /// <summary>
    /// The envoy service that follows a real-time target's session status and disconnects the target when it may no
    /// longer connect (the service the real-time target registration listener's factory exports).
    /// </summary>
    public interface IRealTimeTargetRegistrationListenerService
    {
    }
}
