namespace NationalInstruments.Core
{
    /// <summary>
    /// Decides when scheduled activities are deferred.
    /// </summary>
    public interface IActivityDeferralManager
    {
    }
}
