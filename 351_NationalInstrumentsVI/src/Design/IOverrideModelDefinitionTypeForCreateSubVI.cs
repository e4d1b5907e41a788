using NationalInstruments.Core;

namespace NationalInstruments.VI.Design
{
    /// <summary>
    /// If a document type needs to set the Model Definition Type explicitly when
    /// creating a SubVI from the currently selected nodes
    /// </summary>
    public interface IOverrideModelDefinitionTypeForCreateSubVI
    {
        /// <summary>
        /// The model definition type to use to create SubVI
        /// </summary>
        BindingKeyword ModelDefinitionTypeForCreateSubVI { get; }
    }
}
