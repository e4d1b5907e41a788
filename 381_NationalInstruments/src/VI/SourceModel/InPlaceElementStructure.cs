using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.Core;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.VI.SourceModel
{
    /// <summary>
    /// An <see cref="InPlaceElementStructure"/> represents the host interface to LabVIEW InPlaceElement calls in an integration node.
    /// It has most of the characteristics of a <see cref="Structure"/>, but only supports 2-way In-Place element behavior.
    /// </summary>
    public class InPlaceElementStructure : SimpleStructure
    {
        /// <summary>
        /// Auto grow.
        /// </summary>
        public static readonly DynamicProperties.PropertySymbol AutoGrowPropertySymbol =
            ExposeAutoGrowProperty<InPlaceElementStructure>(true);

        /// <summary>
        /// This name must match the factory attribute on Create(IElementCreateInfo), or parsing
        /// cannot find the factory.
        /// </summary>
        private const string ElementName = "InPlaceElementStructure";

        /// <inheritdoc/>
        public override XName XmlElementName => XName.Get(ElementName, VINamespaces.XmlNamespaceVI);

        /// <summary>
        /// Factory method for creating an instance of the element.
        /// </summary>
        /// <returns>An instance of this element.</returns>
        [XmlParserFactoryMethod(ElementName, VINamespaces.XmlNamespaceVI)]
        public static InPlaceElementStructure Create(IElementCreateInfo elementCreateInfo)
        {
            var inPlaceElementStructure = new InPlaceElementStructure();
            inPlaceElementStructure.Init(elementCreateInfo);

            return inPlaceElementStructure;
        }

        /// <summary>
        /// Initializes the in place element structure.
        /// </summary>
        /// <param name="context">The element creation context.</param>
        protected override void Init(IElementCreateInfo context)
        {
            base.Init(context);

            // After parsing, pairs exist only as identifiers. Linking is deferred to a post-parse
            // fixup so that every partner element exists by then.
            if (context.ForParse)
            {
                context.FixupRegistrar.RegisterPostParseFixup(this,
                    (element, services) => SetupInPlaceElementStructure(this));
            }
        }

        /// <summary>
        /// Protected constructor to enforce the use of the <see cref="Create()"/> method.
        /// </summary>
        protected InPlaceElementStructure()
        {
        }

        /// <summary>
        /// Access the factory Create method indirectly; translates to it.
        /// This method is meant to be used via a factory referenced by other assemblies at which point it can still remain protected for API users but is hookable where necessary.
        /// </summary>
        /// <returns>
        /// A new <see cref="InPlaceElementStructure"/>.
        /// </returns>
        public static InPlaceElementStructure Create()
        {
            return Create(ElementCreateInfo.ForNew);
        }

        #region XML Persistence Support

        private static void SetupInPlaceElementStructure(InPlaceElementStructure inPlaceElementStructure)
        {
            // Sizing and docking are settled before the pairs are relinked.
            inPlaceElementStructure.EnsureView(
                EnsureViewHints.CheckNestedDiagramSize |
                EnsureViewHints.CheckStructureBorderNodeSizeAndDocking);

            //Store addded nodes
            List<BorderNode> addedNodes = new List<BorderNode>();

            // Fix up read/write write/read pairs.
            foreach (var borderNode in inPlaceElementStructure.BorderNodes)
            {
                // Every border node is recorded here so that any node dropped by the later layout
                // pass can be added back.
                addedNodes.Add(borderNode);

                var readPoser = borderNode as IReadPoser;
                if (readPoser != null)
                {
                    // First throws if no border node has the parsed identifier, so each read
                    // poser's write partner must be a border node of this same structure.
                    var writePoser = (IWritePoser)inPlaceElementStructure.BorderNodes.First(n => n.Identifier == readPoser.WritePoserIdentifierFromParse.Identifier);
                    readPoser.WritePoser = writePoser;
                    writePoser.ReadPoser = readPoser;
                }
            }

            // Fix up the unbundle bundle pair.
            foreach (var unbundleBundleReadPoser in ((Diagram)inPlaceElementStructure.NestedDiagram).Nodes.OfType<UnbundleBundleReadPoser>())
            {
                // Unbundle/bundle posers sit on the nested diagram, not on the border, so their
                // partner is looked up among the diagram nodes.
                var unbundleBundleWritePoser = (UnbundleBundleWritePoser)((Diagram)inPlaceElementStructure.NestedDiagram).Nodes.First(n => n.Identifier == unbundleBundleReadPoser.WritePoserIdentifierFromParse.Identifier);
                unbundleBundleReadPoser.WritePoser = unbundleBundleWritePoser;
                unbundleBundleWritePoser.ReadPoser = unbundleBundleReadPoser;

                // Also fix up the border nodes.
                var outerReadBorderNode = inPlaceElementStructure.BorderNodes.OfType<UnbundleBundleReadPoserOuterTunnel>().First(n => n.PairedReadPoserIdentifierFromParse.Identifier == unbundleBundleReadPoser.Identifier);
                // The outer read tunnel is found by the read poser identifier it saved at parse
                // time. Its paired write tunnel is then pointed at the inner write poser.
                outerReadBorderNode.PairedReadPoser = unbundleBundleReadPoser;
                outerReadBorderNode.WritePoser.PairedWritePoser = unbundleBundleWritePoser;
            }

            // Layout runs a second time, now with the links in place, so paired nodes are placed
            // together.
            inPlaceElementStructure.EnsureView(EnsureViewHints.CheckNestedDiagramSize | EnsureViewHints.CheckStructureBorderNodeSizeAndDocking);

            // Make sure the added nodes are present in teh InPalceStructure
            foreach (var borderNode in addedNodes)
            {
                // The Contains check keeps this from adding a node twice. Only nodes missing after
                // the layout pass are added back.
                if (!inPlaceElementStructure.BorderNodes.Contains(borderNode))
                {
                    inPlaceElementStructure.AddBorderNode(borderNode);
                }
                borderNode.EnsureView(EnsureViewHints.CheckNestedDiagramSize | EnsureViewHints.CheckStructureBorderNodeSizeAndDocking);
            }
        }

        #endregion XML Persistence Support

        /// <summary>
        /// Every wire crossing the border gets an InPlaceTunnel, whatever the intersection.
        /// </summary>
        public override BorderNode MakeDefaultBorderNode(Diagram startDiagram, Diagram endDiagram, Wire wire, StructureIntersection intersection)
        {
            return MakeDefaultTunnelCore<InPlaceTunnel>(startDiagram, endDiagram, wire);
        }

        /// <inheritdoc />
        public override SMThickness OuterBorderThickness => new SMThickness(38, 5, 38, 5);

        /// <inheritdoc />
        public override SMSize GetDesiredBorderNodeSize(BorderNode borderNode)
        {

            // On the left and right sides these tunnels are 40 wide. On the top and bottom they
            // keep the base size.
            if (borderNode is InPlaceTunnel || borderNode is UnbundleBundleReadPoserOuterTunnel ||
                borderNode is UnbundleBundleWritePoserOuterTunnel)
            {
                if (IsTopOrBottomBorderNode(borderNode) == false)
                {
                    return new SMSize(40, borderNode.DefaultSize.Height);
                }
            }
            return base.GetDesiredBorderNodeSize(borderNode);
        }

        private bool IsTopOrBottomBorderNode(BorderNode borderNode)
        {
            return borderNode.Docking == BorderNodeDocking.Top || borderNode.Docking == BorderNodeDocking.Bottom;
        }

        /// <inheritdoc />
        protected Tunnel MakeDefaultTunnelCore<T>(Diagram startDiagram, Diagram endDiagram, Wire wire) where T : InPlaceTunnel, new()
        {
            // A tunnel must join the outer diagram and the nested diagram, in either direction.
            Log.Assert(3304334999u, startDiagram == Diagram && endDiagram == NestedDiagram || startDiagram == NestedDiagram && endDiagram == Diagram, "in place element structure assertion failure");

            return MakeSimpleTunnel<T>();
        }

        /// <inheritdoc />
        protected IEnumerable<SMRect> GetAvoidRects(BorderNode borderNode)
        {
            var rects = new List<SMRect>();

            // Add all the rects to avoid.
            rects.AddRange(BorderNodes.Where(node => node != borderNode).Select(node => node.Bounds));

            return rects;
        }

        /// <inheritdoc />
        public override IBorderNodeGuide GetGuide(BorderNode borderNode)
        {
            var poser = borderNode as IWritePoser;
            if (poser != null)
            {
                // Add one block height of padding so that something could be inserted below this block.
                float height = GetMaxXYForBorderNode(borderNode).Y + borderNode.BoundsToAvoidForLayout.Height + OuterBorderThickness.Bottom;

                // Add the fake read poser, the actual write poser and any other border nodes to avoid.
                var rectsToAvoid = new List<BorderNode> { poser.ReadPoser, poser };

                // A write poser is guided along the bottom side. The guide height is the lowest Y,
                // plus the node height, plus the bottom border of 5. For example, Y 100 and height
                // 20 give 125.
                return new RectangleBorderNodeGuide(new SMRect(0, 0, Width, height),
                    RectangleSides.Bottom,
                    BorderNodeDocking.None,
                    OuterBorderThickness,
                    BorderNodes.Where(node => node != borderNode).Select(node => node.BoundsToAvoidForLayout))
                { EdgeOverflow = 2 };
            }
            else if (borderNode is IReadPoser)
            {
                // A read poser uses the same height but is guided along the top side.
                float height = GetMaxXYForBorderNode(borderNode).Y + borderNode.BoundsToAvoidForLayout.Height + OuterBorderThickness.Bottom;
                return new RectangleBorderNodeGuide(new SMRect(0, 0, Width, height),
                        RectangleSides.Top,
                        BorderNodeDocking.None,
                        OuterBorderThickness,
                        BorderNodes.Where(node => node != borderNode).Select(node => node.BoundsToAvoidForLayout))
                { EdgeOverflow = 2 };
            }

            // Other nodes use the base guide, and only nodes on the left or right sides may
            // overflow the edge by 2.
            var guide = base.GetGuide(borderNode);
            if (IsTopOrBottomBorderNode(borderNode) == false)
            {
                guide.EdgeOverflow = 2;
            }
            return guide;
        }

        /// <inheritdoc />
        public override void AcceptVisitor(IElementVisitor visitor)
        {
            var virtualInstrumentVisitor = visitor as IVirtualInstrumentVisitor;

            if (virtualInstrumentVisitor != null)
            {
                // Check if the base call has been restricted to "before"
                if (virtualInstrumentVisitor.BaseCalling == ElementVisitorBaseCalling.BeforeVisitMethod)
                {
                    // With BeforeVisitMethod, the base visit runs before
                    // VisitInPlaceElementStructure.
                    base.AcceptVisitor(visitor);
                }

                virtualInstrumentVisitor.VisitInPlaceElementStructure(this);

                // Check if the base call has been restricted to "after"
                if (virtualInstrumentVisitor.BaseCalling == ElementVisitorBaseCalling.AfterVisitMethod)
                {
                    base.AcceptVisitor(visitor);
                }
            }
            else
            {
                // Visitors that are not VI visitors get only the base behaviour.
                base.AcceptVisitor(visitor);
            }
        }

        /// <inheritdoc />
        public override SMSize MinimumSize
        {
            get
            {
                float maxBorderNodeDepth = 0;
                //get max from border node

                foreach (var borderNode in BorderNodes)
                {
                    if (borderNode.BoundsToAvoidForLayout.Width > maxBorderNodeDepth)
                    {
                        maxBorderNodeDepth = borderNode.BoundsToAvoidForLayout.Width;
                    }
                }
                // The width is doubled because border nodes occupy both sides. A widest node of 40
                // gives 80, so the 115 floor applies; 60 gives 120.
                maxBorderNodeDepth = maxBorderNodeDepth * 2;

                // make sure the size is not less than the minimum size for the in place element structure
                return new SMSize((maxBorderNodeDepth > 115 )? maxBorderNodeDepth : 115, 70);
            }
        }

        /// <summary>
        /// Creates a Data Value Reference write poser.
        /// </summary>
        /// <remarks>
        /// This tunnel is not actually used in the InPlace VI, but does participate in the layout and commit generation of the InPlace VI.
        /// Calling EnsureView on the writepose (adding to nestediagram) breaks the generation of patched file
        /// </remarks>
        /// <returns>A newly created write poser.</returns>
        public DataValueReferenceWritePoser MakeDataValueReferenceReadWritePosers()
        {
            // Create new items and wire them together.
            var dataValueReferenceWritePoser = new DataValueReferenceWritePoser();
            // The read poser is added as a border node before the write poser.
            var dataValueReferenceReadPoser = new DataValueReferenceReadPoser();

            // Build the links between the write and read nodes and their border nodes.
            AddBorderNode(dataValueReferenceReadPoser);
            // Both posers must be border nodes before their terminals and docking are set up.
            AddBorderNode(dataValueReferenceWritePoser);

            dataValueReferenceReadPoser.EnsureTerminals();
            dataValueReferenceWritePoser.EnsureTerminals();

            // The two posers are linked only after their terminals exist.
            dataValueReferenceReadPoser.WritePoser = dataValueReferenceWritePoser;
            dataValueReferenceWritePoser.ReadPoser = dataValueReferenceReadPoser;

            // Update the layout conditions.
            dataValueReferenceReadPoser.EnsureDocking();
            dataValueReferenceWritePoser.EnsureDocking();

            return dataValueReferenceWritePoser;
        }

        /// <summary>
        /// Creates a ArrayIndexReplace write poser.
        /// </summary>
        /// <returns>A newly created write poser.</returns>
        public ArrayIndexReplaceWritePoser MakeArrayIndexReplaceReadWritePosers()
        {
            // Create new items and wire them together.
            var context = new ElementCreateInfo(Host, this);
            // Both posers are created with this structure as parent context, but this method never
            // adds them as border nodes.
            var arrayIndexReplaceWritePoser = ArrayIndexReplaceWritePoser.Create(context);
            var arrayIndexReplaceReadPoser = ArrayIndexReplaceReadPoser.Create(context);

            arrayIndexReplaceReadPoser.EnsureTerminals();
            arrayIndexReplaceWritePoser.EnsureTerminals();


            arrayIndexReplaceReadPoser.WritePoser = arrayIndexReplaceWritePoser;
            arrayIndexReplaceWritePoser.ReadPoser = arrayIndexReplaceReadPoser;

            // Update the layout conditions.
            arrayIndexReplaceReadPoser.EnsureDocking();
            arrayIndexReplaceWritePoser.EnsureDocking();

            return arrayIndexReplaceWritePoser;
        }

        /// <summary>
        /// Creates a Unbundle By Name write poser.
        /// </summary>
        /// <returns>A newly created write poser.</returns>
        public UnbundleBundleWritePoser MakeUnbundleBundleReadWritePosers()
        {
            // Create new items and wire them together.
            var unbundleBundleWritePoser = UnbundleBundleWritePoser.Create(ElementCreateInfo.ForNew);
            var outerWriteBorderNode = UnbundleBundleWritePoserOuterTunnel.Create(ElementCreateInfo.ForNew);
            var unbundleBundleReadPoser = UnbundleBundleReadPoser.Create(ElementCreateInfo.ForNew);
            var outerReadBorderNode = UnbundleBundleReadPoserOuterTunnel.Create(ElementCreateInfo.ForNew);
            // The inner posers go on the nested diagram and the outer tunnels on the border.
            // SetupInPlaceElementStructure expects this split when it relinks after a load.
            NestedDiagram.AddNode(unbundleBundleReadPoser);
            NestedDiagram.AddNode(unbundleBundleWritePoser);
            AddBorderNode(outerReadBorderNode);
            AddBorderNode(outerWriteBorderNode);

            // Build the links between the write and read nodes and their border nodes.
            unbundleBundleReadPoser.WritePoser = unbundleBundleWritePoser;
            unbundleBundleWritePoser.ReadPoser = unbundleBundleReadPoser;
            // These four links let each tunnel reach its inner poser and its opposite tunnel.
            // Load-time relinking restores the same links.
            outerReadBorderNode.PairedReadPoser = unbundleBundleReadPoser;
            outerReadBorderNode.WritePoser = outerWriteBorderNode;
            outerWriteBorderNode.PairedWritePoser = unbundleBundleWritePoser;
            outerWriteBorderNode.ReadPoser = outerReadBorderNode;

            // Desired position of the unbundle By Name element is placed to the right hand edge.
            unbundleBundleWritePoser.Left = NestedDiagram.Width - unbundleBundleWritePoser.Width;

            // Update the layout conditions.
            outerWriteBorderNode.EnsureDocking();
            // Docking must happen first, because the Top alignment below reads the docked tunnel
            // positions.
            outerReadBorderNode.EnsureDocking();
            // aligning the unbundle By Name element to the bottom the bean so that no wires/segments pass through the neighbouring node
            unbundleBundleWritePoser.Top = outerWriteBorderNode.Top - OuterBorderThickness.Top;
            // aligning the bundle By Name element Bean to the top, so  that no wires/segments ass through the neighbouring node
            unbundleBundleReadPoser.Top = outerReadBorderNode.Top - OuterBorderThickness.Top;

            return unbundleBundleWritePoser;
        }
    }
}
