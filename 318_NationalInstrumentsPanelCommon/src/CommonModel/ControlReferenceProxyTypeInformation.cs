using System;
using NationalInstruments.Composition;
using NationalInstruments.DataTypes;
using NationalInstruments.PanelRuntime;
using NationalInstruments.SourceModel;

namespace NationalInstruments.PanelCommon.CommonModel
{
    /// <summary>
    /// What a control reference's proxy is on the diagram: the factory that makes the proxy of a control, the proxy's
    /// .NET type and its data type (the .NET type's, with the properties a describer gives their types).
    /// </summary>
    public class ControlReferenceProxyTypeInformation
    {
        /// <summary>
        /// Creates the information of a proxy factory's proxy.
        /// </summary>
        /// <param name="factory">The proxy factory.</param>
        /// <param name="propertyDescriber">Describes the types of the proxy's properties, or null.</param>
        /// <param name="host">The composition host.</param>
        public ControlReferenceProxyTypeInformation(IControlReferenceProxyFactory factory, IDescribePropertyType propertyDescriber, ICompositionHost host)
        {
            Factory = factory;
            ProxyType = factory.ProxyType;
            ProxyValriTor = factory.ProxyType.ConvertDotNetTypeToValriTorDeprecated(propertyDescriber, host);
        }

        /// <summary>Gets the factory that makes the proxies.</summary>
        public IControlReferenceProxyFactory Factory { get; }

        /// <summary>Gets the .NET type of the proxies.</summary>
        public Type ProxyType { get; }

        /// <summary>Gets the data type of the proxies.</summary>
        public ValriTor ProxyValriTor { get; }
    }
}
