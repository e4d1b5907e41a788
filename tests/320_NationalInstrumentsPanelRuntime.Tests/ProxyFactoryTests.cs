using System.ComponentModel.Composition;
using System.ComponentModel.Composition.Hosting;
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.PanelRuntime;
using Xunit;

namespace NationalInstruments.PanelRuntime.Tests
{
    /// <summary>
    /// The proxy manager finds the factory for a control's proxy kind among the factories exported to MEF; the exports
    /// that act on a control reference refuse one that has no owner panel.
    /// </summary>
    public class ProxyFactoryTests
    {
        [Fact]
        public void Manager_FindsTheExportedFactoryOfEachProxyKind()
        {
            var catalog = new TypeCatalog(
                typeof(ControlReferenceProxyManager),
                typeof(TextProxyFactory),
                typeof(DefaultProxyFactory),
                typeof(PanelExecutionWindowProxyFactory));
            using (var container = new CompositionContainer(catalog))
            {
                container.ComposeExportedValue<ICompositionHost>(null);
                var manager = container.GetExportedValue<ControlReferenceProxyManager>();

                Assert.IsType<TextProxyFactory>(manager.FindProxyFactory(TextProxyFactory.ProxyKind));
                Assert.IsType<DefaultProxyFactory>(manager.FindProxyFactory(DefaultProxyFactory.ProxyKind));
                Assert.IsType<PanelExecutionWindowProxyFactory>(manager.FindProxyFactory(typeof(PanelExecutionWindow).FullName));
                Assert.Equal(typeof(TextProxy), manager.FindProxyFactory(TextProxyFactory.ProxyKind).ProxyType);
            }
        }

        [Fact]
        public void DeletingAControlReferenceWithNoOwnerPanel_GivesTheInvalidReferenceError()
        {
            Assert.Throws<NIErrorException>(() => ControlReferenceExports.DeleteDynamicControl(new ControlReferenceProxy()));
        }
    }
}
