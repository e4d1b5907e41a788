/*
 * Checks that the public filter, option and measurement enums reach the driver as the right
 * internal codes through Module1's converters. The filter tests OR public flags together and
 * compare the result with an OR of DisplayFilter members or literal bits. The save-option test
 * compares raw flag words. The last test checks that some public enums share numbers with their
 * driver counterparts and that driver values convert back.
 */
using System;
using NationalInstruments.DAQmx;
using NationalInstruments.DAQmx.Internal;
using ApiInternal = NationalInstruments.DAQmx.Api.Internal;
using Xunit;

namespace NationalInstruments.DAQmx.Tests
{
    /// <summary>The public filter and option enums as the driver calls receive them.</summary>
    public class MappingTests
    {
        [Fact]
        public void PhysicalChannelTypesAndAccess_MapBitForBitToTheDriversDisplayFilter()
        {
            // Device.GetPhysicalChannels ORs the two public enums into one internal filter.
            var filters = (PhysicalChannelFilters)((int)PhysicalChannelTypes.DIPort | (int)PhysicalChannelAccess.ExtCommon);
            Assert.Equal(ApiInternal.DisplayFilter.PhysChanIOTypeDIPort | ApiInternal.DisplayFilter.PhysChanCategoryExtCommon,
                Module1.ToDisplayFilter(filters));

            var all = (PhysicalChannelFilters)((int)PhysicalChannelTypes.All | (int)PhysicalChannelAccess.All);
            // Both All members together equal the combined enum's own All, so the combined filter
            // has no bit outside the two public enums.
            Assert.Equal(PhysicalChannelFilters.All, all);
            // The expected value is written as literal bits, so the test fixes the exact driver
            // word and not just the member names.
            Assert.Equal((ApiInternal.DisplayFilter)(511 | 8192 | 16384 | 32768), Module1.ToDisplayFilter(all));
            // None converts to the driver's no-filter value, not to a partial mask.
            Assert.Equal(ApiInternal.DisplayFilter.DisplayFilterNone, Module1.ToDisplayFilter(PhysicalChannelFilters.None));
        }

        [Fact]
        public void TerminalSwitchAndChannelFilters_MapToTheirCategories()
        {
            // TerminalTypes flags are cast straight to TerminalFilters; each flag converts to its
            // own terminal category.
            Assert.Equal(ApiInternal.DisplayFilter.TerminalCategoryBasic | ApiInternal.DisplayFilter.TerminalCategoryPrivate,
                Module1.ToDisplayFilter((TerminalFilters)(TerminalTypes.Basic | TerminalTypes.Private)));
            Assert.Equal(ApiInternal.DisplayFilter.SwitchCategoryTopology, Module1.ToDisplayFilter(SwitchFilters.Topology));
            Assert.Equal(ApiInternal.DisplayFilter.ChannelIOTypeCI | ApiInternal.DisplayFilter.ChannelIOTypeDO,
                Module1.ToDisplayFilter(VirtualChannelFilters.CI | VirtualChannelFilters.DO));
        }

        [Fact]
        public void SaveOptions_BecomeTheDriversFlagBits()
        {
            // Default converts to a word with no flag bits set.
            Assert.Equal(0u, Module1.ToSaveOptionsFlags(SaveOptions.Default));
            // Two options ORed give 5 while editing alone gives 2, so each option contributes its
            // own bits to one driver word.
            Assert.Equal(5u, Module1.ToSaveOptionsFlags(SaveOptions.OverwriteExisting | SaveOptions.AllowInteractiveDeletion));
            Assert.Equal(2u, Module1.ToSaveOptionsFlags(SaveOptions.AllowInteractiveEditing));
        }

        [Fact]
        public void PublicEnums_CarryTheDriverCodesTheyAreCastTo()
        {
            // The numeric codes are compared directly, so a public value can be cast to the driver
            // code and back without conversion.
            Assert.Equal((int)ApiInternal.AIMeasurementType.Thermocouple, (int)AIMeasurementType.Thermocouple);
            Assert.Equal((int)ApiInternal.ThermocoupleType1.K, (int)AIThermocoupleType.K);
            // The reverse direction, from driver value to public enum, goes through Module1's
            // converters.
            Assert.Equal(AIMeasurementType.Rtd, Module1.ToAIMeasurementType(ApiInternal.AIMeasurementType.Rtd));
            Assert.Equal(SampleQuantityMode.FiniteSamples, Module1.ToSampleQuantityMode(ApiInternal.AcquisitionType.FiniteSamples));
            Assert.Equal(DigitalPowerUpState.Tristate, Module1.ToDigitalPowerUpState(ApiInternal.PowerUpStates.Tristate));
        }
    }
}
