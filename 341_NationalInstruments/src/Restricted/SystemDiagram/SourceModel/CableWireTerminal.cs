/*
 * Provides the wire terminal used on cable wires, created from a CableWireTerminal XML element in
 * the PlatformFramework namespace and written back under the same name. Each time the terminal
 * loses its connection, it first adds a CheckCableTag for its wire to the active composite
 * transaction and then lets the base class do the change. This happens both through
 * ClearConnectedTerminal and through setting ConnectedWireableTerminal to null. The cast to
 * CableWire means Wire must be a cable wire whenever a disconnect occurs.
 */
using NationalInstruments.Restricted.MetaDiagram;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.SystemDiagram.SourceModel;
using System.Xml.Linq;

namespace NationalInstruments.Restricted.SystemDiagram.SourceModel
{
    internal class CableWireTerminal : WireTerminal
    {
        private const string ElementName = @"CableWireTerminal";
        [XmlParserFactoryMethod(ElementName, "http://www.ni.com/PlatformFramework")]
        public static CableWireTerminal Create(IElementCreateInfo elementCreateInfo)
        {
            var wireTerminal = new CableWireTerminal();
            wireTerminal.Init(elementCreateInfo);
            return wireTerminal;
        }

        public override XName XmlElementName => XName.Get(ElementName, "http://www.ni.com/PlatformFramework");

        /// <inheritdoc/>
        protected override void ClearConnectedTerminal()
        {
            // The tag is added before the base call clears the link, while Wire still refers to
            // this terminal's cable.
            TransactionManager.ActiveCompositeTransaction.AddTag(new CheckCableTag((CableWire)Wire));
            base.ClearConnectedTerminal();
        }

        /// <summary>
        ///     Connected terminal. Typically this would have only a get, but it can be set in
        ///     <see cref="CableWireTerminal" />.
        /// </summary>
        public override WireableTerminal ConnectedWireableTerminal
        {
            get => base.ConnectedWireableTerminal;
            set
            {
                // Setting the current value again does nothing, so a repeated null assignment adds
                // no second tag.
                if (ConnectedWireableTerminal != value)
                {
                    if (value == null)
                    {
                        TransactionManager.ActiveCompositeTransaction.AddTag(new CheckCableTag((CableWire)Wire));
                    }
                    base.ConnectedWireableTerminal = value;
                }
            }
        }
    }
}
