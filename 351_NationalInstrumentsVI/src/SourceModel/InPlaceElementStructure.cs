using System;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Core;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.DynamicProperties;
using NationalInstruments.Dfir;
using BorderNode = NationalInstruments.SourceModel.BorderNode;

namespace NationalInstruments.VI.SourceModel
{
    /// <summary>
    /// An InPlaceElementStructure (IPE Structure) is a structure that contains a single
    /// subdiagram and border nodes such as paired read and write posers and in place tunnels.
    /// These border nodes are used to read and write data in place.
    /// </summary>
    public class InPlaceElementStructure : SimpleStructure
    {
        private const string ElementName = "InPlaceElementStructure";

        #region Parsing and Persistence
        /// <inheritdoc />
        public override System.Xml.Linq.XName XmlElementName => System.Xml.Linq.XName.Get(ElementName, "http://www.ni.com/LabVIEW.VI");

        /// <summary>Factory method for parsing.</summary>
        [XmlParserFactoryMethod(ElementName, "http://www.ni.com/LabVIEW.VI")]
        public static InPlaceElementStructure Create(IElementCreateInfo elementCreateInfo)
        {
            var toReturn = new InPlaceElementStructure();
            toReturn.Initialize(elementCreateInfo);
            return toReturn;
        }

        /// <inheritdoc />
        protected override void Initialize(IElementCreateInfo info)
        {
            base.Initialize(info);

            // Mark fixup to setup border node after loaded.
            if (info.ForParse)
            {
                string setupFixupName = "SetupInPlaceElementStructure";
                info.FixupRegistrar.RegisterPostParseFixup(
                    this,
                    (element, services) => SetupInPlaceElementStructure(this),
                    setupFixupName);
                // setup border node must happen after id fixup because we need to know all the border nodes.
                info.FixupRegistrar.AddPostParseFixupOrder("IdReferenceFixup", setupFixupName);
            }
        }
        #endregion

        /// <summary>
        /// DO NOT CALL! This method is provided for code gen purposes.
        /// </summary>
        protected InPlaceElementStructure()
        {
        }

        /// <summary>
        /// Creates an InPlaceElementStructure with the default create info.
        /// </summary>
        public static InPlaceElementStructure Create()
        {
            return Create(ElementCreateInfo.ForNew);
        }

        /// <summary>
        /// Restores the links between paired read and write posers after parsing and makes
        /// sure every border node is attached to the structure and has its view updated.
        /// </summary>
        private static void SetupInPlaceElementStructure(InPlaceElementStructure inPlaceElementStructure)
        {
            // first make sure that the inPlaceElementStructure has proper geometry
            inPlaceElementStructure.EnsureView(EnsureViewHints.Bounds | EnsureViewHints.Template);

            List<BorderNode> addedBorderNodes = new List<BorderNode>();

            // Snapshot every border node first, because later view updates may detach nodes from
            // the structure and they must be re-added below.
            foreach (var borderNode in inPlaceElementStructure.BorderNodes)
            {
                addedBorderNodes.Add(borderNode);

                if (borderNode is IReadPoser readBorderNode)
                {
                    // Parsing restores only one side of each pair, so the write poser's back link
                    // to its read poser is set here.
                    readBorderNode.WritePoser.ReadPoser = readBorderNode;

                    // Outer tunnels don't guarantee against deserialization order.
                    // Must reconnect with pair explicitly.
                    if (readBorderNode is UnbundleBundleReadPoserOuterTunnel unbundleTunnel)
                    {
                        // The inner poser pair is relinked as well, since its own fixup may not
                        // have run yet when this tunnel is processed.
                        UnbundleBundleReadPoser pair = unbundleTunnel.PairedReadPoser;
                        pair.WritePoser.ReadPoser = pair;
                        unbundleTunnel.WritePoser.PairedWritePoser = pair.WritePoser;
                    }
                }
            }

            // Geometry is recomputed once the links exist, because guides and sizes depend on
            // which border nodes are paired read or write posers.
            inPlaceElementStructure.EnsureView(EnsureViewHints.Bounds | EnsureViewHints.Template);

            foreach (var borderNode in addedBorderNodes)
            {
                // Re-attaches any border node that was dropped during the layout pass, without
                // adding it twice.
                if (!inPlaceElementStructure.BorderNodes.Contains(borderNode))
                {
                    inPlaceElementStructure.AddBorderNode(borderNode);
                }

                borderNode.EnsureView(EnsureViewHints.Bounds | EnsureViewHints.Template);
            }
        }

        /// <inheritdoc />
        public override NationalInstruments.SourceModel.BorderNode MakeDefaultBorderNode(NationalInstruments.SourceModel.Diagram startDiagram, NationalInstruments.SourceModel.Diagram endDiagram, NationalInstruments.SourceModel.Wire wire, StructureIntersection intersection)
        {
            return MakeDefaultTunnelCore<InPlaceTunnel>(startDiagram, endDiagram, wire);
        }

        /// <inheritdoc />
        public override SMThickness OuterBorderThickness => new SMThickness(38, 5, 38, 5);

        /// <inheritdoc />
        public override SMSize GetDesiredBorderNodeSize(NationalInstruments.SourceModel.BorderNode borderNode)
        {
            // On the left or right sides these tunnels are widened to 40 to match the 38-unit side
            // border; top and bottom docking falls back to the base size.
            if (borderNode is InPlaceTunnel
                || borderNode is UnbundleBundleReadPoserOuterTunnel
                || borderNode is UnbundleBundleWritePoserOuterTunnel)
            {
                if (!IsTopOrBottomBorderNode(borderNode))
                {
                    return new SMSize(40, borderNode.DefaultSize.Height);
                }
            }

            return base.GetDesiredBorderNodeSize(borderNode);
        }

        /// <summary>
        /// Gets a value indicating whether the border node is docked on top or the bottom.
        /// </summary>
        /// <param name="borderNode">The border node.</param>
        /// <returns>
        /// True if the border node is docked on top or the bottom.
        /// </returns>
        private bool IsTopOrBottomBorderNode(NationalInstruments.SourceModel.BorderNode borderNode)
        {
            return (borderNode.Docking == BorderNodeDocking.Top) || (borderNode.Docking == BorderNodeDocking.Bottom);
        }

        /// <summary>
        /// Makes the default border node core.
        /// </summary>
        /// <typeparam name="T">
        /// The specific <see cref="BorderNode"/> to create.
        /// </typeparam>
        protected NationalInstruments.SourceModel.Tunnel MakeDefaultTunnelCore<T>(
            NationalInstruments.SourceModel.Diagram startDiagram,
            NationalInstruments.SourceModel.Diagram endDiagram,
            NationalInstruments.SourceModel.Wire wire) where T : InPlaceTunnel, new()
        {
            // A default tunnel must join the owning diagram and the nested diagram in either
            // direction; any other pair of diagrams is an invalid request.
            Log.Assert(3304334999,
               (startDiagram == this.OwningDiagram && endDiagram == this.NestedDiagram)
            || (startDiagram == this.NestedDiagram && endDiagram == this.OwningDiagram),
               "in place element structure assertion failure");

            return MakeSimpleTunnel<T>();
        }

        /// <summary>
        /// Gets the avoid rectangles for a border node.
        /// </summary>
        /// <param name="borderNode">The border node.</param>
        /// <returns>
        /// An enumerable set of rectangles to avoid.
        /// </returns>
        protected IEnumerable<SMRect> GetAvoidRects(NationalInstruments.SourceModel.BorderNode borderNode)
        {
            List<SMRect> obstacles = new List<SMRect>();

            //Add other Border nodes as obstacles
            obstacles.AddRange(BorderNodes.Where(node => node != borderNode).Select(node => node.Bounds));

            return obstacles;
        }

        /// <inheritdoc/>
        public override IBorderNodeGuide GetGuide(NationalInstruments.SourceModel.BorderNode borderNode)
        {
            if (borderNode is IWritePoser writePoser)
            {
                // The guide extends below the lowest free position by the node's own height plus
                // the bottom border, so a write poser can slide the full height of the structure.
                float maxY = GetMaxXYForBorderNode(borderNode).Y + borderNode.BoundsToAvoidForLayout.Height + OuterBorderThickness.Bottom;

                #pragma warning disable 618 

                // Write posers are guided along the bottom side, read posers along the top, and
                // other border nodes are avoided as obstacles.
                RectangleBorderNodeGuide guide = new RectangleBorderNodeGuide(
                    new SMRect(0, 0, Width, maxY),
                    RectangleSides.Bottom,
                    BorderNodeDocking.None,
                    OuterBorderThickness,
                    BorderNodes.Where(node => node != borderNode).Select(node => node.BoundsToAvoidForLayout));
                #pragma warning restore 618

                // Lets the node overhang the guide edge by 2 units.
                guide.EdgeOverflow = 2;
                return guide;
            }
            if (borderNode is IReadPoser)
            {
                float maxY = GetMaxXYForBorderNode(borderNode).Y + borderNode.BoundsToAvoidForLayout.Height + OuterBorderThickness.Bottom;

                #pragma warning disable 618

                RectangleBorderNodeGuide guide = new RectangleBorderNodeGuide(
                    new SMRect(0, 0, Width, maxY),
                    RectangleSides.Top,
                    BorderNodeDocking.None,
                    OuterBorderThickness,
                    BorderNodes.Where(node => node != borderNode).Select(node => node.BoundsToAvoidForLayout));
                #pragma warning restore 618

                guide.EdgeOverflow = 2;
                return guide;
            }

            var baseGuide = base.GetGuide(borderNode);
            // Only side-docked nodes get the 2-unit overhang; top and bottom nodes keep the base
            // guide as is.
            if (!IsTopOrBottomBorderNode(borderNode))
            {
                baseGuide.EdgeOverflow = 2;
            }

            return baseGuide;
        }

        /// <inheritdoc />
        public override void AcceptVisitor(IElementVisitor visitor)
        {
            if (visitor is IVirtualInstrumentVisitor virtualInstrumentVisitor)
            {
                virtualInstrumentVisitor.VisitInPlaceElementStructure(this);
            }
            else
            {
                base.AcceptVisitor(visitor);
            }
        }

        /// <inheritdoc />
        public override SMSize MinimumSize
        {
            get
            {
                // Minimum width is twice the widest border node, at least 115, with a fixed height
                // of 70; for example a widest node of 70 gives 140.
                var maxLength = 0.0f;
                foreach (var borderNode in BorderNodes)
                {
                    if (borderNode.BoundsToAvoidForLayout.Width > maxLength)
                    {
                        maxLength = borderNode.BoundsToAvoidForLayout.Width;
                    }
                }
                maxLength *= 2;
                var minWidth = maxLength > 115.0 ? maxLength : 115.0f;
                return new SMSize(minWidth, 70);
            }
        }

        #region DataValueReference

        public static readonly PropertySymbol AutoGrowPropertySymbol = ExposeAutoGrowProperty<InPlaceElementStructure>(true);

        /// <summary>
        /// Emulates the add poser flow for data value reference read/write posers.
        /// </summary>
        public DataValueReferenceWritePoser MakeDataValueReferenceReadWritePosers()
        {
            var writePoser = new DataValueReferenceWritePoser();
            var readPoser = new DataValueReferenceReadPoser();
            // Both posers are attached before EnsureTerminals and linking, so terminal setup and
            // docking see them on the structure.
            AddBorderNode(readPoser);
            AddBorderNode(writePoser);

            readPoser.EnsureTerminals();
            writePoser.EnsureTerminals();

            // Read and write posers must always point at each other; docking below depends on the
            // pairing.
            readPoser.WritePoser = writePoser;
            writePoser.ReadPoser = readPoser;

            readPoser.EnsureDocking();
            writePoser.EnsureDocking();
            return writePoser;
        }

        #endregion DataValueReference

        #region ArrayIndexReplace

        /// <summary>
        /// Emulates the add poser flow for array index/replace read/write posers.
        /// </summary>
        public ArrayIndexReplaceWritePoser MakeArrayIndexReplaceReadWritePosers()
        {
            // These posers are created with this structure as the owner through the create info,
            // so no AddBorderNode call is made here.
            var createInfo = new ElementCreateInfo(Host, this);
            var writePoser = ArrayIndexReplaceWritePoser.Create(createInfo);
            var readPoser = ArrayIndexReplaceReadPoser.Create(createInfo);

            readPoser.EnsureTerminals();
            writePoser.EnsureTerminals();

            readPoser.WritePoser = writePoser;
            writePoser.ReadPoser = readPoser;

            readPoser.EnsureDocking();
            writePoser.EnsureDocking();

            return writePoser;
        }

        #endregion

        #region UnbundleBundle

        /// <summary>
        /// Emulates the add poser flow for unbundle/bundle read/write posers.
        /// </summary>
        public UnbundleBundleWritePoser MakeUnbundleBundleReadWritePosers()
        {
            // init new
            var writePoser = UnbundleBundleWritePoser.Create(ElementCreateInfo.ForNew);
            // The posers sit inside the nested diagram, while the outer tunnels sit on the border;
            // each is paired with its partner in the same category and linked to its inner poser.
            var writeTunnel = UnbundleBundleWritePoserOuterTunnel.Create(ElementCreateInfo.ForNew);
            var readPoser = UnbundleBundleReadPoser.Create(ElementCreateInfo.ForNew);
            var readTunnel = UnbundleBundleReadPoserOuterTunnel.Create(ElementCreateInfo.ForNew);

            // add to doc
            NestedDiagram.AddNode(readPoser);
            NestedDiagram.AddNode(writePoser);
            AddBorderNode(readTunnel);
            AddBorderNode(writeTunnel);

            // link to each other
            readPoser.WritePoser = writePoser;
            writePoser.ReadPoser = readPoser;
            readTunnel.PairedReadPoser = readPoser;
            readTunnel.WritePoser = writeTunnel;
            writeTunnel.PairedWritePoser = writePoser;
            writeTunnel.ReadPoser = readTunnel;

            // position
            writePoser.Left = NestedDiagram.Width - writePoser.Width;

            writeTunnel.EnsureDocking();
            readTunnel.EnsureDocking();

            // Docking runs first so the tunnel tops are known; each poser is then aligned with its
            // tunnel, offset by the top border thickness.
            writePoser.Top = writeTunnel.Top - OuterBorderThickness.Top;
            readPoser.Top = readTunnel.Top - OuterBorderThickness.Top;

            return writePoser;
        }

        #endregion UnbundleBundle
    }
}
