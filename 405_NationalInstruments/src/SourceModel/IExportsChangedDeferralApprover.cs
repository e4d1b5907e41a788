namespace NationalInstruments.SourceModel
{
    // Written new (no part declares it): 309's type and control definitions and their envoy's referenced-file service
    // say through it whether the exports-changed notifications of their definition wait (the caches of 008 and 113
    // list the service under this name).

    /// <summary>
    /// Says whether the exports-changed notifications of a definition are to wait for now.
    /// </summary>
    public interface IExportsChangedDeferralApprover
    {
        /// <summary>Gets whether the definition's exports-changed notifications wait.</summary>
        bool ShouldDeferExportsChangedNotifications { get; }
    }
}
