using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.Restricted.RealTime.IpkPackageBuilder
{
    /// <summary>
    /// Represents the priority of a package to be installed.
    /// </summary>
    public enum IpkPackagePriority
    {
        /// <summary>
        /// Required.
        /// </summary>
        Required,
        /// <summary>
        /// Important.
        /// </summary>
        Important,
        /// <summary>
        /// Standard.
        /// </summary>
        Standard,
        /// <summary>
        /// Optional.
        /// </summary>
        Optional,
        /// <summary>
        /// Extra.
        /// </summary>
        Extra,
        /// <summary>
        /// Optional.
        /// </summary>
        Default = Optional
    }
}
