namespace NationalInstruments.DataInfrastructure
{
    /// <summary>How a trait query's scope relates to the scopes of the traits it finds.</summary>
    public enum ScopeComparison
    {
        /// <summary>The trait's scope equals the query's.</summary>
        Equals = 0,

        /// <summary>The trait's scope overlaps the query's.</summary>
        Overlaps = 1,

        /// <summary>The query's scope contains the trait's.</summary>
        Contains = 2,

        /// <summary>The query's scope is contained by the trait's.</summary>
        ContainedBy = 3,
    }
}
