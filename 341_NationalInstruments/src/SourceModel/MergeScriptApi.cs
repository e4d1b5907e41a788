using System.Collections.Generic;

namespace NationalInstruments.SourceModel
{
    /// <summary>
    /// Exposes a limited API against which new parameters and element settings can be added to a merge script.
    /// </summary>
    /// <remarks>
    /// The root superimposition can't be referred to via a constant path. To work around this, we have exposed the expression 
    /// to refer to it and the tree/model element that contains it.
    /// </remarks>
    public abstract class MergeScriptApi
    {
        /// <summary>
        /// The already-added elements. Outdated paths can be updated by modifying the return value.
        /// </summary>
        public abstract IDictionary<Element, string> ElementsAdded { get; }

        /// <summary>
        /// Elements with similar fused parameter additions (in their ancestors or descendants) that already happened.
        /// </summary>
        public abstract ISet<Element> ElementsConsidered { get; }

        /// <summary>
        /// Used to refer to elements by a stable ordering.
        /// For example, when you store a path to an extant element, use the index of the item in this set with 
        /// '&gt;&gt;{this[2]}' where it may be encoded (leaving '&gt;&gt;'s literal)
        /// </summary>
        public abstract IReadOnlyCollection<Element> AllElements { get; }

        /// <summary>
        /// A DPath-literal that resolves to an element that contains the root superimposition.
        /// </summary>
        public abstract string RootSuperimpositionDPath { get; }

        /// <summary>
        /// A DPath-literal that resolves to an element that contains the root superimposition's MappingManager
        /// </summary>
        public abstract string MappingManagerDPath { get; }

        /// <summary>
        /// Defines a new substution parameter
        /// </summary>
        public abstract void AddPropertySubstitution(PropertySubstitution propertySubstitution);

        /// <summary>
        /// Adds an element to the merge script.
        /// </summary>
        /// <param name="element">The element to add.</param>
        /// <param name="path">
        /// The relative path of the element from the <see cref="MergeRoot"/>. Use "." for <see cref="MergeRoot"/> itself.
        /// </param>        
        public abstract void AddElement(Element element, string path);
    }
}
