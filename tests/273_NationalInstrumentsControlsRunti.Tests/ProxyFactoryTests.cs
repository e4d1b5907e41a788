/*
 * Builds a MEF container from a hand-picked type catalog that holds the proxy manager and a set of
 * proxy factories, then asks the manager for a factory by each control type's full name. Lookups
 * are checked in two ways: by the concrete type of the returned factory, and by the proxy type
 * that factory reports through ProxyType. A control type whose factory is not in the catalog gives
 * null rather than an exception. The host import is satisfied with a null export before the
 * manager is fetched, so composition needs no real host.
 */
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
            // TypeCatalog limits composition to exactly these types, so a lookup can only return
            // one of the listed factories or null.
            var catalog = new TypeCatalog(
                typeof(ControlReferenceProxyManager),
                typeof(ProgressBarProxyFactory),
                typeof(RefnumProxyFactory),
                typeof(NumericTextBoxDoubleProxyFactory),
                typeof(ClusterProxyFactory),
                typeof(SubPanelProxyFactory),
                typeof(RadixNumericTextBoxInt64ProxyFactory),
                typeof(KnobDoubleProxyFactory),
                typeof(KnobInt8ProxyFactory),
                typeof(KnobUInt16ProxyFactory),
                typeof(KnobUInt64ProxyFactory),
                typeof(ComboBoxSelectorProxyFactory),
                typeof(DigitalWaveformViewerProxyFactory),
                typeof(TreeControlProxyFactory),
                typeof(RadioButtonGroupProxyFactory),
                typeof(ListboxProxyFactory));
            // Disposing the container at the end of the block also releases the parts it created
            // for the manager.
            using (var container = new CompositionContainer(catalog))
            {
                // A null ICompositionHost export is registered before the first GetExportedValue,
                // so any part importing the host can compose without one.
                container.ComposeExportedValue<ICompositionHost>(null);
                var manager = container.GetExportedValue<ControlReferenceProxyManager>();

                // These first checks name the factory class itself; the later ones check
                // ProxyType, which links a factory to the proxy class it stands for.
                Assert.IsType<ProgressBarProxyFactory>(manager.FindProxyFactory(typeof(LVProgressBar).FullName));
                Assert.IsType<RefnumProxyFactory>(manager.FindProxyFactory(typeof(OpaqueRefnum).FullName));
                Assert.IsType<NumericTextBoxDoubleProxyFactory>(manager.FindProxyFactory(typeof(NumericTextBoxDouble).FullName));
                Assert.IsType<SubPanelProxyFactory>(manager.FindProxyFactory(typeof(SubPanel).FullName));
                Assert.Equal(typeof(RadixNumericTextBoxInt64Proxy), manager.FindProxyFactory(typeof(RadixNumericTextBoxInt64).FullName).ProxyType);
                Assert.Equal(typeof(ProgressBarProxy), manager.FindProxyFactory(typeof(LVProgressBar).FullName).ProxyType);
                Assert.Equal(typeof(KnobDoubleProxy), manager.FindProxyFactory(typeof(KnobDouble).FullName).ProxyType);
                Assert.Equal(typeof(KnobInt8Proxy), manager.FindProxyFactory(typeof(KnobInt8).FullName).ProxyType);
                Assert.Equal(typeof(KnobUInt16Proxy), manager.FindProxyFactory(typeof(KnobUInt16).FullName).ProxyType);
                Assert.Equal(typeof(KnobUInt64Proxy), manager.FindProxyFactory(typeof(KnobUInt64).FullName).ProxyType);
                Assert.Equal(typeof(ComboBoxSelectorProxy), manager.FindProxyFactory(typeof(ComboBoxSelector).FullName).ProxyType);
                Assert.Equal(typeof(DigitalWaveformViewerProxy), manager.FindProxyFactory(typeof(DigitalWaveformViewer).FullName).ProxyType);
                Assert.Equal(typeof(TreeControlProxy), manager.FindProxyFactory(typeof(TreeControl).FullName).ProxyType);
                Assert.Equal(typeof(RadioButtonGroupProxy), manager.FindProxyFactory(typeof(RadioButtonGroup).FullName).ProxyType);
                // The list box control's type is NIListBox, while its proxy and factory are named
                // Listbox, so the lookup key comes from the control type and not from the
                // factory's name.
                Assert.Equal(typeof(ListboxProxy), manager.FindProxyFactory(typeof(NIListBox).FullName).ProxyType);
                // KnobSingle has no factory in this catalog, so the manager answers null instead
                // of throwing.
                Assert.Null(manager.FindProxyFactory(typeof(KnobSingle).FullName));
            }
        }
    }
}
