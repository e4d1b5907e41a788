namespace NationalInstruments.PanelRuntime
{
    /// <summary>
    /// Defines the metadata for <see cref="IControlReferenceProxyFactory"/>
    /// </summary>
    public interface IControlReferenceProxyFactoryMetadataView
    {
        /// <summary>
        /// Type of the target control.
        /// </summary>
        string ControlType { get; }

        /// <summary>
        /// Qualified name of the target control.
        /// </summary>
        string QualifiedName { get; }

        /// <summary>
        /// Unique identifier of the target control.
        /// </summary>
        string UniqueIdentifier { get; }
    }
}
