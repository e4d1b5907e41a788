using System.ComponentModel.Composition;
using System.Windows;

namespace NationalInstruments.PanelRuntime
{
    /// <summary>
    /// Interface to implement to create proxies for a control.
    /// The PanelRuntime assembly has a importMany to discover all
    /// the exposed IControlReferenceProxyFactory interface implementations.
    /// Ensuring that these interfaces can be matched to a Web live control element
    /// as per IControlReferenceProxyFactoryMetadataView
    /// </summary>
    public interface IControlReferenceProxyFactory
    {
        /// <summary>
        /// Function to return a proxy of the given type if this instance has
        /// an exported proxy of the given type. This method will only be called
        /// if MetadataView.ControlProxyKind matches the requested proxy kind.
        /// Can return null if the control is null or a proxy cannot be created for the control.
        /// </summary>
        /// <param name="control">The control to create a proxy to</param>
        /// <param name="owner">The owning runtime instance that the control belongs to</param>
        /// <returns>A proxy object for the given control</returns>
        ControlReferenceProxy CreateProxy(DependencyObject control, FrontPanelRuntimeOwner owner);

        /// <summary>
        /// The type of proxy that this object can create
        /// </summary>
        System.Type ProxyType { get; }
    }

    /// <summary>
    /// Used to define metadata for the MEF imports for IControlReferenceProxyFactory interfaces.
    /// 
    /// Note: This interface is heirarchical, as all therein methods and properties are accessible to interface implementations.
    /// </summary>
    [MetadataViewImplementation(typeof(ControlReferenceProxyFactoryMetadataViewImplementation))]
    public interface IControlReferenceProxyFactoryMetadataView
    {
        /// <summary>
        /// Define the control proxy type
        /// </summary>
        string ControlProxyKind { get; }
    }
}
