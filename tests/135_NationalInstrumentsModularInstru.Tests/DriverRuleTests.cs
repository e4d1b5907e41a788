/*
 * Tests static conversions and value equality of the driver's types that need no instrument or
 * session. These cover enum mappings, warning codes, terminal names compared without regard to
 * case, hashing of cached and fetched results, and uniqueness of attribute numbers.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using NationalInstruments.ModularInstruments.ZalvaRen.Internal;
using NationalInstruments.ModularInstruments.ZalvaRen.Restricted;
using Xunit;

namespace NationalInstruments.ModularInstruments.ZalvaRen.Tests
{
    /// <summary>The rules the driver's calls rest on: enum conversions, warnings, terminals, attribute numbers and cached results.</summary>
    public class DriverRuleTests
    {
        /// <summary>
        /// Each row checks both directions, so a mapping that is not its own inverse fails even
        /// when one direction is right.
        /// </summary>
        [Theory]
        [InlineData(Ivi.DCPwr.MeasurementType.Current, DCPowerMeasurementType.Current)]
        [InlineData(Ivi.DCPwr.MeasurementType.Voltage, DCPowerMeasurementType.Voltage)]
        public void IviMeasurementTypesMapByNameBothWays(Ivi.DCPwr.MeasurementType iviValue, DCPowerMeasurementType driverValue)
        {
            Assert.Equal(driverValue, DCPowerEnumConverter.ConvertToSpecificDriverEnum(iviValue));
            Assert.Equal(iviValue, DCPowerEnumConverter.ConvertToIviEnum(driverValue));
        }

        [Theory]
        [InlineData(Ivi.DCPwr.OutputState.ConstantVoltage, DCPowerMeasurementOutputState.ConstantVoltage)]
        [InlineData(Ivi.DCPwr.OutputState.ConstantCurrent, DCPowerMeasurementOutputState.ConstantCurrent)]
        public void IviOutputStatesMapByNameBothWays(Ivi.DCPwr.OutputState iviValue, DCPowerMeasurementOutputState driverValue)
        {
            Assert.Equal(driverValue, DCPowerEnumConverter.ConvertToSpecificDriverEnum(iviValue));
            Assert.Equal(iviValue, DCPowerEnumConverter.ConvertToIviEnum(driverValue));
        }

        [Fact]
        public void PowerLineFrequenciesAreTheirHertz()
        {
            // The property sends (double)(int)value to the driver and casts the driver's hertz back.
            Assert.Equal(50, (int)DCPowerMeasurementPowerLineFrequency.Fifty);
            Assert.Equal(60, (int)DCPowerMeasurementPowerLineFrequency.Sixty);
        }

        [Fact]
        public void DriverWarningsGetTheirCodeAndUnknownOnesTheUnexpectedCode()
        {
            // The first code is one the driver's warning type recognises. 12345 is not, so it
            // falls to UnexpectedDriverWarningCode, and its text ends with ": " followed by the
            // given text.
            DCPowerWarning overRange = DCPowerWarning.CreateWarning(1073364992L, "over range");
            DCPowerWarning unknown = DCPowerWarning.CreateWarning(12345L, "other");

            Assert.Equal(DCPowerWarning.MeasurementOverRangeWarningCode, overRange.Code);
            Assert.Equal(DCPowerWarning.UnexpectedDriverWarningCode, unknown.Code);
            Assert.EndsWith(": other", unknown.Text);
        }

        [Fact]
        public void AWarningComparedByCodeAloneIsUnequalToNoWarning()
        {
            DCPowerWarning warning = DCPowerWarning.CreateWarning(1073364992L, "over range");

            // Passing true compares by code alone, and a null warning gives false instead of
            // throwing.
            Assert.False(warning.Equals(null, true));
            // Two warnings with the same code but different texts are equal under the code-only
            // comparison.
            Assert.True(warning.Equals(DCPowerWarning.CreateWarning(1073364992L, "other text"), true));
        }

        [Fact]
        public void CachedResultsWithEqualContentsAreOneSetEntry()
        {
            // Each CachedResult call makes new arrays, so the set can only match through
            // GetHashCode and Equals that compare contents, not references.
            var set = new HashSet<DCPowerCachedLCRMeasurementResult> { CachedResult() };

            // This checks the == operator separately, since the set only uses Equals and
            // GetHashCode.
            Assert.True(CachedResult() == CachedResult());
            Assert.Contains(CachedResult(), set);
            // HashSet.Add returns false when an equal element is already present.
            Assert.False(set.Add(CachedResult()));
        }

        private static DCPowerCachedLCRMeasurementResult CachedResult()
        {
            return new DCPowerCachedLCRMeasurementResult(new ulong[] { 1, 2 }, new[] { 3 }, new[] { 4 }, new NILCRMeasurement[2]);
        }

        [Fact]
        public void TerminalsReadBackFromTheDriverEqualTheNamedOnesWhateverTheCase()
        {
            // FromString on the lower-case name must give a value equal to the named terminal, and
            // an empty string gives None.
            Assert.True(DCPowerDigitalEdgeStartTriggerInputTerminal.FromString("pxi_trig0") == DCPowerDigitalEdgeStartTriggerInputTerminal.PxiTriggerLine0);
            Assert.True(DCPowerDigitalEdgeStartTriggerInputTerminal.FromString(string.Empty) == DCPowerDigitalEdgeStartTriggerInputTerminal.None);
        }

        [Fact]
        public void ATerminalReadBackInAnotherCaseFindsTheNamedOneInASet()
        {
            var set = new HashSet<DCPowerMeasureCompleteEventOutputTerminal> { DCPowerMeasureCompleteEventOutputTerminal.PxiTriggerLine0 };

            // Finding the value in a set also needs the hash code to ignore case, not just Equals.
            Assert.Contains(DCPowerMeasureCompleteEventOutputTerminal.FromString("pxi_trig0"), set);
        }

        [Fact]
        public void FetchResultsWithEqualContentsAreOneSetEntry()
        {
            var set = new HashSet<DCPowerFetchResult> { new DCPowerFetchResult(new[] { 1.5 }, new[] { 0.25 }, new[] { true }) };

            Assert.False(set.Add(new DCPowerFetchResult(new[] { 1.5 }, new[] { 0.25 }, new[] { true })));
        }

        [Fact]
        public void NoTwoAttributesShareANumberButTheBaseAndPowerSource()
        {
            // GetRawConstantValue throws for any public static field that is not a constant, so
            // every such field must be const. GroupBy keeps only the numbers that occur more than
            // once.
            var shared = typeof(DCPowerPropertyId).GetFields(BindingFlags.Public | BindingFlags.Static)
                .Select(field => (int)field.GetRawConstantValue())
                .GroupBy(id => id).Where(g => g.Count() > 1).Select(g => g.Key);

            // The only repeated number allowed is Base's value, so any other duplicate makes the
            // sequence longer and fails the test.
            Assert.Equal(new[] { (int)DCPowerPropertyId.Base }, shared);
        }
    }
}
