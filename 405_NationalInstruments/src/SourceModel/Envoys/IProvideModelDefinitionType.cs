using NationalInstruments.Core;

// Written new: what gives a model definition type and the type that overrides it (an envoy: 351's create-subVI reads
// both from the envoy of the VI it is made from).
namespace NationalInstruments.SourceModel.Envoys
{
    /// <summary>
    /// Gives a model definition type and the type that overrides it.
    /// </summary>
    public interface IProvideModelDefinitionType
    {
        /// <summary>Gets the model definition type.</summary>
        BindingKeyword ModelDefinitionType { get; }

        /// <summary>Gets the model definition type that overrides it, or an empty keyword.</summary>
        BindingKeyword OverridingModelDefinitionType { get; }
    }

    public abstract partial class Envoy : IProvideModelDefinitionType
    {
    }
}
