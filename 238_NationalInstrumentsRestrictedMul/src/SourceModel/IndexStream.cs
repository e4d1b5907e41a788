/*
 * Models an index stream node: it keeps all of StreamSubsetBase's components and adds one Int16
 * output terminal named element. The extra terminal is appended to the component list and gets its
 * hotspot whenever the base lays out the icon view. DFIR generation passes the configured input
 * count to IndexStreamNode.
 */
using System.Collections.Generic;
using System.Xml.Linq;
using NationalInstruments.Dfir;
using NationalInstruments.Restricted.MultirateDiagram.Base.Core;
using NationalInstruments.Restricted.MultirateDiagram.Dfir.Core;
using NationalInstruments.Restricted.MultirateDiagram.Dfir.Operations;
using NationalInstruments.Restricted.MultirateDiagram.Interfaces.Dfir;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.DataTypes;
using Direction = NationalInstruments.SourceModel.Direction;

namespace NationalInstruments.Restricted.MultirateDiagram.SourceModel
{
    /// <summary>
    ///     An index stream node.
    /// </summary>
    public class IndexStream : StreamSubsetBase, IDspNodeDfirGenerator
    {
        private const string ElementName = "IndexStream";
        private const string ElementTerminalId = "element";
        /// <summary>
        /// Owned here rather than by the base, so Components and SetIconViewGeometry must both
        /// include it.
        /// </summary>
        private readonly NodeTerminal _elementTerminal;


        public IndexStream()           
        {
            _elementTerminal = new NodeTerminal(Direction.Output, PFTypes.Int16, ElementTerminalId);
        }

        /// <summary>
        ///     Factory method to create an index stream instance during load.
        /// </summary>
        /// <param name="elementCreateInfo">Create information.</param>
        /// <returns>New instance of index stream.</returns>
        [XmlParserFactoryMethod(ElementName, Constants.DspDiagramDocument.Namespace)]
        public static IndexStream Create(IElementCreateInfo elementCreateInfo)
        {
            var inst = new IndexStream();
            inst.Init(elementCreateInfo);
            return inst;
        }

        /// <inheritdoc />
        public override XName XmlElementName => XName.Get(ElementName, Constants.DspDiagramDocument.Namespace);

        /// <summary>
        ///     Gets an enumerable of the node's components.
        /// </summary>
        public override IEnumerable<Element> Components
        {
            get
            {
                foreach (var component in base.Components)
                {
                    yield return component;
                }
                // Yielded after all base components, so the element terminal always comes last.
                yield return _elementTerminal;
            }
        }

        protected override void SetIconViewGeometry()
        {
            base.SetIconViewGeometry();
            // Set after the base layout has run, using the hotspot that the base exposes as
            // ElementTerminalHotspot.
            _elementTerminal.Hotspot = ElementTerminalHotspot;
        }

        /// <inheritdoc />
        public NationalInstruments.Dfir.Node CreateDfir(NationalInstruments.Dfir.Diagram owningDiagram)
        {
            // Only ConfiguredInputCount is passed to the DFIR node.
            var dfirNode = IndexStreamNode.Create(owningDiagram, ConfiguredInputCount);
            dfirNode.InitializeActorAttributes(this);
            return dfirNode;
        }
    }
}
