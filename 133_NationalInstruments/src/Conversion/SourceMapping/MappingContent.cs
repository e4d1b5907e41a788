using System.Collections.Generic;
using System.Linq;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Conversion.SourceMapping
{
    /// <summary>
    /// Represents anything that contains data inside a mapping definition.
    /// </summary>
    public abstract class MappingContent : Content
    {
        /// <summary>Ctor</summary>
        protected MappingContent()
        {
            // The collection is given this object as its owner, so components added to it count as
            // children of this content.
            _components = new OwnerComponentCollection(this);
        }

        /// <inheritdoc />
        public sealed override IEnumerable<Element> Components => _components;

        /// <inheritdoc />
        protected override bool UsesUniqueIdentifier => false;

        /// <summary>
        /// Short description for this content.
        /// </summary>
        public virtual string ShortDescription { get { return XmlElementName.LocalName; } }

        #region Private Members

        /// <summary>
        /// Contains the list of components stored within a MappingContent object.
        /// </summary>
        private readonly OwnerComponentCollection _components;

        #endregion
    }

    /// <summary>
    /// Extension for to creating a pretty string from a <see cref="MappingContent"/> element.
    /// </summary>
    public static class MappingContentExtensions
    {
        /// <summary>
        /// Creates the pretty string for a source or target mapping element.
        /// Walks up from the passed in element including parent mapping rules
        /// for each level. This means that if you have a file source, the returned pretty string 
        /// includes both the source and parent rule specified as a child as an indented string.
        /// <para>Source</para>
        /// <para>	Rule</para>
        /// </summary>
        /// <param name="mappingContent">The element to use to create the information.</param>
        /// <returns>The indented description of the element and its ancestors.</returns>
        public static string ToPrettyString(this MappingContent mappingContent)
        {
            // A null element gives a placeholder, so error text can still be built without a null
            // check by the caller.
            if (mappingContent == null) return "(none)";

            // Ancestors are taken up to the MappingDefinition, then reversed so the outermost
            // comes first and is indented least. For Source inside Rule this gives "Rule" then
            // "\tSource".
            return string.Join(
                "\n",
                mappingContent.GetSelfAndAncestors()
                    .TakeWhile(c => !(c is MappingDefinition))
                    .Reverse()
                    .Select((c, indentLevel) => new string('\t', indentLevel) + ((MappingContent)c).ShortDescription));
        }

    }
}
