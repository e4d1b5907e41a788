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
    }
}
