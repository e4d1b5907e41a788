using NationalInstruments.Core;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.DynamicProperties;
using NationalInstruments.SourceModel;
namespace NationalInstruments.Comparison.CompareEngine.ElementWrappers
{
    /// <summary>
    /// Diagram content wrapper.
    /// </summary>
    public class DiagramWrapper : WireableWrapper, IContentWithBounds
    {
        /// <summary>
        /// The pure content of Diagram wrapper, not contribute by followers.
        /// Contents have no Owner property's value.
        /// </summary>
        public ICollection<Content> SubWrapperContents { get; private set; }

        /// <summary>        
        /// get specific diagram. 
        /// </summary>
        public Diagram SpecificDiagram { get { return (Diagram)Content; } }

        /// <summary>
        /// Diagram type.
        /// </summary>
        public static System.Type DiagramType
        {
            get { return typeof(Diagram); }
        }

        /// <summary>
        /// Initializes a instance of the DiagramWrapper class.
        /// </summary>
        /// <param name="diagram">The diagrm being wrappered</param>
        /// <param name="ownerWrapper">The owner wrapper of diagram</param>
        public DiagramWrapper(Diagram diagram, ContentWrapper ownerWrapper)
            : base(diagram, ownerWrapper)
        {
            // The collection stays empty until PostParsingAction fills it.
            SubWrapperContents = new System.Collections.ObjectModel.Collection<Content>();
        }

        /// <summary>
        /// Insert nested diagram to contentWrapperCollection.
        /// </summary>
        /// <param name="diagram">nested diagram.</param>
        /// <param name="subWrapperContents">content wrapper collection to insert.</param>
        private void InsertSubItemRecursively(Diagram diagram, ICollection<Content> subWrapperContents)
        {
            // Nodes are added depth first. Each structure comes before the nodes of its nested
            // diagrams, which are then added into the same flat collection.
            foreach (Node node in diagram.Nodes)
            {
                subWrapperContents.Add(node);
                
                if (node is Structure)
                {
                    foreach (NestedDiagram structureDiagram in ((Structure)node).NestedDiagrams)
                    {
                        InsertSubItemRecursively(structureDiagram, subWrapperContents);
                    }
                }
            }
        }

        /// <summary>
        /// Gets the bounds relative to the diagram owner.
        /// For nested structure diagram, it is the owner structure.nestdDiagrams, not the owner structure.
        /// </summary>
        public override SMRect Bounds
        {
            // The value is read live from the diagram, so the base field written by the setter is
            // never returned; setting it still resets the absolute bounds caches.
            get { return SpecificDiagram.Bounds; }
        }

        /// <summary>
        /// Gets Comparable dynamic properties of Diagram.
        /// </summary>
        protected override IEnumerable<KeyValuePair<PropertySymbol, object>> ComparableDynamicPropertiesFromSelf
        {
            get
            {
                // Bounds are dropped here because position and size are reported through their own
                // artificial properties.
                return base.ComparableDynamicPropertiesFromSelf.Where(dynamicProperty =>
                    dynamicProperty.Key != Diagram.BoundsPropertySymbol);
            }
        }

        /// <summary>
        /// Generate contentWrapperCollection. 
        /// </summary>
        /// <param name="contents">The dictionary of wrapper(contain all followers)</param>
        public override void PostParsingAction(IDictionary<Content, ContentWrapper> contents)
        {
            base.PostParsingAction(contents);
            // Entries are appended without clearing, so each further call adds every node again.
            InsertSubItemRecursively(SpecificDiagram, SubWrapperContents);
        }
    }
}
