using System.Linq;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.Linking;
using NationalInstruments.SourceModel;

// Written new (declared in no part): the table of class appearances TypeDefinitionAssetProvider falls back on while a
// class's definition cache service is not initialized (the class is not loaded).
namespace NationalInstruments.MocCommon.SourceModel
{
    /// <summary>
    /// The appearance (colors and wire pattern) of the classes an element's data types name, as the classes' definition
    /// caches saved in their envoys' user settings keep it; null where no saved cache tells.
    /// </summary>
    public sealed class TypeAppearanceTableCache
    {
        private readonly Element _element;

        /// <summary>
        /// Initializes a new instance of the <see cref="TypeAppearanceTableCache"/> class.
        /// </summary>
        /// <param name="element">The element whose scope the classes are resolved in.</param>
        public TypeAppearanceTableCache(Element element)
        {
            _element = element;
        }

        /// <summary>Gets the primary color of a class, or null.</summary>
        /// <param name="type">The class type.</param>
        /// <returns>The color, or null.</returns>
        public SMColor? GetPrimaryColor(ValriTor type) => GetSavedCache(type)?.PrimaryColor;

        /// <summary>Gets the secondary color of a class, or null.</summary>
        /// <param name="type">The class type.</param>
        /// <returns>The color, or null.</returns>
        public SMColor? GetSecondaryColor(ValriTor type) => GetSavedCache(type)?.SecondaryColor;

        /// <summary>Gets the resource name of the wire pattern of a class, or null.</summary>
        /// <param name="type">The class type.</param>
        /// <returns>The resource name, or null.</returns>
        public string GetWirePatternResourceName(ValriTor type)
        {
            var cache = GetSavedCache(type);
            return cache == null ? null : TypeDefinitionAssetProvider.GetResourceNameFromPattern(cache.WirePattern);
        }

        private GTypeDefinitionCache GetSavedCache(ValriTor type)
        {
            var scope = _element.GetDependencyResolutionScope();
            if (scope == null)
            {
                return null;
            }
            scope.Resolve(type.GetTypeDefinitionQualifiedName()).TryGetSingleElement(out var envoy);
            return envoy == null ? null : DefinitionCacheUserSetting.GetDefinitionCaches<GTypeDefinitionCache>(envoy).FirstOrDefault();
        }
    }

    /// <summary>
    /// Gets the class appearance table of an element.
    /// </summary>
    public static class TypeAppearanceTableCacheExtensions
    {
        /// <summary>
        /// Gets the table of the appearances of the classes resolved in the element's scope.
        /// </summary>
        /// <param name="element">The element.</param>
        /// <returns>The table.</returns>
        public static TypeAppearanceTableCache GetTypeAppearanceTableCache(this Element element)
        {
            return element == null ? null : new TypeAppearanceTableCache(element);
        }
    }
}
