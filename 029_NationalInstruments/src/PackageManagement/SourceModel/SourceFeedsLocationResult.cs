using System.Collections.Generic;

namespace NationalInstruments.PackageManagement.SourceModel
{
    /// <summary>
    /// The feed located for each package of a dependency calculation, by package name; attached as a service to the
    /// <see cref="PackageDependencyCalculationResult"/> by <see cref="LocateSourceFeedsTransform"/>.
    /// </summary>
    public sealed class SourceFeedsLocationResult : Dictionary<string, FeedConfiguration>
    {
    }
}
