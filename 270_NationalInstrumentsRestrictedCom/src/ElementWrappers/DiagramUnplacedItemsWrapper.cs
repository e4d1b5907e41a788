using NationalInstruments.Comparison;
using NationalInstruments.Comparison.CompareEngine.ElementWrappers;
using NationalInstruments.Comparison.Matching;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.VI.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.DynamicProperties;

namespace NationalInstruments.Restricted.Comparison.VICompare.ElementWrappers
{
    /// <summary>
    /// Represents a DiagramUnplacedItems in VI Compare operation. It is used for compare same category elements.
    /// </summary>
    public class DiagramUnplacedItemsWrapper : DiagramWrapper
    {
        /// <summary>
        /// Gets the diagram unplaced items in this DiagramUnplacedItemsWrapper.
        /// </summary>
        /// <value>The diagram unplaced items in this DiagramUnplacedItemsWrapper.</value>
#pragma warning disable 108
        public DiagramUnplacedItems SpecificDiagramUnplacedItems { get; private set; }
#pragma warning restore 108

        /// <summary>
        /// The constructor of the DiagramUnplacedItemsWrapper.
        /// </summary>
        /// <param name="diagramUnplacedItems">
        /// The DiagramUnplacedItems wrapped into this DiagramUnplacedItemsWrapper.
        /// </param>
        /// <param name="ownerWrapper">The owner of the DiagramUnplacedItemsWrapper.</param>
        public DiagramUnplacedItemsWrapper(DiagramUnplacedItems diagramUnplacedItems, ContentWrapper ownerWrapper)
            : base(diagramUnplacedItems, ownerWrapper)
        {
            SpecificDiagramUnplacedItems = diagramUnplacedItems;
        }
    }
}
