using System.ComponentModel.Composition;
using System.ComponentModel.Composition.Hosting;
using NationalInstruments.Composition;
using NationalInstruments.PanelRuntime;
using Xunit;

namespace NationalInstruments.Controls.Runtime.Tests
{
    /// <summary>
    /// The panel runtime finds the controls runtime's proxy factories, exported to MEF, by the full type name of the
    /// control on the panel.
    /// </summary>
    public class ProxyFactoryTests
    {
        [Fact]
        public void Manager_FindsEachFactoryUnderItsControlsTypeName()
        {
            var catalog = new TypeCatalog(
                typeof(ControlReferenceProxyManager),
                typeof(ProgressBarProxyFactory),
                typeof(RefnumProxyFactory),
                typeof(NumericTextBoxDoubleProxyFactory),
                typeof(ClusterProxyFactory),
                typeof(SubPanelProxyFactory),
                typeof(RadixNumericTextBoxInt64ProxyFactory));
            using (var container = new CompositionContainer(catalog))
            {
                container.ComposeExportedValue<ICompositionHost>(null);
                var manager = container.GetExportedValue<ControlReferenceProxyManager>();

                Assert.IsType<ProgressBarProxyFactory>(manager.FindProxyFactory(typeof(LVProgressBar).FullName));
                Assert.IsType<RefnumProxyFactory>(manager.FindProxyFactory(typeof(OpaqueRefnum).FullName));
                Assert.IsType<NumericTextBoxDoubleProxyFactory>(manager.FindProxyFactory(typeof(NumericTextBoxDouble).FullName));
                Assert.IsType<SubPanelProxyFactory>(manager.FindProxyFactory(typeof(SubPanel).FullName));
                Assert.Equal(typeof(RadixNumericTextBoxInt64Proxy), manager.FindProxyFactory(typeof(RadixNumericTextBoxInt64).FullName).ProxyType);
                Assert.Equal(typeof(ProgressBarProxy), manager.FindProxyFactory(typeof(LVProgressBar).FullName).ProxyType);
            }
        }
    }
}
