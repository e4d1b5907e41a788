/*
 * Places a GPIB board or a controller's GPIB port in a fresh system model, then runs the GPIB
 * resource change service over a mocked back end that returns a prepared property bag.
 * UpdateFromBag finds the service among the process's resource change services by type name,
 * passes it the bag and returns the mocked modification context. Its Verify calls check which
 * values the service wrote on the process. SelfTest builds a bag that carries a self-test result,
 * using the plug-in's tag and enum reached through reflection.
 */
using System;
using System.Linq;
using System.Reflection;
using Moq;
using NationalInstruments.Gpib.SystemManagement;
using NationalInstruments.Gpib.SystemModel;
using NationalInstruments.Pxi.Platform.SystemModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemApi;
using NationalInstruments.SystemApi.SystemManagement;
using NationalInstruments.SystemManagement;
using NationalInstruments.SystemModel;
using Xunit;
using OperationalState = NationalInstruments.SystemManagement.OperationalState;

namespace NationalInstruments.Gpib.Tests
{
    /// <summary>
    /// The GPIB resource change service, as the plug-in's system management builder registers it for a placed board or port:
    /// the device's property bag (self-test result, driver state) read into the board.
    /// </summary>
    public class GpibResourceChangeTests
    {
        [Fact]
        public void ACounterfeitSelfTestMarksTheBoardNotGenuineWithItsMessageAndAPassedOneDoesNot()
        {
            var board = Place(GpibPciCatalogItem.Name);
            var counterfeit = UpdateFromBag(board, SelfTest("IcNotNi"));
            counterfeit.Verify(c => c.SetValue(board, DiscoverySymbols.OperationalState, OperationalState.RequiresMaintenanceCounterfeit));
            counterfeit.Verify(c => c.SetValue(board, DiscoverySymbols.OperationalStateMessageDescriptor, GpibErrorMessageProvider.CounterfeitErrorMessage0));
            counterfeit.Verify(c => c.SetValue(board, DiscoverySymbols.SupportedResetModes, 0));
            counterfeit.Verify(c => c.SetValue(board, GpibSymbols.GpibHardwareNotGenuine, true));

            // The second update uses a new mock context. SelfTest still sets the counterfeit bit,
            // yet a Passed result clears the flag, and Times.Never checks that no operational
            // state is written at all.
            var genuine = UpdateFromBag(board, SelfTest("Passed"));
            genuine.Verify(c => c.SetValue(board, GpibSymbols.GpibHardwareNotGenuine, false));
            genuine.Verify(c => c.SetValue(board, DiscoverySymbols.OperationalState, It.IsAny<OperationalState>()), Times.Never);
        }

        [Fact]
        public void AControllersGpibPortIsDriverNotInstalledUnlessItsBagReportsTheDriverInstalled()
        {
            var controller = Place(Pxie8840ControllerCatalogItem.Name);
            var port = controller.SelfAndDescendantContent.OfType<IProcess>().Single(process => process.IsKind<GpibConnectorKind>());
            var installed = new PropertyBag();
            installed[AttributeTag.HasDriver] = (int)HasDriver.Installed;

            UpdateFromBag(port, installed).Verify(c => c.SetValue(port, DiscoverySymbols.DriverNotInstalled, false));
            // An empty bag, which has no HasDriver tag, makes the service mark the port's driver
            // as not installed.
            UpdateFromBag(port, new PropertyBag()).Verify(c => c.SetValue(port, DiscoverySymbols.DriverNotInstalled, true));
        }

        private static IProcess Place(System.Xml.Linq.XName item)
        {
            // Each call builds a new system model, so processes placed by different calls share no
            // model.
            var facade = GpibPortServicesTests.CreateSystemModel();
            using (var transaction = facade.TransactionManager.BeginTransaction("Build", TransactionPurpose.User))
            {
                var process = facade.Instantiate(item);
                transaction.Commit();
                // Returning inside the using block still disposes the committed transaction when
                // the block exits.
                return process;
            }
        }

        // A bag whose operational state has the counterfeit bit (512, the service's own constant) and the given self-test result.
        private static PropertyBag SelfTest(string result)
        {
            var assembly = typeof(GpibSymbols).Assembly;
            // The tag and the enum are fetched by name through reflection; GetType with true
            // throws if either is missing, and a null field would fail at the cast.
            var tag = (AttributeTag)assembly.GetType("NationalInstruments.Gpib.SystemManagement.GpibCustomTags", true)
                .GetField("GPIBInterfaceSelfTestResult", BindingFlags.Public | BindingFlags.Static).GetValue(null);
            var bag = new PropertyBag();
            bag[AttributeTag.OperationalState] = 512u;
            // Enum.Parse throws for a result name the enum lacks; the parsed member is stored as a
            // uint, like the operational state above.
            bag[tag] = Convert.ToUInt32(Enum.Parse(assembly.GetType("NationalInstruments.Gpib.SystemManagement.GpibInterfaceSelfTestResult", true), result));
            return bag;
        }

        private static Mock<IDiscoveryModificationContext> UpdateFromBag(IProcess process, PropertyBag bag)
        {
            // The cast exposes UpdateContentFromResource; Single throws unless exactly one
            // registered service has this type name.
            var service = (SystemApiResourceChangeService)process.QueryService<ResourceChangeService<ISystemApiBackEnd>>()
                .Single(s => s.GetType().Name == "GpibSystemApiResourceChangeService");
            var resource = Mock.Of<IDiscoveryResource>();
            var backEnd = new Mock<ISystemApiBackEnd>();
            // The back end returns the bag for this resource only, and the loose context mock
            // records every SetValue call so that callers can verify against it.
            backEnd.Setup(b => b.GetBagForResource(resource)).Returns(bag);
            var context = new Mock<IDiscoveryModificationContext>();
            service.UpdateContentFromResource(backEnd.Object, process, resource, context.Object);
            return context;
        }
    }
}
