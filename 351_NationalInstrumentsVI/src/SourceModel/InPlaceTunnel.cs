/*
 * A tunnel border node for the in-place element structure, persisted under a fixed XML element
 * name and created by a parse factory that constructs the tunnel and then initializes it. Its
 * relationship to the structure comes from its first border terminal alone, and its height is
 * forced after every view update when it is docked on the top or bottom edge. VI visitors get a
 * dedicated callback, while all other visitors fall through to the base implementation.
 */
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.VI.SourceModel
{
    /// <summary>
    /// A simple tunnel on the border of an in place element structure.
    /// </summary>
    public class InPlaceTunnel : SimpleTunnel
    {
        private const string ElementName = "InPlaceTunnel.Tunnel";

        /// <summary>
        /// Create an <see cref="InPlaceTunnel"/>.
        /// </summary>
        public InPlaceTunnel()
        {
            // The starting width of 40 matches the width InPlaceElementStructure asks for when a
            // tunnel is docked on its left or right side.
            Width = 40;
        }

        #region Parsing

        /// <inheritdoc />
        public override XName XmlElementName => XName.Get(ElementName, "http://www.ni.com/LabVIEW.VI");

        /// <inheritdoc />
        public override string SpecificKind => DomainName + ":InPlaceElementStructure.Tunnel";

        /// <summary>Factory for parsing.</summary>
        [XmlParserFactoryMethod(ElementName, "http://www.ni.com/LabVIEW.VI")]
        public static InPlaceTunnel Create(IElementCreateInfo elementCreateInfo)
        {
            InPlaceTunnel inPlaceTunnel = new InPlaceTunnel();
            inPlaceTunnel.Initialize(elementCreateInfo);
            return inPlaceTunnel;
        }

        #endregion

        /// <summary>
        /// Returns the in place element structure that this tunnel is associated with.
        /// </summary>
        public InPlaceElementStructure InPlaceElementStructure => (InPlaceElementStructure)Structure;

        /// <inheritdoc />
        public override BorderNodeRelationship Relationship
        {
            get
            {
                // Only the first terminal is inspected; when the tunnel has no terminals,
                // FirstOrDefault yields null and the tunnel is treated as a plain data route.
                var firstBorderNodeTerminal = BorderNodeTerminals.FirstOrDefault();
                if (firstBorderNodeTerminal != null
                    && firstBorderNodeTerminal.Role == BorderNodeTerminalRole.Conditional)
                {
                    return BorderNodeRelationship.SpecificCoercionOrFree;
                }

                return BorderNodeRelationship.DataRoute;
            }
        }

        /// <inheritdoc />
        public override void EnsureView(EnsureViewHints hints)
        {
            base.EnsureView(hints);
            // The height is set after base.EnsureView so that the base update cannot overwrite it;
            // tunnels docked left or right keep whatever height the base update gives them.
            if ((Docking == BorderNodeDocking.Top) || (Docking == BorderNodeDocking.Bottom))
            {
                Height = 13f;
            }
        }

        /// <inheritdoc />
        public override void AcceptVisitor(IElementVisitor visitor)
        {
            // A VI visitor is handled here and never also reaches base.AcceptVisitor.
            if (visitor is IVirtualInstrumentVisitor virtualInstrumentVisitor)
            {
                virtualInstrumentVisitor.VisitInPlaceTunnel(this);
            }
            else
            {
                base.AcceptVisitor(visitor);
            }
        }
    }
}
