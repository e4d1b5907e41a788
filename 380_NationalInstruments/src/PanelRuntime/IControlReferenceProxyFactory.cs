using System.Windows;
using NationalInstruments.Core;

namespace NationalInstruments.PanelRuntime
{
    /// <summary>
    /// Interface for creating proxies for controls.
    /// </summary>
    public interface IControlReferenceProxyFactory
    {
        /// <summary>
        /// Creates a new instance of the proxy type.
        /// </summary>
        /// <param name="control">The control the proxy represents.</param>
        /// <param name="owner">Front panel owner object that the proxy will register with.</param>
        /// <returns>The created proxy.</returns>
        ControlReferenceProxy CreateProxy(DependencyObject control, FrontPanelRuntimeOwner owner);

        /// <summary>
        /// The type of the proxy to be created.
        /// </summary>
        System.Type ProxyType { get; }
    }
}
