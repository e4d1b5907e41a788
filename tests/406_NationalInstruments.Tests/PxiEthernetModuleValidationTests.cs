/*
 * Places a real-time controller and a Windows controller, each cabled over Ethernet to its own
 * Ethernet module. It then runs the module error detectors and compares the errors recorded. The
 * system model comes from the chassis tests' shared builder. EthernetPort picks the cable ends,
 * and Errors runs ErrorDetector.Check with a recorder that keeps error descriptors and drops
 * warnings.
 */
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Pxi.Platform.SystemModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemDiagram.Compiler;
using NationalInstruments.SystemModel;
using Xunit;

namespace NationalInstruments.Pxi.Platform.Tests
{
    /// <summary>
    /// The system diagram's check of a PXI Ethernet module: its controller must not be a real-time one.
    /// </summary>
    public class PxiEthernetModuleValidationTests
    {
        [Fact]
        public void AnEthernetModuleCabledToARealTimeControllerIsFlaggedAndToAWindowsControllerPasses()
        {
            var facade = PxiChassisCatalogItemTests.CreateSystemModel();
            IProcess realTime, windows, moduleOfRealTime, moduleOfWindows;
            using (var transaction = facade.TransactionManager.BeginTransaction("Build", TransactionPurpose.User))
            {
                realTime = facade.Instantiate(Pxie8840RTControllerCatalogItem.Name);
                windows = facade.Instantiate(Pxie8840ControllerCatalogItem.Name);
                moduleOfRealTime = facade.Instantiate(Pxie8285ModuleCatalogItem.Name);
                moduleOfWindows = facade.Instantiate(Pxie8285ModuleCatalogItem.Name);
                // A root channel from the Ethernet cable item joins the two ports given. Both
                // cables are made in the same transaction as the four processes, so the ports
                // exist before they are joined.
                facade.CreateRootChannel(EthernetCableCatalogItem.Name, new[] { EthernetPort(realTime), EthernetPort(moduleOfRealTime) });
                facade.CreateRootChannel(EthernetCableCatalogItem.Name, new[] { EthernetPort(windows), EthernetPort(moduleOfWindows) });
                transaction.Commit();
            }

            // The recorded list must equal exactly this one descriptor, matched by its category
            // and key, with no other error beside it.
            Assert.Equal(new[] { new MessageDescriptor("PxiCompilerErrors", "PxiEnetUnsupportedInRealTimeError") }, Errors(moduleOfRealTime));
            Assert.Empty(Errors(moduleOfWindows));
        }

        private static IPort EthernetPort(IProcess hardware)
        {
            // Takes the first port of the Ethernet connector kind found in the process or its
            // descendants; First throws if the process has none.
            return hardware.SelfAndDescendantContent.OfType<IPort>().First(port => port.Kind.IsKind(EthernetConnectorPortKind.Name));
        }

        // The detectors the system diagram registers for the module, run as its compiler runs them.
        private static List<MessageDescriptor> Errors(IProcess module)
        {
            var reporter = new ErrorRecorder();
            // The check runs directly on the module process, without a full compile.
            ErrorDetector.Check(module, reporter);
            return reporter.Errors;
        }

        /// <summary>
        /// Both error overloads keep only the descriptor and ignore the content, the attribute name
        /// and the attribute value. Warnings are dropped, so a test sees errors alone.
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
