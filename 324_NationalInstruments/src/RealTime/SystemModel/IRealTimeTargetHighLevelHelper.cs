using NationalInstruments.RemoteNativeTarget.DataTypes;
using NationalInstruments.RemoteNativeTarget.SystemModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemModel;

namespace NationalInstruments.RealTime.SystemModel
{
    /// <summary>
    /// High-level catalog builder methods for RealTimeTarget and sub-kinds.
    /// </summary>
    public interface IRealTimeTargetHighLevelHelper : IHighLevelCatalogBuilderHelper
    {
        /// <summary>
        /// Adds a new x64 target.
        /// </summary>
        /// <param name="parent">Parent process, must be a Chassis or a Device.</param>
        /// <param name="realTimeTargetKind">Must derive from RealTimeTarget.</param>
        /// <param name="localizedAliasName">Should be a call to StringResources.<StringName>(this, CultureInfo.CurrentCulture).ToString()</param>
        /// <param name="processName">Full name of the process.</param>
        IProcess AddRealTimeLinuxX64Target(IProcess parent, KindInfo realTimeTargetKind, string localizedAliasName, string processName);

        /// <summary>
        /// Adds a new ARM target.
        /// </summary>
        /// <param name="parent">Parent process, must be a Chassis or a Device.</param>
        /// <param name="realTimeTargetKind">Must derive from RealTimeTarget.</param>
        /// <param name="localizedAliasName">Should be a call to StringResources.<StringName>(this, CultureInfo.CurrentCulture).ToString()</param>
        /// <param name="processName">Full name of the process.</param>
        IProcess AddRealTimeLinuxArmTarget(IProcess parent, KindInfo realTimeTargetKind, string localizedAliasName, string processName);

        /// <summary>
        /// Adds a new RealTimeTarget to a Chassis or Device.
        /// </summary>
        /// <param name="parent">Parent process, must be a Chassis or a Device.</param>
        /// <param name="realTimeTargetKind">Must derive from RealTimeTarget.</param>
        /// <param name="localizedAliasName">Should be a call to StringResources.<StringName>(this, CultureInfo.CurrentCulture).ToString()</param>
        /// <param name="processName">Full name of the process.</param>
        IProcess AddRealTimeTarget(IProcess parent, KindInfo realTimeTargetKind, string localizedAliasName, 
            string processName, TargetOperatingSystem operatingSystem, TargetProcessor processor);
    }
}
