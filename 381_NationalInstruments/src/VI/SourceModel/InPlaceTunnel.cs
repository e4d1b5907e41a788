using System.Linq;
using System.Xml.Linq;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.Core;

// ReSharper disable CheckNamespace

namespace NationalInstruments.VI.SourceModel
{
    /// <summary>
    /// Represents a Node Tunnel.
    /// </summary>
    public class InPlaceTunnel : SimpleTunnel
    {
        /// <summary>
        /// This is the XML element name and the parser factory key for saved tunnels.
        /// </summary>
        private const string ElementName = @"InPlaceTunnel.Tunnel";
        /// <summary>
        /// Intializes a new instance of the <see cref="InPlaceTunnel"/> class.
        /// </summary>
        public InPlaceTunnel()
        {
            // Only the width is fixed here; the height is set in EnsureView when the tunnel docks
            // on the top or bottom.
            Width = 40;
        }

        /// <summary>
        /// Gets the local name of the element as an XName, which includes both the name and its namespace.
        /// </summary>
        public override XName XmlElementName => XName.Get(ElementName, VirtualInstrument.XmlNamespace);

        /// <summary>
        /// Gets a string indicating the type of source model object, which is the domain
        /// plus the name of the element.
        /// </summary>
        public override string SpecificKind => DomainName + ":InPlaceElementStructure.Tunnel";


        /// <summary>
        /// Creates a new instance of the <see cref="InPlaceTunnel"/> class
        /// using a Source Model Element Create Info instance.
        /// </summary>
        /// <param name="elementCreateInfo">
        /// A Source Model Element Create Info instance that defines the element to be created.
        /// </param>
        /// <returns>The created Node Tunnel.</returns>
        [XmlParserFactoryMethod(ElementName, VirtualInstrument.XmlNamespace)]
        public static InPlaceTunnel Create(IElementCreateInfo elementCreateInfo)
        {
            var result = new InPlaceTunnel();
            result.Init(elementCreateInfo);
            return result;
        }

        /// <summary>
        /// Gets a value indicating the structure this node is on.
        /// </summary>
        public InPlaceElementStructure InPlaceElementStructure => (InPlaceElementStructure)Structure;

        /// <summary>
        /// Gets the relationship this tunnel should have with its ParentConnectedTunnel and ParentConnectedAlias.
        /// </summary>
        public override BorderNodeRelationship Relationship
        {
            get
            {
                // The first terminal's role decides the relationship. A secondary outer terminal
                // makes this an alias, and anything else, including having no terminals, makes it
                // a tunnel.
                var terminal = BorderNodeTerminals.FirstOrDefault();
                if (terminal != null && terminal.Role == BorderNodeTerminalRole.SecondaryOuter)
                {
                    return BorderNodeRelationship.Alias;
                }
                return BorderNodeRelationship.Tunnel;
            }
        }

        /// <summary>
        /// Ensures the view.
        /// </summary>
        /// <param name="hints">
        /// The kinds of Source Model updates that need to be performed on the node.
        /// </param>
        public override void EnsureView(EnsureViewHints hints)
        {
            // The height is forced after the base layout, so top and bottom tunnels are always 13
            // high, overriding any base sizing.
            base.EnsureView(hints);

            if (Docking == BorderNodeDocking.Top || Docking == BorderNodeDocking.Bottom)
                Height = 13;
        }

        /// <summary>
        /// Accepts the specified visitor.
        /// </summary>
        /// <param name="visitor">The visitor.</param>
        public override void AcceptVisitor(IElementVisitor visitor)
        {
            var v = visitor as IVirtualInstrumentVisitor;
            if (v == null)
            {
                base.AcceptVisitor(visitor);
            }
            else
            {
                // The base visit runs before, after or not at all, depending on BaseCalling.
                if (v.BaseCalling == ElementVisitorBaseCalling.Before)
                    base.AcceptVisitor(visitor);
                v.VisitInPlaceTunnel(this);
                if (v.BaseCalling == ElementVisitorBaseCalling.After)
                    base.AcceptVisitor(visitor);
            }
        }
    }
}
