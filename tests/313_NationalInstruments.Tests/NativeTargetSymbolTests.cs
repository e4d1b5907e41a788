using System.Linq;
using NationalInstruments.Compiler;
using NationalInstruments.SourceModel.Envoys;
using Xunit;

namespace NationalInstruments.NativeTarget.Tests
{
    /// <summary>
    /// The native target's symbols for conditional disable structures: attached to its target, it offers the target type,
    /// operating system, processor and bitness of this process as the target's reserved symbols, at the target level the
    /// component build queries.
    /// </summary>
    public class NativeTargetSymbolTests
    {
        private sealed class AttachedService : NativeTargetSymbolTableProviderService
        {
            public void Attach() => OnAttached(null);
        }

        [Fact]
        public void TheNativeTargetOffersItsReservedConditionalDisableSymbols()
        {
            var service = new AttachedService();
            Assert.Empty(service.SymbolTableForChildren.GetConditionalDisableSymbols());

            service.Attach();

            var symbols = service.SymbolTableForChildren.GetConditionalDisableSymbols().ToDictionary(symbol => symbol.Name, symbol => symbol.Value);
            Assert.Equal("Windows", symbols["TARGET_TYPE"]);
            Assert.Equal(System.Environment.Is64BitProcess ? "64" : "32", symbols["TARGET_BITNESS"]);
            Assert.Equal(new[] { "CPU", "OS", "TARGET_BITNESS", "TARGET_TYPE" }, symbols.Keys.OrderBy(name => name));
            Assert.Equal(SymbolTableProviderLevel.Target, service.Level);
        }
    }
}
