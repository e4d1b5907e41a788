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
    }
}
