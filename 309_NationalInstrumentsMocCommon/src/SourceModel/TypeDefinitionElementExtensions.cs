using System.Linq;
using NationalInstruments.Core;
using NationalInstruments.Linking;
using NationalInstruments.PanelCommon.SourceModel;
using NationalInstruments.SourceModel;

namespace NationalInstruments.MocCommon.SourceModel
{
    /// <summary>
    /// Extension methods for TypeDefinition-related types.
    /// </summary>
    public static class TypeDefinitionElementExtensions
    {
        /// <summary>
        /// Gets the type definition dependencies an element targets (the extension form of
        /// <see cref="TypeDefinitionSupport.GetTypeDefinitionTargets(Element)"/>, as the model's callers use it).
        /// </summary>
        /// <param name="element">Element.</param>
        /// <returns>The element's type definition dependencies.</returns>
        public static System.Collections.Generic.IEnumerable<TypeDefinitionDependency> GetTypeDefinitionTargets(this Element element)
        {
            return TypeDefinitionSupport.GetTypeDefinitionTargets(element);
        }

        /// <summary>
        /// Records the checksum of the control definition the element was made from (the extension form of
        /// <see cref="TypeDefinitionSupport.SetControlDefinitionChecksum(Element, string)"/>).
        /// </summary>
        /// <param name="element">Element.</param>
        /// <param name="value">The checksum.</param>
        public static void SetControlDefinitionChecksum(this Element element, string value)
        {
            TypeDefinitionSupport.SetControlDefinitionChecksum(element, value);
        }

        /// <summary>
        /// Records the versioned checksum of the control definition the element was made from (the extension form of
        /// <see cref="TypeDefinitionSupport.SetControlDefinitionChecksum(Element, ControlDefinitionChecksum)"/>).
        /// </summary>
        /// <param name="element">Element.</param>
        /// <param name="value">The checksum.</param>
        public static void SetControlDefinitionChecksum(this Element element, ControlDefinitionChecksum value)
        {
            TypeDefinitionSupport.SetControlDefinitionChecksum(element, value);
        }

        /// <summary>
        /// Sets the element's type definition dependencies to those a type names (the extension form of
        /// <see cref="TypeDefinitionSupport.SetTypeDefinitionDependencies(DataTypes.ValriTor, Element, bool)"/>).
        /// </summary>
        /// <param name="owningElement">Element.</param>
        /// <param name="type">The type.</param>
        /// <param name="topLevelOnly">Whether only the type's top-level type definitions count.</param>
        public static void SetTypeDefinitionDependencies(this Element owningElement, DataTypes.ValriTor type, bool topLevelOnly)
        {
            TypeDefinitionSupport.SetTypeDefinitionDependencies(type, owningElement, topLevelOnly);
        }

        /// <summary>
        /// Sets the type definition dependencies of an element to those the type names (the extension form, on the
        /// type, of <see cref="TypeDefinitionSupport.SetTypeDefinitionDependencies(DataTypes.ValriTor, Element)"/>).
        /// </summary>
        /// <param name="type">The type.</param>
        /// <param name="owningElement">Element.</param>
        public static void SetTypeDefinitionDependencies(this DataTypes.ValriTor type, Element owningElement)
        {
            TypeDefinitionSupport.SetTypeDefinitionDependencies(type, owningElement);
        }

        /// <summary>
        /// Sets the element's type definition dependencies to the given targets (the extension form of
        /// <see cref="TypeDefinitionSupport.SetTypeDefinitionDependencies(Element, System.Collections.Generic.HashSet{QualifiedName})"/>).
        /// </summary>
        /// <param name="owningElement">Element.</param>
        /// <param name="newDependencyTargets">The names of the type definitions it depends on.</param>
        public static void SetTypeDefinitionDependencies(this Element owningElement, System.Collections.Generic.HashSet<QualifiedName> newDependencyTargets)
        {
            TypeDefinitionSupport.SetTypeDefinitionDependencies(owningElement, newDependencyTargets);
        }

        /// <summary>
        /// Determines whether or not an element or its ancestors are part of a type definition.
        /// </summary>
        /// <param name="element">Element.</param>
        /// <returns>True if the element or an ancestor are part of a typedef.</returns>
        public static bool IsOrPartOfTypedef(this Element element)
        {
            // Includes the element itself, up to the nearest independent element; any typedef
            // dependency on the way counts.
            foreach (var ancestor in element.GetSelfAndAncestors(StopAtAncestor.IndependentElement)
                .OfType<IQualifiedSource>())
            {
                if (ancestor.Dependencies.FirstOrDefaultOfType<TypeDefinitionDependency>(ancestor) != null)
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Determines whether or not an element is part of a type definition.
        /// </summary>
        /// <param name="element">Element.</param>
        /// <returns>True if the element is part of a typedef.</returns>
        public static bool IsPartOfTypedef(this Element element)
        {
            // Unlike IsOrPartOfTypedef, the element's own dependencies are skipped; only its
            // ancestors are checked.
            foreach (var ancestor in element.GetAncestors(StopAtAncestor.IndependentElement)
                .OfType<IQualifiedSource>())
            {
                if (ancestor.Dependencies.FirstOrDefaultOfType<TypeDefinitionDependency>(ancestor) != null)
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Whether the element rejects updates from its type definition (the extension form of
        /// <see cref="TypeDefinitionSupport.GetIsRejectingTypeDefinitionUpdates(Element)"/>).
        /// </summary>
        /// <param name="element">Element.</param>
        /// <returns>True if it rejects them.</returns>
        public static bool GetIsRejectingTypeDefinitionUpdates(this Element element)
        {
            return TypeDefinitionSupport.GetIsRejectingTypeDefinitionUpdates(element);
        }

        /// <summary>
        /// Gets why the element rejects updates from its type definition (the extension form of
        /// <see cref="TypeDefinitionSupport.GetTypeDefinitionUpdateRejectionReasons(Element)"/>).
        /// </summary>
        /// <param name="element">Element.</param>
        /// <returns>The reasons.</returns>
        public static TypeDefinitionRejectionReasons GetTypeDefinitionUpdateRejectionReasons(this Element element)
        {
            return TypeDefinitionSupport.GetTypeDefinitionUpdateRejectionReasons(element);
        }

        /// <summary>
        /// Whether the element depends on a control definition (the extension form of
        /// <see cref="TypeDefinitionSupport.HasControlDefinitionDependency(Element)"/>).
        /// </summary>
        /// <param name="element">Element.</param>
        /// <returns>True if it has a control definition dependency.</returns>
        public static bool HasControlDefinitionDependency(this Element element)
        {
            return TypeDefinitionSupport.HasControlDefinitionDependency(element);
        }

        /// <summary>
        /// Removes the element's type definition dependencies (the extension form of
        /// <see cref="TypeDefinitionSupport.RemoveTypeDefinitionDependencies(Element)"/>).
        /// </summary>
        /// <param name="owningElement">Element.</param>
        /// <returns>True if any was removed.</returns>
        public static bool RemoveTypeDefinitionDependencies(this Element owningElement)
        {
            return TypeDefinitionSupport.RemoveTypeDefinitionDependencies(owningElement);
        }

        /// <summary>
        /// Unbinds the element from its type definition (the extension form of
        /// <see cref="TypeDefinitionSupport.UnresolveFromTypeDefinition(Element)"/>).
        /// </summary>
        /// <param name="element">Element.</param>
        public static void UnresolveFromTypeDefinition(this Element element)
        {
            TypeDefinitionSupport.UnresolveFromTypeDefinition(element);
        }

        /// <summary>
        /// Gets the user-visible long name of a type definition's type (the extension form of
        /// <see cref="TypeDefinitionSupport.GetLongDisplayName(DataTypes.ValriTor)"/>).
        /// </summary>
        /// <param name="type">The type.</param>
        /// <returns>The name.</returns>
        public static string GetLongDisplayName(this DataTypes.ValriTor type)
        {
            return TypeDefinitionSupport.GetLongDisplayName(type);
        }

        /// <summary>
        /// Gets the user-visible short name of a type definition's type (the extension form of
        /// <see cref="TypeDefinitionSupport.GetShortDisplayName(DataTypes.ValriTor)"/>).
        /// </summary>
        /// <param name="type">The type.</param>
        /// <returns>The name.</returns>
        public static string GetShortDisplayName(this DataTypes.ValriTor type)
        {
            return TypeDefinitionSupport.GetShortDisplayName(type);
        }
    }
}
