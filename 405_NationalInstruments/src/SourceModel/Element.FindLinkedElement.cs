using System.Linq;

namespace NationalInstruments.SourceModel
{
    public abstract partial class Element
    {
        /// <summary>
        /// Finds the copy of an element in a linked context: the same definition loaded in another context holds its
        /// contents under the same identifiers.
        /// </summary>
        /// <param name="element">The element of <paramref name="sourceDefinition"/>.</param>
        /// <param name="sourceDefinition">The definition that holds the element.</param>
        /// <param name="linkedDefinition">The definition of the linked context.</param>
        /// <returns>The element of <paramref name="linkedDefinition"/> of the same type and identifier (the linked definition
        /// itself for the source definition), or null when it holds none.</returns>
        public static Element FindLinkedElement(Element element, Definition sourceDefinition, Definition linkedDefinition)
        {
            if (element == null || linkedDefinition == null)
            {
                return null;
            }
            if (element == sourceDefinition)
            {
                return linkedDefinition;
            }
            if (!(element is Content content))
            {
                return null;
            }
            var identifier = content.Identifier;
            var type = element.GetType();
            return linkedDefinition.GetDescendantsBreadthFirst()
                .OfType<Content>()
                .FirstOrDefault(candidate => candidate.GetType() == type && candidate.Identifier.Equals(identifier));
        }
    }
}
