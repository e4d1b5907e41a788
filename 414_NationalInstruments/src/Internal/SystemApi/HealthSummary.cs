namespace NationalInstruments.Internal.SystemApi
{
    /// <summary>
    /// Represents one of potentially several operator summary classifications for the overall health of a system.
    /// </summary>
    public enum HealthSummary 
    { 
        /// <summary>
        /// Health is unknown or indeterminate.
        /// </summary>
        Unknown         = -1, 

        /// <summary>
        /// Health summary is nominal and acceptable.
        /// </summary>
        Normal          = 0, 

        /// <summary>
        /// Health summary is nominal but the likelihood of out-of-spec operation is close.
        /// </summary>
        NearOutOfSpec   = 1, 

        /// <summary>
        /// Health summary is out of spec.
        /// </summary>
        OutOfSpec       = 2, 

        /// <summary>
        /// The health of the system has some risk of damaging itself or other components.
        /// </summary>
        RiskOfDamage    = 3,
    };
}
