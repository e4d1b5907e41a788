/*
 * Cables a USB DAQ device to a desktop, and later cables two such devices to each other. Each time
 * it runs the system diagram's ErrorDetector over the USB connector at each end. The desktop cable
 * must give the device's connector an Upstream direction and raise no
 * InvalidCableUpstreamDownstreamConfiguration error, while the device-to-device cable must raise
 * it. The UsbPort and Errors helpers are internal static so that DaqXSeriesUsbTests and
 * UsbDirectionTests reuse them.
 */
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.DAQmx.SystemDesigner.Plugin.SystemModel;
using NationalInstruments.Desktop.SystemModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemDiagram.Compiler;
using NationalInstruments.SystemModel;
using Xunit;

namespace NationalInstruments.DAQmx.SystemDesigner.Plugin.Tests
{
    /// <summary>
    /// The system diagram's checks on a USB DAQ device's cable: the device's USB connector faces its host.
    /// </summary>
    public class DaqUsbCableValidationTests
    {
        [Fact]
        public void AUsbDaqDeviceCabledToAComputerPassesAndCabledToAnotherDeviceIsFlagged()
        {
            var facade = DaqDeviceChannelTests.CreateSystemModel();
            IProcess host, device, other, third;
            using (var transaction = facade.TransactionManager.BeginTransaction("Build", TransactionPurpose.User))
            {
                host = facade.Instantiate(DesktopCatalogItem.Name);
                device = facade.Instantiate(GALTAVO635632MS_7561CatalogItem.Name);
                other = facade.Instantiate(GALTAVO635632MS_7561CatalogItem.Name);
                third = facade.Instantiate(GALTAVO635632MS_7561CatalogItem.Name);
                facade.CreateRootChannel(UsbCableCatalogItem.Name, new[] { UsbPort(host), UsbPort(device) });
                transaction.Commit();
            }

            // The direction is stored on the port's parent connector, not on the port itself.
            Assert.Equal(ConnectorDirection.Upstream, UsbPort(device).Parent.GetValue(Symbols.ConnectorDirection));
            Assert.DoesNotContain(SystemDiagramErrorMessage.InvalidCableUpstreamDownstreamConfiguration, Errors(host, device));

            // The second cable is added in its own transaction, after the first one has been
            // checked, so the first check sees only the desktop cable.
            using (var transaction = facade.TransactionManager.BeginTransaction("Cable", TransactionPurpose.User))
            {
                facade.CreateRootChannel(UsbCableCatalogItem.Name, new[] { UsbPort(other), UsbPort(third) });
                transaction.Commit();
            }

            // Both ends of this cable are the same device type, and this pairing is the one
            // expected to be flagged.
            Assert.Contains(SystemDiagramErrorMessage.InvalidCableUpstreamDownstreamConfiguration, Errors(other, third));
        }

        internal static IPort UsbPort(IProcess hardware)
        {
            // Takes the last USB connector port in SelfAndDescendantContent order; Last throws
            // InvalidOperationException if the item has no such port.
            return hardware.SelfAndDescendantContent.OfType<IPort>().Last(port => port.Kind.IsKind(UsbConnectorPortKind.Name));
        }

        // The detectors the system diagram registers for each connector, run as its compiler runs them.
        internal static List<MessageDescriptor> Errors(params IProcess[] hardware)
        {
            var reporter = new ErrorRecorder();
            // The hardware is checked in argument order, and the cast throws InvalidCastException
            // if the port's parent is not an IProcess.
            foreach (var connector in hardware.Select(item => (IProcess)UsbPort(item).Parent))
            {
                ErrorDetector.Check(connector, reporter);
            }
            // Errors from every connector given are gathered in one list, so a test cannot tell
            // which end raised a message.
            return reporter.Errors;
        }

        /// <summary>
        /// Both error overloads record only the message descriptor, and warnings are dropped, so
        /// Errors holds errors alone.
        /// </summary>
        private sealed class ErrorRecorder : IErrorReporter
        {
            public List<MessageDescriptor> Errors { get; } = new List<MessageDescriptor>();

            public void SetErrorOnResource(ISystemModelContent systemModelContent, MessageDescriptor messageDescriptor) => Errors.Add(messageDescriptor);

            public void SetErrorOnResource(ISystemModelContent systemModelContent, MessageDescriptor messageDescriptor, string attributeName, object attributeValue) => Errors.Add(messageDescriptor);

            public void SetWarningOnResource(ISystemModelContent systemModelContent, MessageDescriptor messageDescriptor) { }

            public void SetWarningOnResource(ISystemModelContent systemModelContent, MessageDescriptor messageDescriptor, string attributeName, object attributeValue) { }
        }
    }
}
