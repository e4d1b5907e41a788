using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.Linking
{
    /// <summary>
    /// Gives the name of the component (application or library) an envoy takes part in; the component editor exports it.
    /// </summary>
    public interface IComponentNameProvider
    {
        /// <summary>Gets the run-time name of the component an envoy takes part in, or <see cref="ExtendedQualifiedName.NoComponent"/>.</summary>
        /// <param name="envoy">The envoy.</param>
        /// <returns>The name.</returns>
        string GetComponentName(Envoy envoy);
    }

    /// <summary>
    /// Reads the component name of an envoy from the host's <see cref="IComponentNameProvider"/>.
    /// </summary>
    public static class ComponentNameProviderHelper
    {
        /// <summary>
        /// Gets the run-time name of the component that owns an envoy: <see cref="ExtendedQualifiedName.NoComponent"/> where
        /// no component editor gives one.
        /// </summary>
        /// <param name="envoy">The envoy.</param>
        /// <returns>The name.</returns>
        public static string GetOwningComponentRuntimeName(this Envoy envoy)
        {
            var provider = envoy?.Host?.GetSharedExportedValueOrDefault<IComponentNameProvider>();
            return provider?.GetComponentName(envoy) ?? ExtendedQualifiedName.NoComponent;
        }
    }
}
