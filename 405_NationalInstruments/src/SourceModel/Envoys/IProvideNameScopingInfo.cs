namespace NationalInstruments.SourceModel.Envoys
{
    // Written new (declared in no part; the caches of 079, 130 and 326 export factories of it): the envoy service that
    // tells how a target scope is named and shown.

    /// <summary>
    /// Tells how the target scope of an envoy is shown to the user.
    /// </summary>
    public interface IProvideNameScopingInfo
    {
        /// <summary>Gets the name the target scope is shown by.</summary>
        string TargetScopeDisplayName { get; }

        /// <summary>Gets whether the target scope is hidden from the user (it is not offered as a choice).</summary>
        bool IsTargetScopeHidden { get; }
    }
}
