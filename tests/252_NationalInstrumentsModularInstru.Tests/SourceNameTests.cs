/*
 * Checks that each source or terminal type, when built by FromString from a lower-case name, is
 * equal to its predefined member and has the same hash. That lets it find the member as a HashSet
 * key.
 */
using System.Collections.Generic;
using Xunit;

namespace NationalInstruments.ModularInstruments.TelveRex.Tests
{
    /// <summary>The driver's source and terminal names are equal in any letter case, and so find each other as keys.</summary>
    public class SourceNameTests
    {
        [Fact]
        public void ANameInLowerCaseFindsTheSharedValueAsAKey()
        {
            // A lookup succeeds only if Equals and GetHashCode agree between the predefined
            // instance and the parsed one.
            Assert.True(Found(ScopeOutputClockSource.ClockOut, ScopeOutputClockSource.FromString("val_clk_out")));
            Assert.True(Found(ScopeReadyForAdvanceEventOutputTerminal.Aux0Pfi0, ScopeReadyForAdvanceEventOutputTerminal.FromString("val_aux_0_pfi_0")));
            Assert.True(Found(ScopeReadyForReferenceEventOutputTerminal.Aux0Pfi0, ScopeReadyForReferenceEventOutputTerminal.FromString("val_aux_0_pfi_0")));
            Assert.True(Found(ScopeReadyForStartEventOutputTerminal.Aux0Pfi0, ScopeReadyForStartEventOutputTerminal.FromString("val_aux_0_pfi_0")));
            Assert.True(Found(ScopeSampleClockTimebaseSource.Pfi0, ScopeSampleClockTimebaseSource.FromString("val_pfi_0")));
            Assert.True(Found(ScopeStartTriggerExportedOutputTerminal.Aux0Pfi0, ScopeStartTriggerExportedOutputTerminal.FromString("val_aux_0_pfi_0")));
            Assert.True(Found(ScopeTriggerSource.Aux0Pfi0, ScopeTriggerSource.FromString("val_aux_0_pfi_0")));
        }

        private static bool Found<T>(T stored, T lookedUp)
        {
            // HashSet uses T's default equality comparer, so this tests the type's own Equals and
            // GetHashCode rather than reference identity.
            return new HashSet<T> { stored }.Contains(lookedUp);
        }
    }
}
