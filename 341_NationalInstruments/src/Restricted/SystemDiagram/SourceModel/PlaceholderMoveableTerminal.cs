/*
 * Provides a placeholder cable terminal for system hardware. It is saved under its own XML element
 * name and connects through a PlaceholderConnectionFacilitator built from the hardware's model
 * content. The terminal reports its hardware as not visible and positions itself relative to the
 * hardware's ports group. Moving it to another hardware node means adding a copy there and
 * deleting this one.
 */
using System.Xml.Linq;
using NationalInstruments.Restricted.SystemModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.SystemDiagram.SourceModel;
using NationalInstruments.SystemModel;

namespace NationalInstruments.Restricted.SystemDiagram.SourceModel
{
    internal class PlaceholderMoveableTerminal : MoveableTerminal
    {
        private const string ElementName = "PlaceholderMoveableTerminal";

        private ConnectionFacilitator _connectionFacilitator;

        public PlaceholderMoveableTerminal(SystemHardware associatedHardware)
        {
            AssociatedSystemHardware = associatedHardware;
        }

        protected override bool UsesUniqueIdentifier
        {
            get { return true; }
        }

        public override XName XmlElementName
        {
            get
            {
                return XName.Get(ElementName, "http://www.ni.com/SystemDesigner/SystemDiagram");
            }
        }

        [XmlParserFactoryMethod(ElementName, "http://www.ni.com/SystemDesigner/SystemDiagram")]
        public static PlaceholderMoveableTerminal Create(IElementCreateInfo elementCreateInfo)
        {
            // The parser path builds the terminal without hardware, and Init then restores it from
            // the create info.
            var newTerminal = new PlaceholderMoveableTerminal(null);
            newTerminal.Init(elementCreateInfo);
            return newTerminal;
        }

        internal override ConnectionFacilitator ConnectionFacilitator
        {
            get
            {
                // The facilitator is created on first use and then kept. AssociatedSystemHardware
                // must be set by then, because its model content is read here.
                if (_connectionFacilitator == null)
                {
                    _connectionFacilitator = new PlaceholderConnectionFacilitator(AssociatedSystemHardware.SystemModelContent);
                    _connectionFacilitator.Owner = this;
                }
                return _connectionFacilitator;
            }
        }

        protected override float VerticalOffsetOfAssociatedSystemHardwareDiagram
        {
            get
            {
                // The offset is the ports group bottom plus the hardware top, minus the minimum
                // device height, plus 2. For example, a bottom of 40, a top of 100 and a minimum
                // height of 30 give 112. A null hardware or ports group makes the sum null, so 0
                // is returned.
                return AssociatedSystemHardware?.PortsGroup?.Bounds.Bottom + AssociatedSystemHardware?.Top - SharedSystemArchitectureVisualInfoSymbols.MinimumDeviceHeight + 2 ?? 0;
            }
        }

        internal override bool IsAssociatedSystemHardwareVisible
        {
            get { return false; }
        }

        internal override void DeleteAndCreateCopyOnDifferentNode(SystemHardware newParent)
        {
            // The copy keeps the current hardware association. This terminal is deleted only after
            // the copy has been added to the new parent.
            var copy = new PlaceholderMoveableTerminal(AssociatedSystemHardware);
            newParent.AddTerminal(copy);

            Delete();
        }
    }
}
