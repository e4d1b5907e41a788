/*
 * Builds the configuration pane for a PXI chassis. A data refresh is started but not awaited, and
 * the groups are then added inside one configuration-pane scope: chassis number, slot count and
 * system details always, then fan control, power supply and monitoring only when the content shows
 * support for them. Support checks and most values are read from the matching discovered content,
 * or from the diagram content itself when no match exists. The chassis number and monitoring
 * groups are given the diagram content instead, and each private helper adds one group through the
 * shared context.
 */
using System.Windows;
using NationalInstruments.Controls;
using NationalInstruments.Controls.Primitives;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.Design;
using NationalInstruments.MetaDiagram.Design;
using NationalInstruments.Pxi.Platform.Resources;
using NationalInstruments.Pxi.Platform.SystemManagement;
using NationalInstruments.Pxi.Platform.SystemModel;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemDiagram.Design;
using NationalInstruments.SystemManagement;

namespace NationalInstruments.Pxi.Platform.SystemDiagram.Design
{
    /// <summary>
    /// Add command content for a PXI chassis's configuration pane.
    /// </summary>
    internal sealed class PxiChassisCommandContentService : CommandContentService
    {
        public const double FanControlSubgroupWeight = .05;
        public const double PowerSupplySubgroupWeight = 0.06;

        public PxiChassisCommandContentService()
        {
        }

        /// <inheritdoc />
        protected override void CreateConfigurationPaneCommandContentCore(
            ICommandPresentationContext context,
            NationalInstruments.SourceModel.ISystemModelContent content)
        {
            // The refresh task is handed to AsyncHelpers.IgnoreAwait rather than awaited, so the
            // pane is built from the values the content holds at this moment and does not wait for
            // the refresh to finish.
            AsyncHelpers.IgnoreAwait(PxiDeploymentOperations.RefreshAllDataAsync(content), nameof(CreateConfigurationPaneCommandContentCore));
            using (context.AddConfigurationPaneContent())
            {
                // With no discovered match, the diagram content stands in, so every support check
                // below then reads the diagram's own values.
                var matchingDiscoveryContent = DiagramDiscoveryUtilities.FindMatchingDiscoveryContent(content) ?? content;
                AddChassisNumberCommands(context, content);
                AddSlotCountCommands(context);
                AddSystemDetailsCommands(context, matchingDiscoveryContent);

                // Fan and power groups are added in this order under the same device-details
                // group, each followed by its own separator.
                if (ChassisSupportsFanControl(matchingDiscoveryContent))
                {
                    AddFanControlCommands(context);
                }
                if (ChassisSupportsPowerSupplyMonitoring(matchingDiscoveryContent))
                {
                    AddPowerSupplyCommands(context, matchingDiscoveryContent);
                }
                if (ChassisSupportsMonitoring(matchingDiscoveryContent))
                {
                    AddMonitoringCommands(context, content);
                }
            }
        }

        #region ChassisNumber commands

        private static void AddChassisNumberCommands(ICommandPresentationContext context, NationalInstruments.SourceModel.ISystemModelContent content)
        {
            using (context.AddGroup(IdentityCommands.Group, CategoryLayoutFactory.ForConfigurationPane))
            {
                // If the hardware is discovered, we can allow the user to renumber. Otherwise, the chassis number is read-only.
                if (HardwareMatchmaker.GetMatchState(content).IsMatchedAny())
                {
                    // Limits the renumber text box to the range 1 to 255, built from unsigned
                    // values to match the UInt32 type given to the factory.
                    var chassisNumberRange = Range.Create(1u, 255u);
                    context.Add(PxiChassisNumberCommands.RenumberChassisCommand, new NumericTextBoxFactory(SolvaNia.UInt32, chassisNumberRange)
                    {
                        ShowButtons = false,
                    });
                }
                else
                {
                    // Unmatched hardware gets a labelled static text, whose text comes from the
                    // read-only command's update delegate.
                    context.Add(PxiChassisNumberCommands.ReadOnlyChassisNumberCommand, new StaticTextFactory() { CreateLabel = true });
                }
            }
        }

        #endregion ChassisNumber commands

        #region Fan commands

        private static bool ChassisSupportsFanControl(NationalInstruments.SourceModel.ISystemModelContent content)
        {
            // Support is decided by whether the fan mode value is set at all, not by what it
            // holds.
            return content.IsValueSet(PxiSymbols.PxiChassisFanModeUI);
        }

        private static void AddFanControlCommands(ICommandPresentationContext context)
        {
            // Uses the collapsed layout without margin, the same as the power supply group, so
            // both sections share one device-details group style.
            using (context.AddGroup(DeviceDetailsCommands.Group, CategoryLayoutFactory.ForConfigurationPaneCollapsedWithoutMargin))
            {
                using (context.AddGroup(PxiChassisFanControlCommands.FanControlSubgroup))
                {
                    context.Add(PxiChassisFanControlCommands.FanMode, ChoiceComboBoxFactory.ForConfigurationPane);
                    // Interval 10 sets the step of the manual RPM box to 10.
                    context.Add(PxiChassisFanControlCommands.FanManualRpm, new NumericTextBoxFactory(SolvaNia.UInt32)
                    {
                        Interval = 10u
                    });
                    // The negative top margin of 8 pulls the right-aligned range text up beneath
                    // the RPM box above it.
                    context.Add(PxiChassisFanControlCommands.FanManualRpmRange, new StaticTextFactory()
                    {
                        TextAlignment = TextAlignment.Right,
                        Margin = new SMThickness(0, -8, 0, 0)
                    });
                    context.Add(PxiChassisFanControlCommands.CoolingProfile, ChoiceComboBoxFactory.ForConfigurationPane);
                }
                // The separator is added inside the outer group but after the subgroup scope
                // closes, so it follows the whole fan subgroup.
                context.Add(
                    new NationalInstruments.Core.ShellCommandInstance(
                        NationalInstruments.Core.CommandHelpers.CreateAdjacentSeparator(PxiChassisFanControlCommands.FanControlSubgroup))
                );
            }
        }
        #endregion Fan commands

        #region PowerSupply commands

        private static bool ChassisSupportsPowerSupplyMonitoring(NationalInstruments.SourceModel.ISystemModelContent content)
        {
            // Power supply rows appear only when a bay count is present on the content.
            return content.IsValueSet(PxiSymbols.PxiChassisPowerSupplyBayCount);
        }

        private static void AddPowerSupplyCommands(ICommandPresentationContext context, NationalInstruments.SourceModel.ISystemModelContent discoveryContent)
        {
            using (context.AddGroup(DeviceDetailsCommands.Group, CategoryLayoutFactory.ForConfigurationPaneCollapsedWithoutMargin))
            {
                using (context.AddGroup(PxiChassisPowerSupplyCommands.PowerSupplySubgroup))
                {
                    context.Add(PxiChassisPowerSupplyCommands.Redundant, StaticTextFactory.ForConfigurationPane);
                    // If the bay count cannot be read as an int, only the redundancy row is shown;
                    // a count of zero or less also adds no bay rows.
                    if (discoveryContent.TryGetValue(PxiSymbols.PxiChassisPowerSupplyBayCount, out int powerSupplyBayCount))
                    {
                        // One wrapping factory is shared by every bay's state row, while the other
                        // rows use the standard pane factory.
                        StaticTextFactory staticTextFactory = new()
                        {
                            TextWrapping = TextWrapping.Wrap
                        };
                        // For a bay count of 2 this adds indexed groups 0 and 1, each holding a
                        // state, a maximum power and an intake temperature row.
                        for (int i = 0; i < powerSupplyBayCount; i++)
                        {
                            using (context.AddGroup(PxiChassisPowerSupplyCommands.BuildIndexedGroup(i)))
                            {
                                context.Add(PxiChassisPowerSupplyCommands.BuildState(i), staticTextFactory);
                                context.Add(PxiChassisPowerSupplyCommands.BuildMaximumPower(i), StaticTextFactory.ForConfigurationPane);
                                context.Add(PxiChassisPowerSupplyCommands.BuildIntakeTemperature(i), StaticTextFactory.ForConfigurationPane);
                            }
                        }
                    }
                }
                context.Add(
                    new NationalInstruments.Core.ShellCommandInstance(
                        NationalInstruments.Core.CommandHelpers.CreateAdjacentSeparator(PxiChassisPowerSupplyCommands.PowerSupplySubgroup))
                );
            }
        }
        #endregion PowerSupply commands

        #region Monitoring commands

        private static bool ChassisSupportsMonitoring(NationalInstruments.SourceModel.ISystemModelContent content)
        {
            // Monitoring needs the value to be true, not merely set, unlike the fan and power
            // checks.
            return content.CheckValueIsTrue(PxiSymbols.SupportsMonitoring);
        }

        private static void AddMonitoringCommands(ICommandPresentationContext context, NationalInstruments.SourceModel.ISystemModelContent content)
        {
            // The Chassis monitor type selects chassis data for the status button.
            SystemDocumentCommands.AddStatusButtonContent(context, content, Platform.SystemModel.MonitorDataTypes.Chassis);
        }

        #endregion Monitoring commands

        #region SlotCount commands

        private static void AddSlotCountCommands(ICommandPresentationContext context)
        {
            // The slot count goes in the same identity group as the chassis number and is always
            // read-only.
            using (context.AddGroup(IdentityCommands.Group, CategoryLayoutFactory.ForConfigurationPane))
            {
                context.Add(PxiChassisSlotCountCommands.ReadOnlySlotCount, StaticTextFactory.ForConfigurationPane);
            }
        }

        #endregion SlotCount commands

        #region System Details commands

        private static void AddSystemDetailsCommands(ICommandPresentationContext context, NationalInstruments.SourceModel.ISystemModelContent discoveryContent)
        {
            using (context.AddGroup(DeviceDetailsCommands.Group, CategoryLayoutFactory.ForConfigurationPane))
            {
                // A value of -1 hides the row, as it does for the internal oscillator check below.
                if (discoveryContent.CheckValue(PxiSymbols.PxiClock10Source, (int value) => value != -1))
                {
                    context.Add(PxiChassisSystemDetailsCommands.PxiClock10Source, StaticTextFactory.ForConfigurationPane);
                }

                if (discoveryContent.CheckValue(PxiSymbols.InternalOscillator, (int value) => value != -1))
                {
                    context.Add(PxiChassisSystemDetailsCommands.InternalOscillatorCommand, StaticTextFactory.ForConfigurationPane);
                }
            }
        }

        #endregion System Details commands
    }
}
