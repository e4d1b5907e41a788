using System;
using System.ComponentModel.Composition;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;
using System.Windows;
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.ExecutionFramework;
using NationalInstruments.LifecycleControl;
using NationalInstruments.PanelRuntime.Server;
using NationalInstruments.RuntimeSerialization;
using Collections = System.Collections.Generic;

namespace NationalInstruments.PanelRuntime
{
    /// <summary>
    /// Base class for proxy factories.
    /// </summary>
    /// <typeparam name="T">The type of the proxy.</typeparam>
    /// <remarks>A proxy factory should inherit from this class and apply the metadata for what type
    /// of control that it creates proxies for.</remarks>
    public abstract class ControlReferenceProxyFactory<T> : ControlReferenceProxyFactoryBase, IControlReferenceProxyFactory where T : ControlReferenceProxy, new()
    {
        /// <inheritdoc/>
        public Type ProxyType
        {
            get { return typeof(T); }
        }

        /// <summary>
        /// Create the proxy.
        /// </summary>
        /// <param name="control">The control that is being proxied for.</param>
        /// <param name="owner">The panel runtime owner.</param>
        /// <returns>The proxy.</returns>
        /// <remarks>Call the Init() method on the proxy to pass on the remoting context, control and owner.</remarks>
        /// <seealso cref="ControlReferenceProxy.Init">ControlReferenceProxy.Init</seealso>
        public virtual ControlReferenceProxy CreateProxy(DependencyObject control, FrontPanelRuntimeOwner owner)
        {
            // The factory holds no per-call state, so every call yields a fresh proxy and two
            // calls for the same control give two separate proxies.
            var proxy = new T();
            // Init must run before the proxy is returned, because the proxy's dispatch helpers
            // read Host and Owner and would fail on a null Host.
            proxy.Init(Host, control, owner);
            return proxy;
        }
    }
}
