using System.Collections.Generic;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using Xunit;

namespace NationalInstruments.MocCommon.Tests
{
    // An execution reserves a definition's execution service (an application's execution reserves each source file it
    // runs): the definition's document is locked against rename, delete and move until the last reservation is released.
    public class ExecutionReservationTests
    {
        [Fact]
        public void TheDocumentStaysLockedUntilTheLastReservationIsReleased()
        {
            var service = new TypeDefinitionExecutionService();
            var changes = new List<bool>();
            service.ReservedUnreserved += (sender, e) => changes.Add(e.HasBecomeReserved);

            service.IncrementReservedCount();
            service.IncrementReservedCount();
            service.DecrementReservedCount();
            Assert.True(service.IsLocked);
            Assert.Equal(EnvoyPermissions.None, service.Permissions);

            service.DecrementReservedCount();
            Assert.False(service.IsReserved);
            Assert.Equal(EnvoyPermissions.Standard, service.Permissions);
            Assert.Equal(new[] { true, false }, changes);
        }
    }
}
