using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.ComponentEditor.SourceModel
{
    /// <summary>
    /// This interface should be implemented for component item types that use Component Type Envoys.
    /// This allows them to determine their own initialization.
    /// </summary>
    public interface IComponentTypeEnvoyKeywordsInitializer
    {
        /// <summary>
        /// Whether these envoys already have type keywords - this is used when instantiating type envoys for sharing code.
        /// </summary>
        bool IsEnvoyInitializedWithComponentTypeKeywords { get; }

        /// <summary>
        /// Inserts the component type binding keywords to the tree.
        /// Normally this is called in the Component Type Envoy's InsertTreeStub, but this is a public method to
        /// allow for sharing the code when sharing the item under another sub-type.
        /// </summary>
        /// <param name="componentEnvoy">the component type envoy being initialized.</param>
        void InitializeComponentTypeEnvoyKeywords(Envoy componentEnvoy);
    }
}
