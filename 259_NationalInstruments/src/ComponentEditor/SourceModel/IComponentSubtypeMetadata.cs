namespace NationalInstruments.ComponentEditor.SourceModel
{
    /// <summary>
    /// Interface for a component subtype. Defines the distribution element wrapper type.
    /// </summary>
    public interface IComponentSubtypeMetadata
    {
        /// <summary>
        /// The string to differentiate this subtype from the base component. This is persisted into
        /// topdef files and used as a key for adding files to a platform distribution element.
        /// </summary>
        string Identifier { get; }

        /// <summary>
        /// Gets the type of component. Determines the wrapping behavior for the subtype.
        /// Added this property to the meta-data interface to give the wrapping implementation control over behavior without
        /// help from the plugin for the subtype
        /// </summary>
        ComponentType ComponentType { get; }

        /// <summary>
        /// Determines whether or not this subtype is hidden from the user's view. This is used
        /// when a subtype is to be purely programmatic and the user is not supposed to interact
        /// with it.
        /// </summary>
        bool HideFromExplicitComponents { get; }
    }
}
