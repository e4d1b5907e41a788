namespace NationalInstruments.SourceModel
{
    /// <summary>
    /// How a distribution's dependency constrains the version of the package it depends on: the relation written before
    /// the version in the package's control file (none: any version). Written new (declared in no part) from its callers:
    /// the control file writer names the relations, the distribution definition and its dependency content the names
    /// they set (Latest: no constraint, so the latest version; ExactBuild: the version the package has; HigherOrEqual:
    /// that version or a later one). Its display strings are this assembly's (NationalInstruments_SourceModel_...).
    /// </summary>
    public enum DistributionDependencyVersionRequirement
    {
        None = 0,
        EqualTo,
        GreaterThanOrEqualTo,
        GreaterThan,
        LessThanOrEqualTo,
        LessThan,

        Latest = None,
        ExactBuild = EqualTo,
        HigherOrEqual = GreaterThanOrEqualTo,
    }
}
