/*
 * Supplies a fixed set of target runtime configuration properties instead of reading them from
 * anywhere. Each read of Properties builds eleven properties, one for every identifier except
 * Invalid, in the same order as the identifier enum. The properties are made with the
 * TargetRuntimeConfigurationProperty factory methods for boolean, string array and path values.
 */
using System.Collections.Generic;
using NationalInstruments.Restricted.RemoteNativeTarget.RemoteNativeTargetProtocol;

namespace NationalInstruments.Restricted.RemoteNativeTarget.Compiler
{
    /// <summary>
    /// This class is a temporary measure, in order to quickly support LV RT 13.0 without making the
    /// final changes that are planned.
    /// </summary>
    internal class HardcodedTargetRuntimeConfiguration : IProvideTargetRuntimeConfiguration
    {
        /// <summary>
        /// One array is shared by all five access-list properties. Because it is static readonly,
        /// every call hands the same instance to MakeStringArrayProperty, so a change to its
        /// contents would change all five properties at once.
        /// </summary>
        static readonly string[] _allAccessList = new[] { "+*" };

        public IEnumerable<TargetRuntimeConfigurationProperty> Properties
        {
            get
            {
                // A new array is built on every get, so a caller that changes the returned array
                // does not affect later reads. The path properties take their segments as separate
                // strings: four for the base path and three for the application path.
                return new[]
                {
                    TargetRuntimeConfigurationProperty.MakeBooleanProperty(TargetRuntimeConfigurationPropertyIdentifier.VIServerEnableTcp, false),
                    TargetRuntimeConfigurationProperty.MakeStringArrayProperty(TargetRuntimeConfigurationPropertyIdentifier.VIServerTcpAccessList, _allAccessList),
                    TargetRuntimeConfigurationProperty.MakeBooleanProperty(TargetRuntimeConfigurationPropertyIdentifier.VIServerTcpAccessIsParanoid, true),
                    TargetRuntimeConfigurationProperty.MakeStringArrayProperty(TargetRuntimeConfigurationPropertyIdentifier.VIServerVIAccessList, _allAccessList),
                    TargetRuntimeConfigurationProperty.MakeBooleanProperty(TargetRuntimeConfigurationPropertyIdentifier.RemoteFrontPanelServerEnabled, false),
                    TargetRuntimeConfigurationProperty.MakeStringArrayProperty(TargetRuntimeConfigurationPropertyIdentifier.RemoteFrontPanelTcpAccessList, _allAccessList),
                    TargetRuntimeConfigurationProperty.MakeStringArrayProperty(TargetRuntimeConfigurationPropertyIdentifier.RemoteFrontPanelVIAccessList, _allAccessList),
                    TargetRuntimeConfigurationProperty.MakeStringArrayProperty(TargetRuntimeConfigurationPropertyIdentifier.RtProtocolTcpAccessList, _allAccessList),
                    TargetRuntimeConfigurationProperty.MakePathProperty(TargetRuntimeConfigurationPropertyIdentifier.BaseVirtualInstrumentPath, "home", "lvuser", "natinst", "bin"),
                    TargetRuntimeConfigurationProperty.MakeBooleanProperty(TargetRuntimeConfigurationPropertyIdentifier.EnableFileSharing, true),
                    TargetRuntimeConfigurationProperty.MakePathProperty(TargetRuntimeConfigurationPropertyIdentifier.ApplicationPath, "c", "ni-rt", "startup"),
                };
            }
        }
   }
}
