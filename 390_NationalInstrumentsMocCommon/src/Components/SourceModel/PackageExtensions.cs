using NationalInstruments.Core;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.MocCommon.Components.SourceModel
{
    /// <summary>
    /// Envoys of packages. Written new (declared in no part) from its callers in 259 and 390, which pick the envoys of a
    /// project's package references that stand for a package's interface definition.
    /// </summary>
    public static class PackageExtensions
    {
        /// <summary>
        /// Whether the envoy stands for a package interface definition (the model definition type a referenced package's
        /// interface file is loaded as).
        /// </summary>
        /// <param name="envoy">The envoy.</param>
        /// <returns>True when the envoy references a package interface definition.</returns>
        public static bool ReferencesPackageInterfaceDefinition(this Envoy envoy) =>
            envoy.ModelDefinitionType == (BindingKeyword)"PackageInterfaceDefinition";
    }
}
