using System;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Composition;
using NationalInstruments.DataTypes;
using NationalInstruments.PanelCommon.DataTypes;
using NationalInstruments.PanelRuntime;
using NationalInstruments.SourceModel;

namespace NationalInstruments.PanelCommon.CommonModel
{
    /// <summary>
    /// Finds the proxy information of a control proxy kind: the kind's factory (from the proxy manager), and the
    /// information of its proxy, made once per proxy type and set of types its describer depends on.
    /// </summary>
    public static class ControlReferenceProxyTypeInformationProvider
    {
        private static readonly Dictionary<string, ControlReferenceProxyTypeInformation> _proxyTypeInformation =
            new Dictionary<string, ControlReferenceProxyTypeInformation>();

        // Made on first use, not in a static constructor: the type tables are not up while the first types load.
        private static readonly Lazy<ValriTor> _defaultProxyValriTor = new Lazy<ValriTor>(
            () => typeof(ControlProxy).ConvertDotNetTypeToValriTorDeprecated((IDescribePropertyType)null, new ControlProxyPropertyTypeResolver()));

        /// <summary>
        /// Gets the data type of the default control reference proxy (a control's, with no type of its own), which a
        /// control reference has when no proxy information is found for it.
        /// </summary>
        public static ValriTor DefaultProxyValriTor => _defaultProxyValriTor.Value;

        /// <summary>
        /// Gets the proxy information of a proxy kind.
        /// </summary>
        /// <param name="proxyKind">The proxy kind (a control model's <see cref="UIModel.ControlProxyKind"/>).</param>
        /// <param name="propertyDescriber">Describes the types of the proxy's properties.</param>
        /// <param name="host">The composition host.</param>
        /// <returns>The information, or null when no factory makes proxies of the kind.</returns>
        public static ControlReferenceProxyTypeInformation GetProxyInformationForProxyKind(string proxyKind, IDescribePropertyType propertyDescriber, ICompositionHost host)
        {
            var factory = string.IsNullOrEmpty(proxyKind) ? null : host?.GetSharedExportedValue<ControlReferenceProxyManager>().FindProxyFactory(proxyKind);
            if (factory == null)
            {
                return null;
            }
            // Describers that depend on the same types describe the proxy the same way.
            var dependentTypes = propertyDescriber?.DependentTypes ?? Enumerable.Empty<ValriTor>();
            var key = string.Join("\n", new[] { factory.ProxyType.AssemblyQualifiedName, propertyDescriber?.GetType().FullName }
                .Concat(dependentTypes.Select(type => type.ToString())));
            lock (_proxyTypeInformation)
            {
                if (!_proxyTypeInformation.TryGetValue(key, out var information))
                {
                    information = new ControlReferenceProxyTypeInformation(factory, propertyDescriber, host);
                    _proxyTypeInformation.Add(key, information);
                }
                return information;
            }
        }
    }
}
