/*
 * Checks that a required-connector error on an Ethernet camera is present while its connector has
 * no cable and gone once a cable joins it to a desktop computer's Ethernet port. Each step changes
 * the model inside a user transaction and commits it before the errors are read. Errors gathers
 * the messages by running the detectors against the connector itself with a recording reporter, so
 * each check sees only what is reported for that connector at that moment.
 */
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Desktop.SystemModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemDiagram.Compiler;
using NationalInstruments.SystemModel;
using NationalInstruments.Vision.SystemDesigner.Plugin.SystemModel;
using Xunit;

namespace NationalInstruments.Vision.SystemDesigner.Plugin.Tests
{
    /// <summary>
    /// The camera's connector, which the plug-in marks required, checked by the detectors the system diagram registers.
    /// </summary>
    public class VisionCameraConnectionTests
    {
        [Fact]
        public void AnEthernetCameraLeftUncabledIsReportedAndCabledToAComputerIsNot()
        {
            var facade = VisionCatalogItemTests.CreateSystemModel();
            IProcess computer, camera;
            using (var transaction = facade.TransactionManager.BeginTransaction("Build", TransactionPurpose.User))
            {
                computer = facade.Instantiate(DesktopCatalogItem.Name);
                camera = facade.Instantiate(EthernetCameraCatalogItem.Name);
                transaction.Commit();
            }
            // The connector is the camera's subprocess named Ethernet; Single throws if there is
            // none or more than one.
            var connector = camera.Subprocesses.Single(process => process.Name == "Ethernet");

            Assert.Contains(SystemDiagramErrorMessage.RequiredConnectorNotConnected, Errors(connector));

            using (var transaction = facade.TransactionManager.BeginTransaction("Cable", TransactionPurpose.User))
            {
                // The computer's Ethernet port is looked up by port kind among the computer and
                // all its descendants, and the first match is taken.
                var computerPort = computer.SelfAndDescendantContent.OfType<IPort>().First(port => port.Kind.IsKind(EthernetConnectorPortKind.Name));
                // The root channel joins exactly two ports: the computer's port first and the
                // camera connector's only port second.
                facade.CreateRootChannel(EthernetCableCatalogItem.Name, new[] { computerPort, connector.Ports.Single() });
                transaction.Commit();
            }

            Assert.DoesNotContain(SystemDiagramErrorMessage.RequiredConnectorNotConnected, Errors(connector));
        }

        // The detectors the system diagram registers for the connector, run as its compiler runs them.
        private static List<MessageDescriptor> Errors(IProcess connector)
        {
            var reporter = new ErrorRecorder();
            ErrorDetector.Check(connector, reporter);
            return reporter.Errors;
        }

        /// <summary>
        /// Records only error descriptors, in the order they are reported; it ignores the resource
        /// and any attribute name or value, and drops warnings.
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
