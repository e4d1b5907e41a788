using System.Collections.Generic;
using System.Linq;
using NationalInstruments.DynamicProperties;
using NationalInstruments.Restricted;
using NationalInstruments.SourceModel;
namespace NationalInstruments.Comparison.CompareEngine.ElementWrappers
{
    /// <summary>
    /// structure content wrapper.
    /// </summary>
    public class StructureWrapper : NodeWrapper
    {
        /// <summary>
        /// The value is built on first access and cached, so later changes to the model are not
        /// reflected.
        /// </summary>
        private ICollection<Content> _subitemContents;

        /// <summary>
        /// Gets specific structrue.
        /// </summary>
        public Structure SpecificStructure { get { return (Structure)Content; } }

        /// <summary>
        /// Gets the built-in elements that apply to the content.
        /// </summary>
        /// <value>The built-in elements that apply to the content.</value>
        /// <remarks>
        /// Built-in elements are elements that always belong to the content
        /// with which they're associated.  Such elements don't live in the Follower
        /// collection, but instead are 'owned' directly by their content via
        /// content specific properties.  For instance, a Structure's BorderElement
        /// would be considered built-in and would not live in its Followers collection.
        /// This is done to help model readability and to reduce the likelyhood of
        /// the user deleting these elements directly.
        /// </remarks>
        public ICollection<Content> BuiltInElementsContents { get; private set; }

        /// <summary>
        /// gets all nestedDiagram in structure.
        /// </summary>
        public IEnumerable<Content> NestedDiagramContents
        {
            // These are the model's nested diagrams, not their wrappers; NestedDiagrams gives the
            // wrappers.
            get { return SpecificStructure.NestedDiagrams; }
        }

        /// <summary>
        /// Collection of NestedDiagram in struture followers.
        /// </summary>
        public IEnumerable<NestedDiagramWrapper> NestedDiagrams
        {
            // Only followers that are already wrapped as NestedDiagramWrapper are returned.
            get { return Followers.OfType<NestedDiagramWrapper>(); }
        }

        /// <summary>
        /// Collection of subitem in structure, whith Structure property is the different structure wrapper, for comaring.
        /// </summary>
        public ICollection<Content> SubitemContents
        {
            get
            {
                // Descendants are listed breadth first, with wires and any non-Content elements
                // dropped. The list is computed once and then reused.
                return _subitemContents ?? (_subitemContents = Element.GetDescendantsBreadthFirst()
                    .Where(item => !(item is Wire))
                    .OfType<Content>()
                    .ToList());
            }
        }
       
        /// <summary>
        /// Initializes a instance of the StructureWrapper class
        /// </summary>
        /// <param name="structure">The Structure being wrappered</param>
        /// <param name="ownerWrapper">The owner wrapper of node</param>
        public StructureWrapper(Structure structure, ContentWrapper ownerWrapper)
            : base(structure, ownerWrapper)
        {
            // The list starts empty.
            BuiltInElementsContents = new List<Content>();
        }
    }
}
