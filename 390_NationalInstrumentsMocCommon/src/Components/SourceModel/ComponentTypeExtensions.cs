using NationalInstruments.Composition;
using NationalInstruments.MocCommon.Components.Resources;

namespace NationalInstruments.MocCommon.Components.SourceModel
{
    /// <summary>
    /// Extension methods to get component type display names
    /// </summary>
    public static class ComponentTypeExtensions
    {
        /// <summary>
        /// Gets the component type's display name
        /// </summary>
        /// <param name="componentType">Type of the component</param>
        /// <returns>Component display name</returns>
        public static string GetComponentDisplayName(this ComponentType componentType)
        {
            // Any type other than Application is shown with the library name.
            return (componentType == ComponentType.Application) ? LocalizedStrings.ComponentBaseType_Application : LocalizedStrings.ComponentBaseType_Library;
        }

        /// <summary>
        /// Gets whether the component type is a library whose build is blocked in the given host.
        /// Nothing in the tree blocks a library's build: as in the older component document, every buildable
        /// configuration, library or application, can be built, so this is always false.
        /// </summary>
        /// <param name="componentType">Type of the component</param>
        /// <param name="host">The composition host of the document asking</param>
        /// <returns>False: a library's build is never blocked</returns>
        public static bool IsLibraryAndShouldBlockBuild(this ComponentType componentType, ICompositionHost host)
        {
            return false;
        }
    }
}
