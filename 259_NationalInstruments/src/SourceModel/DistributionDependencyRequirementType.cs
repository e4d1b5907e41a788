namespace NationalInstruments.SourceModel
{
    /// <summary>
    /// What kind of dependency a distribution has on a package: the control file section it is written in (Depends,
    /// Recommends, Suggests). Written new (declared in no part) from its callers: the control file writer names the
    /// three kinds, the dependency content its default (a required dependency) and the distribution definition an
    /// optional one (recommended: installed with the package when it can be, without failing the install).
    /// </summary>
    public enum DistributionDependencyRequirementType
    {
        Required = 0,
        Recommended,
        Suggested,

        Default = Required,
        Optional = Recommended,
    }
}
