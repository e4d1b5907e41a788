using NationalInstruments.Core;
using NationalInstruments.DynamicProperties;

// Written new: an envoy's name as a property, by which the comparison describes a project item renamed only in case.
namespace NationalInstruments.SourceModel.Envoys
{
    public abstract partial class Envoy
    {
        /// <summary>The name of the envoy as a property (not written through it: each kind of envoy keeps its name its own way).</summary>
        public static readonly PropertySymbol NamePropertySymbol = ExposeStaticProperty<Envoy>(
            nameof(Name), envoy => envoy.Name, (envoy, value) => envoy.Name = (QualifiedName)value, null, QualifiedName.Empty, PropertySymbolAttributes.DoNotPersist);

        /// <summary>The model definition type of the envoy as a property (not written through it; 341's hardware envoys
        /// expose theirs under the same name).</summary>
        public static readonly PropertySymbol ModelDefinitionTypePropertySymbol = ExposeStaticProperty<Envoy>(
            nameof(ModelDefinitionType), envoy => envoy.ModelDefinitionType, (envoy, value) => envoy.ModelDefinitionType = (BindingKeyword)value, null, default(BindingKeyword), PropertySymbolAttributes.DoNotPersist);

        /// <summary>The overriding model definition type of the envoy as a property (not written through it).</summary>
        public static readonly PropertySymbol OverridingModelDefinitionTypePropertySymbol = ExposeStaticProperty<Envoy>(
            nameof(OverridingModelDefinitionType), envoy => envoy.OverridingModelDefinitionType, (envoy, value) => envoy.OverridingModelDefinitionType = (BindingKeyword)value, null, default(BindingKeyword), PropertySymbolAttributes.DoNotPersist);
    }
}
