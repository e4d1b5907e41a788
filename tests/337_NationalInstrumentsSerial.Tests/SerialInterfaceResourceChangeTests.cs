/*
 * Checks that the serial interface's resource change service reports force-FIFO support from the
 * back end's platform type. The internal tag and the service type are reached by reflection, and
 * the resource's bag sets force FIFO to true. Mocks supply that bag and the platform, and the test
 * verifies the value written to the content.
 */
using System;
using System.Reflection;
using Moq;
using NationalInstruments.Serial.SystemDesign.SystemModel;
using NationalInstruments.SystemApi;
using NationalInstruments.SystemApi.SystemManagement;
using NationalInstruments.SystemManagement;
using NationalInstruments.SourceModel;
using Xunit;

namespace NationalInstruments.Serial.SystemDesign.Tests
{
    /// <summary>
    /// The serial interface's resource change service (registered by the plug-in's system management builder): which back ends may force the FIFO.
    /// </summary>
    public class SerialInterfaceResourceChangeTests
    {
        [Theory]
        [InlineData(PlatformSupportType.WindowsHost, true)]
        [InlineData(PlatformSupportType.LinuxRealTime, false)]
        public void ForceFifoIsSupportedOnlyOnWindowsBackEnds(PlatformSupportType platform, bool expected)
        {
            var assembly = typeof(SerialSymbols).Assembly;
            // The tag is a public static field of a type looked up by name, so it is read by
            // reflection.
            var tag = (AttributeTag)assembly.GetType("NationalInstruments.Serial.SystemDesign.SystemManagement.SerialCustomTags")
                .GetField("IsForceFifoEnable", BindingFlags.Public | BindingFlags.Static).GetValue(null);
            var service = (SystemApiResourceChangeService)Activator.CreateInstance(
                assembly.GetType("NationalInstruments.Serial.SystemDesign.SystemManagement.SerialInterfaceResourceChangeService"), nonPublic: true);
            var bag = new PropertyBag();
            // The bag says true in both cases, so only the platform changes the expected result.
            bag[tag] = true;
            var resource = Mock.Of<IDiscoveryResource>();
            var backEnd = new Mock<ISystemApiBackEnd>();
            backEnd.Setup(b => b.GetBagForResource(resource)).Returns(bag);
            // The platform is read through the back end's IDiscoveryBackEnd side, which As adds to
            // the same mock.
            backEnd.As<IDiscoveryBackEnd>().Setup(b => b.PlatformType).Returns(platform);
            var content = Mock.Of<ISystemModelContent>();
            var context = new Mock<IDiscoveryModificationContext>();

            service.UpdateContentFromResource(backEnd.Object, content, resource, context.Object);

            context.Verify(c => c.SetValue(content, SerialSymbols.SupportsForceFifoEnable, expected));
        }
    }
}
