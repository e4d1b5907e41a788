using System.ComponentModel.Composition.Hosting;
using System.Windows;
using NationalInstruments.Composition;
using NationalInstruments.PanelRuntime;
using Xunit;

namespace NationalInstruments.PanelRuntime.Tests
{
    /// <summary>
    /// A proxy method called without a priority runs on the host's dispatcher and returns its result.
    /// </summary>
    public class InvokeMethodTests
    {
        [Fact]
        public void InvokeMethodWithTheDefaultPriority_RunsTheMethod()
        {
            var proxy = new ProbeProxy(CompositionHost.InitializeNew(new TypeCatalog(typeof(CompositionHost))));

            Assert.Equal(42, proxy.Call());
        }

        private sealed class ProbeProxy : ControlReferenceProxy
        {
            public ProbeProxy(ICompositionHost host) => Initialize(host, new DependencyObject(), null);

            public int Call() => InvokeMethod(() => 42);
        }
    }
}
