/*
 * Checks the tables that map the names of trigger inputs, advanced outputs, route connectors and
 * bus lines to the integer codes the driver takes. Each table maps names to codes and codes back
 * to names. A name outside a table throws ValueNotSupportedException, worded for a property or for
 * a parameter depending on which table is called.
 */
using Ivi.Driver;
using NationalInstruments.ModularInstruments.GaldaLor.Internal;
using Xunit;

namespace NationalInstruments.ModularInstruments.GaldaLor.Tests
{
    /// <summary>The names of trigger inputs, advanced outputs and their routes, and the codes the driver takes for them.</summary>
    public class MappingTests
    {
        [Theory]
        [InlineData("Immediate", 1)]
        [InlineData("SoftwareTrigger", 3)]
        [InlineData("Ttl0", 111)]
        [InlineData("PxiStar", 125)]
        [InlineData("FrontConnectorModule12", 1052)]
        public void TriggerInputNamesAndCodesRoundTrip(string name, int code)
        {
            // Both directions are checked so each row stays one to one.
            Assert.Equal(code, SwitchScanTriggerInputMapping.GetTriggerInputIntValueFromStringKey(name));
            Assert.Equal(name, SwitchScanTriggerInputMapping.GetTriggerInputStringValueFromIntKey(code));
        }

        [Theory]
        [InlineData("None", 0)]
        [InlineData("External", 2)]
        [InlineData("Ttl7", 118)]
        [InlineData("RearConnectorModule1", 1021)]
        public void AdvancedOutputNamesAndCodesRoundTrip(string name, int code)
        {
            Assert.Equal(code, SwitchScanAdvancedOutputMapping.GetAdvancedOutputIntValueFromStringKey(name));
            Assert.Equal(name, SwitchScanAdvancedOutputMapping.GetAdvancedOutputStringValueFromIntKey(code));
        }

        [Fact]
        public void ATriggerInputIsNoAdvancedOutput()
        {
            // Immediate and SoftwareTrigger start a scan; they are no line a scan can advance on.
            var e = Assert.Throws<ValueNotSupportedException>(() => SwitchScanAdvancedOutputMapping.GetAdvancedOutputIntValueFromStringKey(SwitchScanTriggerInput.Immediate));

            // The advanced output table reports the failure as a property value, not a parameter.
            Assert.Equal("GaldaLor: The property value is not supported.", e.Message);
        }

        [Fact]
        public void AnUnknownRouteConnectorIsRejectedWithItsParameterName()
        {
            // Ttl0 is a bus line, not a connector, so the connector table refuses it.
            var e = Assert.Throws<ValueNotSupportedException>(() => SwitchScanTriggerInputConnectorMapping.GetTriggerInputConnectorIntValueFromStringKey("Ttl0"));

            Assert.Contains("The parameter value is not supported.", e.Message);
            // The parameter name ends the message in the format ArgumentException uses.
            Assert.EndsWith("Parameter name: triggerInputConnector", e.Message);
        }

        [Fact]
        public void RouteConnectorsAndBusLinesHaveTheirCodes()
        {
            // Front is 1001 and rear is 1000; the bus line Ttl0 has the same code, 111, as the
            // trigger input Ttl0.
            Assert.Equal(1001, SwitchScanTriggerInputConnectorMapping.GetTriggerInputConnectorIntValueFromStringKey(SwitchScanTriggerInputConnector.FrontConnector));
            Assert.Equal(1000, SwitchScanTriggerInputConnectorMapping.GetTriggerInputConnectorIntValueFromStringKey(SwitchScanTriggerInputConnector.RearConnector));
            Assert.Equal(111, SwitchScanTriggerInputBusLineMapping.GetTriggerInputBusLineIntValueFromStringKey(SwitchScanTriggerInputBusLine.Ttl0));
        }
    }
}
