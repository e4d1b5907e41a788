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
    }
}
