using NationalInstruments.Core;
using NationalInstruments.DynamicProperties;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.SystemModel;
using System;
using System.Linq;
using System.Xml.Linq;

namespace NationalInstruments.SourceModel
{
    /// <summary>
    /// Contains static/extension methods for <see cref="ISystemModelContent"/>s.
    /// </summary>
    [StableApi]
    public static class StaticSystemModelContentExtensions
    {
        /// <summary>
        /// This method determines whether or not an <see cref="ISystemModelContent"/> is rooted to a System Model file.
        /// </summary>
        /// <param name="content">The <see cref="ISystemModelContent"/> to check if rooted.</param>
        /// <returns><see langword="true"/> if the <paramref name="content"/> is rooted, <see langword="false"/> otherwise.</returns>
        public static bool IsRooted(this ISystemModelContent content)
        {
            // Anything that is not an Element counts as not rooted.
            return content is Element element && !element.IsDetachedOrDetaching();
        }

        /// <summary>
        /// Sets the value of the <see cref="DynamicPropertySymbol{T}"/>
        /// on this <see cref="ISystemModelContent"/> property.
        /// The value may be set to null.
        /// </summary>
        /// <typeparam name="T">The type of the value.</typeparam>
        /// <param name="content">The <see cref="ISystemModelContent"/> on which the property is being set.</param>
        /// <param name="symbol">The property to be set.</param>
        /// <param name="value">The value to be used in setting the property.</param>
        public static void SetValue<T>(this ISystemModelContent content, DynamicPropertySymbol<T> symbol, T value)
        {
            // Throws a null reference exception when no facade is found, for example on detached
            // content.
            content.FindSystemModelFacade().SetValue(content, symbol, value);
        }

        /// <summary>
        /// Checks if the value of a boolean <see cref="DynamicPropertySymbol{T}"/> for this model element is true.
        /// </summary>
        /// <param name="content">The <see cref="ISystemModelContent"/> to retrieve the value from.</param>
        /// <param name="booleanSymbol">The symbol to retrieve the value and check.</param>
        /// <returns><see langword="True"/> if the value is true.</returns>
        public static bool CheckValueIsTrue(this ISystemModelContent content, DynamicPropertySymbol<bool> booleanSymbol)
        {
            // A missing value and a stored false both give false.
            return content.TryGetValue(booleanSymbol, out var value) && value;
        }

        /// <summary>
        /// Gets the nearest owner of type <typeparamref name="T"/> of the content (an element of the system model's tree), or null.
        /// </summary>
        /// <typeparam name="T">The type of the owner.</typeparam>
        /// <param name="content">The content.</param>
        /// <returns>The owner, or null.</returns>
        public static T GetFirstAncestorOfType<T>(this ISystemModelContent content) where T : class
        {
            return (content as Element)?.GetFirstAncestorOfType<T>();
        }

        /// <summary>
        /// Finds the <see cref="IFacade"/> responsible for handling the specified IntuitiveSystem Model content.
        /// </summary>
        /// <param name="content">The Intuitive System Model content for which we should find our facade.</param>
        /// <returns>The <see cref="IFacade"/> responsible for handling the specified Intuitive System Model content.</returns>
        public static IFacade FindSystemModelFacade(this ISystemModelContent content)
        {
            // The cast throws when the content is not an Element.
            return SystemModelCoreUtilities.FindSystemModelFacade<IFacade>((Element)content);
        }

        /// <summary>
        /// Gets the <see cref="CatalogMetadata" /> for this catalog item.
        /// <para />
        /// If the model element is not rooted in an Intuitive System Model file, returns <see langword="null"/>.
        /// If the model element is a non-cataloged item, returns <see langword="null"/>.
        /// </summary>
        /// <param name="content">The <see cref="ISystemModelContent" /> defined by the catalog.</param>
        /// <returns>The metadata for this catalog item.</returns>
        public static CatalogMetadata GetMetadata(this ISystemModelContent content)
        {
            // Returns null unless the content is rooted, a catalog is found and a catalog item
            // name is known.
            if (IsRooted(content))
            {
                var catalog = content.FindCatalog();
                if (catalog != null)
                {
                    var itemName = content.GetCatalogItemName();
                    if (itemName == null)
                    {
                        return null;
                    }
                    return catalog.GetMetadata(itemName);
                }
            }
            return null;
        }

        /// <summary>
        /// Gets the <see cref="CatalogMetadata" /> for the catalog item name stored in the content's properties.
        /// </summary>
        internal static CatalogMetadata GetMetadataFromSymbol(this ISystemModelContent content)
        {
            // Reads the name from the stored property instead of GetCatalogItemName, so content
            // without that property gives null.
            if (IsRooted(content) && content.TryGetValue(FacadeSymbols.CatalogItemName, out XName catalogItemName))
            {
                return content.FindCatalog()?.GetMetadata(catalogItemName);
            }
            return null;
        }

        /// <summary>
        /// Gets the root ancestor or self in the containment model.
        /// </summary>
        /// <param name="content">The <see cref="ISystemModelContent"/> whose ancestor root is to be found.</param>
        /// <returns>The root ancestor or self for this process.</returns>
        public static ISystemModelContent GetRootAncestorOrSelf(this ISystemModelContent content)
        {
            // First throws if no content in the chain has a null parent.
            return content.SelfAndAncestorContent.First(x => x.Parent is null);
        }

        /// <summary>
        /// Gets a property from this model element using the symbol.
        /// If no value was found, returns symbol default.
        /// </summary>
        /// <typeparam name="T">The type of the value.</typeparam>
        /// <param name="content">The <see cref="ISystemModelContent"/> to retrieve the value from.</param>
        /// <param name="symbol">The symbol to retrieve the value.</param>
        /// <returns>The property value or symbol default.</returns>
        public static T GetValueOrProvidedSymbolDefault<T>(this ISystemModelContent content, DynamicPropertySymbol<T> symbol)
        {
            // A stored value wins over the default. When there is neither, an ArgumentException is
            // thrown instead of returning default(T).
            if (content.TryGetValue(symbol, out var value))
            {
                return value;
            }
            else if (symbol.ProvidesDefaultValue)
            {
                return (T)symbol.GetDefaultValue(content);
            }

            throw new ArgumentException("Symbol value not found.", nameof(symbol));
        }
    }
}
