/*
 * Supplies, for envoys bound to the system management definition type, a behavior strategy that
 * decides whether content may be removed from its hardware detection mode.
 */
using System.ComponentModel.Composition;
using NationalInstruments.Restricted.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.SystemModel.Envoys;
using NationalInstruments.SystemManagement;

namespace NationalInstruments.Restricted.SystemDiagram.SourceModel
{
    [ExportEnvoyServiceFactory(typeof (FacadeBehaviorStrategy))]
    [BindsToModelDefinitionType("SystemManagementDefinition")]
    internal class SystemManagementFacadeBehaviorStrategyFactory : EnvoyServiceFactory
    {
        protected override EnvoyService CreateService()
        {
            return new SystemManagementFacadeBehaviorStrategy();
        }

        /// <summary>
        /// Strategy which is used if the system management domain is in use.
        /// </summary>
        private class SystemManagementFacadeBehaviorStrategy : FacadeBehaviorStrategy
        {
            /// <inheritdoc />
            public override bool CanRemove(ISystemModelContent content)
            {
                // Content with no detection value counts as Automatic and falls to the default
                // case. Assisted content is removable only when it reports delete support. Manual
                // content always is, and every other mode is not.
                switch (content.GetHardwareDetectionOrDefault(HardwareDetection.Automatic))
                {
                    case HardwareDetection.Assisted:
                        return content.CheckValueIsTrue(DiscoverySymbols.SupportsItemDelete);
                    case HardwareDetection.Manual:
                        return true;
                    default:
                        return false;
                }
            }
        }
    }
}
