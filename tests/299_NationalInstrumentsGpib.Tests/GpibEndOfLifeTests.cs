using System.Linq;
using NationalInstruments.Gpib.SystemManagement;
using NationalInstruments.Gpib.SystemModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemManagement;
using Xunit;

namespace NationalInstruments.Gpib.Tests
{
    /// <summary>
    /// An end-of-life GPIB device placed on a system diagram: its catalog item marks it driver-not-found with its own message.
    /// </summary>
    public class GpibEndOfLifeTests
    {
        [Fact]
        public void AnEndOfLifeUsbDeviceIsMarkedDriverNotFoundWithItsOwnMessageAndItsSuccessorIsNot()
        {
            var facade = GpibPortServicesTests.CreateSystemModel();
            IProcess endOfLife, current;
            using (var transaction = facade.TransactionManager.BeginTransaction("Build", TransactionPurpose.User))
            {
                endOfLife = facade.Instantiate(GpibUsbBCatalogItem.Name);
                current = facade.Instantiate(GpibUsbHsCatalogItem.Name);
                transaction.Commit();
            }

            var state = endOfLife.GetValue(DiscoverySymbols.OperationalState);
            Assert.Equal(OperationalState.DriverNotFound, state);
            // Neither a warning nor an error: the diagram shows the item's own end-of-life message, not a generic one.
            Assert.False(state.HasError() || state.HasWarning());
            Assert.Equal(GpibErrorMessageProvider.EndOfLifeErrorMessage, endOfLife.GetValue(DiscoverySymbols.OperationalStateMessageDescriptor));
            Assert.False(current.TryGetValue(DiscoverySymbols.OperationalState, out var currentState) && currentState == OperationalState.DriverNotFound);
        }
    }
}
