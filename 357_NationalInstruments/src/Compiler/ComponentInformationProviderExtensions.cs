using NationalInstruments.Compiler;
using NationalInstruments.Core;
using NationalInstruments.Core.IO;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.Compiler
{
    /// <summary>
    /// Provides extension methods to determine if the envoy is a component envoy and query component runtime name.
    /// </summary>
    public static class ComponentInformationProviderExtensions
    {
        /// <summary>
        /// Determines whether an envoy is a real member exported by the top-level component.
        /// </summary>
        /// <param name="component">The top-level component of an envoy.</param>
        /// <param name="member">An envoy having a scoping relationship with the given envoy.</param>
        /// <returns>Returns true if the given member envoy is exported by the component.</returns>
        public static bool IsMemberExportedByComponent(this Envoy component, Envoy member)
        {
            var provider = GetComponentInformationProvider(component);
            // A missing provider or a null member gives false, not an exception.
            if (provider == null || member == null)
            {
                return false;
            }

            return provider.IsMemberExportedByComponent(component, member);
        }

        /// <summary>
        /// Tells if the component is a default component.
        /// </summary>
        /// <param name="envoy">The envoy which is used to get the host.</param>
        /// <param name="component">The name of the component.</param>
        public static bool IsDefaultComponent(this Envoy envoy, string component)
        {
            var provider = GetComponentInformationProvider(envoy);
            if (provider == null)
            {
                return false;
            }

            // The provider is looked up from the envoy, but the check is made on the given name
            // only.
            return provider.IsDefaultComponent(component);
        }

        /// <summary>
        /// Returns true if the component envoy is the default one for its project, otherwise
        /// returns false.
        /// </summary>
        /// <param name="componentEnvoy">The envoy which is used to get the host.</param>
        public static bool IsDefaultComponent(this Envoy componentEnvoy)
        {
            var provider = GetComponentInformationProvider(componentEnvoy);
            if (provider == null)
            {
                return false;
            }

            return provider.IsDefaultComponent(componentEnvoy);
        }

        /// <summary>
        /// Returns the in-edit application name based on the given file or application name,
        /// or returns <c>null</c> if the file is not a known top-level component product.
        /// </summary>
        /// <param name="envoy">The envoy which is used to get the host.</param>
        /// <param name="component">The name of the application without the extension or the full file path.</param>
        public static string? ConstructInEditComponentName(this Envoy envoy, string component)
        {
            var provider = GetComponentInformationProvider(envoy);
            if (provider == null)
            {
                // A null result also comes back when no provider is found, and not only for an
                // unknown component.
                return null;
            }

            return provider.ConstructInEditComponentName(component);
        }

        /// <summary>
        /// Converts the component qualified name to runtime name.
        /// </summary>
        /// <param name="componentQualifiedName">The qualified name of the component.</param>
        public static string ToComponentRuntimeName(this QualifiedName componentQualifiedName)
        {
            // Only the last segment of the qualified name is used, with its extension removed. For
            // example, a last segment of "App.lvappx" gives "App".
            return LongPath.GetFileNameWithoutExtension(componentQualifiedName.Last);
        }

        /// <summary>
        /// Returns a value indicating whether the specified envoy is a component envoy. Returns <c>false</c> if no component
        /// information provider is available for the specified envoy.
        /// </summary>
        /// <param name="envoy">The envoy to analyze.</param>
        public static bool IsComponentEnvoy(this Envoy envoy)
        {
            var provider = GetComponentInformationProvider(envoy);
            if (provider == null)
            {
                return false;
            }

            return provider.IsComponentEnvoy(envoy);
        }

        /// <summary>
        /// Returns null when the envoy or its host is null, or when the host exports no provider.
        /// Each public helper turns that into false or null.
        /// </summary>
        private static IComponentInformationProvider? GetComponentInformationProvider(Envoy envoy)
        {
            if (envoy != null && envoy.Host != null)
            {
                return envoy.Host.GetSharedExportedValueOrDefault<IComponentInformationProvider>();
            }

            return null;
        }
    }
}
