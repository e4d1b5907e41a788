/*
 * A moveable terminal tied to a system hardware element. It serializes under its own XML element
 * and builds its connection facilitator lazily from the hardware's model content. It also reports
 * the associated hardware diagram as not visible and offsets itself below that hardware's ports
 * group.
 */
using NationalInstruments.Restricted.SourceModel;
using NationalInstruments.Restricted.SystemDiagram.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using System.Xml.Linq;
using NationalInstruments.SystemModel;

namespace NationalInstruments.SystemDiagram.SourceModel
{
    internal sealed class PlaceholderMoveableTerminal : MoveableTerminal
    {
        private ConnectionFacilitator _connectionFacilitator;

        public PlaceholderMoveableTerminal(SystemHardware associatedHardware)
        {
            AssociatedSystemHardware = associatedHardware;
        }

        protected override bool UsesUniqueIdentifier => true;

        private const string ElementName = "PlaceholderMoveableTerminal";

        public override XName XmlElementName
            => XName.Get(ElementName, "http://www.ni.com/SystemDesigner/SystemDiagram");

        [XmlParserFactoryMethod(ElementName, "http://www.ni.com/SystemDesigner/SystemDiagram")]
        public static PlaceholderMoveableTerminal Create(IElementCreateInfo elementCreateInfo)
        {
            // Deserialization starts with no associated hardware, and Initialize then applies the
            // create info.
            PlaceholderMoveableTerminal terminal = new PlaceholderMoveableTerminal(null);
            terminal.Initialize(elementCreateInfo);

            return terminal;
        }

        internal override ConnectionFacilitator ConnectionFacilitator
        {
            get
            {
                // Created on first access and cached with this terminal as its owner, so later
                // calls return the same instance.
                if (_connectionFacilitator == null)
                {
                    _connectionFacilitator = new PlaceholderConnectionFacilitator(AssociatedSystemHardware.SystemModelContent);
                    _connectionFacilitator.Owner = this;
                }
                return _connectionFacilitator;
            }
        }

        /// <summary>
        /// Any null in the chain, such as no hardware or no ports group, makes the sum null and
        /// yields 0. Otherwise, for example, a ports-group bottom of 40 and a hardware top of 100
        /// give 140 minus BorderDelta plus DefaultBorder.
        /// </summary>
        protected override float VerticalOffsetOfAssociatedSystemHardwareDiagram
            => (float)(((AssociatedSystemHardware?.PortsGroup?.Bounds.Bottom + AssociatedSystemHardware?.Top - UseLightBorderSystemHardwareDiagram.BorderDelta) + UseLightBorderSystemHardwareDiagram.DefaultBorder) ?? 0);

        internal override bool IsAssociatedSystemHardwareVisible => false;

        internal override void DeleteAndCreateCopyOnDifferentNode(SystemHardware newParent)
        {
            // The copy is bound to the same hardware and added to the new parent before this
            // terminal is deleted.
            var newDownstreamPortFacilitator = new PlaceholderMoveableTerminal(AssociatedSystemHardware);
            newParent.AddTerminal(newDownstreamPortFacilitator);
            Delete();
        }
    }
}
