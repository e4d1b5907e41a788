using System;
using System.Windows;
using System.Windows.Controls;
using NationalInstruments.Core;
using NationalInstruments.ExecutionFramework;

namespace NationalInstruments.PanelRuntime
{
    /// <summary>
    /// Base implementation for <see cref="IControlReferenceProxyFactory"/> that creates
    /// a new instance of the specified type for every call to <see cref="CreateProxy"/>.
    /// </summary>
    /// <typeparam name="T">Proxy type to create</typeparam>
    [StableApi]
    public abstract class ControlReferenceProxyFactory<T> : ControlReferenceProxyFactoryBase, IControlReferenceProxyFactory where T : ControlReferenceProxy, new()
    {
        /// <summary>
        /// Gets the data type that the factory creates and supports.
        /// </summary>
        public Type ProxyType
        {
            get { return typeof(T); }
        }

        /// <summary>
        /// Creates a new instance of <typeparamref name="T"/> for the specified control.
        /// </summary>
        /// <param name="control">Wrapped control.</param>
        /// <param name="owner">Panel owner of the control.</param>
        /// <returns>Control's reference proxy.</returns>
        public virtual ControlReferenceProxy CreateProxy(DependencyObject control, FrontPanelRuntimeOwner owner)
        {
            // Each call builds a fresh proxy, so proxies are never shared between controls. The
            // new() constraint is what requires a public parameterless constructor.
            T proxy = new T();
            // Host comes from the MEF import on the base class, so it is null if the factory was
            // constructed outside composition.
            proxy.Initialize(this.Host, control, owner);
            return proxy;
        }
    } // ControlReferenceProxyFactory<T>
}
