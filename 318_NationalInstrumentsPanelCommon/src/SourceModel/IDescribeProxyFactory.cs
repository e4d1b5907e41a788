using System.ComponentModel.Composition;

using NationalInstruments.SourceModel;

namespace NationalInstruments.PanelCommon.SourceModel
{
    /// <summary>
    /// Interface that allows users to define a string to describe the proxy factory to be defined
    /// </summary>
    public interface IDescribeProxyFactory
    {
        /// <summary>
        /// Name of the proxy factory
        /// </summary>
        string ProxyFactoryName { get; }
    }
}
