/*
 * Keeps PXI chassis model content and the system API property bag in step in both directions.
 * UpdateContentFromBag copies the chassis number and the monitoring, fan, cooling, clock, power
 * supply and trigger port attributes into model symbols, converting each raw value with a lambda.
 * ApplyChangeToBag goes the other way. A Read only derives the link name from the driver alias.
 * Update and Create write the chassis number and, under conditions, the fan and cooling settings.
 * Only Update, Create and Read are accepted for deployment.
 */
using System.Text.RegularExpressions;
using NationalInstruments.Pxi.Platform.SystemModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemApi;
using NationalInstruments.SystemApi.SystemManagement;
using NationalInstruments.SystemManagement;
using NationalInstruments.Pxi.SystemModel;

namespace NationalInstruments.Restricted.Pxi.Platform.SystemManagement
{
    /// <summary>
    /// Class that handles updating PXI chassis models when modifications are applied to attributes
    /// </summary>
    internal class PxiChassisResourceChangeService : SystemApiResourceChangeService
    {
        /// <summary>
        /// Update model based on attributes 
        /// </summary>
        protected override void UpdateContentFromBag(ISystemApiBackEnd backEnd, ISystemModelContent content, IReadOnlyPropertyBag bag, IDiscoveryModificationContext context)
        {
            // Each call names the bag attribute, the target symbol and a conversion of the raw bag
            // value to the symbol's type.
            context.UpdateSymbolFromBag(bag, PxiAttributeTag.PxiChassisNumber, PxiSymbols.PxiChassisNumber, content, x => (uint)x);
            context.UpdateSymbolFromBag(bag, PxiAttributeTag.SupportsMonitoring, PxiSymbols.SupportsMonitoring, content, x => (bool)x);

            context.UpdateSymbolFromBag(bag, PxiAttributeTag.SupportedFanModesUI, PxiSymbols.PxiChassisSupportedFanModesUI, content, x => (uint)x);
            context.UpdateSymbolFromBag(bag, PxiAttributeTag.FanModeUI, PxiSymbols.PxiChassisFanModeUI, content, x => (uint)x);
            context.UpdateSymbolFromBag(bag, PxiAttributeTag.FanUserRpm, PxiSymbols.PxiChassisFanManualRpm, content, x => (uint)x);
            context.UpdateSymbolFromBag(bag, PxiAttributeTag.FanManualRpmLowerBound, PxiSymbols.PxiChassisFanManualRpmLowerBound, content, x => (uint)x);
            context.UpdateSymbolFromBag(bag, PxiAttributeTag.FanManualRpmUpperBound, PxiSymbols.PxiChassisFanManualRpmUpperBound, content, x => (uint)x);

            context.UpdateSymbolFromBag(bag, PxiAttributeTag.SupportedCoolingProfilesUI, PxiSymbols.PxiChassisSupportedCoolingProfilesUI, content, x => (uint)x);
            context.UpdateSymbolFromBag(bag, PxiAttributeTag.CoolingProfileUI, PxiSymbols.PxiChassisCoolingProfileUI, content, x => (uint)x);

            context.UpdateSymbolFromBag(bag, PxiAttributeTag.PxiClock10Source, PxiSymbols.PxiClock10Source, content, x => (int)x);

            context.UpdateSymbolFromBag(bag, PxiAttributeTag.PxiInternalOscillator, PxiSymbols.InternalOscillator, content, x => (int)x);

            // The bay count is updated before the three per-bay series below, which pass
            // PowerSupplyBayCount as their count tag.
            context.UpdateSymbolFromBag(bag, PxiAttributeTag.PowerSupplyBayCount, PxiSymbols.PxiChassisPowerSupplyBayCount, content, x => (int)x);
            // Redundancy is stored as a boolean taken from a numeric value: any nonzero value
            // becomes true.
            context.UpdateSymbolFromBag(bag, PxiAttributeTag.PowerSuppliesRedundant, PxiSymbols.PxiChassisPowerSupplyRedundant, content, x => x != 0);
            context.UpdateSymbolFromBag(bag, PxiAttributeTag.PowerSupplyState0, PxiAttributeTag.PowerSupplyBayCount,
                PxiSymbols.PxiChassisPowerSupplyStates, content, x => (uint)x);
            context.UpdateSymbolFromBag(bag, PxiAttributeTag.PowerSupplyMaximumPower0, PxiAttributeTag.PowerSupplyBayCount,
                PxiSymbols.PxiChassisPowerSupplyMaximumPowers, content, x => (uint)x);
            context.UpdateSymbolFromBag(bag, PxiAttributeTag.PowerIntakeTemp0, PxiAttributeTag.PowerSupplyBayCount,
                PxiSymbols.PxiChassisPowerSupplyIntakeTemperatures, content, x => (double)x);

            // As with the power supplies, the port count comes first, and the alias, name and
            // state series use HighDensityTrigPortCount as their count.
            context.UpdateSymbolFromBag(bag, PxiAttributeTag.HighDensityTrigPortCount, PxiSymbols.PxiChassisHighDensityTriggerPortCount, content, x => (uint)x);
            context.UpdateSymbolFromBag(bag, PxiAttributeTag.HighDensityTrigPortRemoteDeviceAlias0, PxiAttributeTag.HighDensityTrigPortCount,
                PxiSymbols.PxiChassisHighDensityTriggerPortRemoteDeviceAliases, content, x => (string)x);
            context.UpdateSymbolFromBag(bag, PxiAttributeTag.HighDensityTrigPortName0, PxiAttributeTag.HighDensityTrigPortCount,
                PxiSymbols.PxiChassisHighDensityTriggerPortNames, content, x => (string)x);
            context.UpdateSymbolFromBag(bag, PxiAttributeTag.HighDensityTrigPortState0, PxiAttributeTag.HighDensityTrigPortCount,
                PxiSymbols.PxiChassisHighDensityTriggerPortStates, content, x => (uint)x);
        }

        /// <summary>
        /// Update, create and read modes are supported for this symbol. Different controllers require or ignore certain properties for configuration.
        /// </summary>
        protected override bool SupportsChangeModeForDeployment(ResourceChangeMode mode)
        {
            // Any mode other than these three returns false.
            return mode == ResourceChangeMode.Update || mode == ResourceChangeMode.Create || mode == ResourceChangeMode.Read;
        }

        /// <summary>
        /// Update attributes based on model
        /// </summary>
        protected override void ApplyChangeToBag(ISystemApiBackEnd backEnd, ResourceChangeDescriptor changeDescriptor, PropertyBag bag, IResourceChangeContext context)
        {
            // Read mode writes nothing from the model; it only derives ProvidesLinkName for a
            // chassis whose bag has a driver alias, then returns.
            if (changeDescriptor.Mode == ResourceChangeMode.Read)
            {
                if (changeDescriptor.Content.IsKind<PxiChassisKind>() && bag.ContainsProperty(AttributeTag.DriverUserAlias0))
                {
                    // Regex.Match searches the whole alias, so "PXIChassis3" gives "PXI3",
                    // "MyPXIChassis12" gives "PXI12", and an alias without the pattern gives an
                    // empty link name.
                    var match = Regex.Match((string)bag[AttributeTag.DriverUserAlias0], "PXIChassis(\\d+)");
                    bag[AttributeTag.ProvidesLinkName] = match.Success ? "PXI" + match.Groups[1].Value : string.Empty;

                    // Clearing the changed flags leaves the alias and the bus type unmarked as
                    // modified after the read.
                    bag.SetPropertyChanged(AttributeTag.DriverUserAlias0, false);
                    bag.SetPropertyChanged(AttributeTag.ConnectsToBusType, false);
                }

                return;
            }

            var symbolbase = changeDescriptor.Content;
            // The chassis number is written in both Update and Create; the fan and cooling writes
            // that follow pass a condition that is false in Create.
            bag.UpdateBagFromChangeDescriptor(PxiAttributeTag.PxiChassisNumber, PxiSymbols.PxiChassisNumber, changeDescriptor, x => (SysProperty) x);
            // Fan mode is written only in Update mode, and only when the model's supported fan
            // modes mask has at least two bits set.
            bag.UpdateBagFromChangeDescriptor(PxiAttributeTag.FanModeUI, PxiSymbols.PxiChassisFanModeUI, changeDescriptor, x => (SysProperty)x,
                changeDescriptor.Mode == ResourceChangeMode.Update &&
                symbolbase.CheckValue(PxiSymbols.PxiChassisSupportedFanModesUI, x => SupportsMultipleModes(x)));

            // The manual RPM is written only in Update mode, when the model's fan mode equals 4u.
            var setFanUserRpm = changeDescriptor.Mode == ResourceChangeMode.Update &&
                symbolbase.CheckValue(PxiSymbols.PxiChassisFanModeUI, v => v == 4u);
            bag.UpdateBagFromChangeDescriptor(PxiAttributeTag.FanUserRpm, PxiSymbols.PxiChassisFanManualRpm, changeDescriptor, x => (SysProperty)x,
                setFanUserRpm);
            // Cooling profile follows the same rule as fan mode, checked against the supported
            // cooling profiles mask.
            bag.UpdateBagFromChangeDescriptor(PxiAttributeTag.CoolingProfileUI, PxiSymbols.PxiChassisCoolingProfileUI, changeDescriptor, x => (SysProperty)x,
                changeDescriptor.Mode == ResourceChangeMode.Update &&
                symbolbase.CheckValue(PxiSymbols.PxiChassisSupportedCoolingProfilesUI, x => SupportsMultipleModes(x)));
        }

        /// <summary>
        /// property &amp; (property - 1) clears the lowest set bit, so the result is true only when
        /// two or more bits are set: 0 and 4 give false, while 6 gives true because 6 &amp; 5 is 4.
        /// </summary>
        private static bool SupportsMultipleModes(uint property)
        {
            return property != 0 && (property & (property - 1)) != 0;
        }
    }
}
