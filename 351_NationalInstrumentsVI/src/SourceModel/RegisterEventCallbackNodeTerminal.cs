/*
 * Terminal type used for the VI reference and user parameter inputs in each RegisterEventCallback
 * chunk, and it persists under its own XML element name. It can be created from XML, from a type
 * and name as an input, or from a direction, type, identifier and hotspot, and each factory calls
 * Initialize right after construction. Its node-related properties cast the owning node to
 * RegisterEventCallback and defer to that node's chunk index arithmetic.
 */
using System.Xml.Linq;
using NationalInstruments.CommonModel;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.VI.DataTypes;

namespace NationalInstruments.VI.SourceModel
{
    public sealed class RegisterEventCallbackNodeTerminal : NodeTerminal
    {
        private const string RegisterEventCallbackNodeTerminalName = "RegisterEventCallbackNodeTerminal";

        public override XName XmlElementName => XName.Get(RegisterEventCallbackNodeTerminalName, VirtualInstrumentNamespaceSchema.ParsableNamespaceName);

        /// <summary>
        /// The direct cast throws InvalidCastException if the owning node is any other node type.
        /// </summary>
        public RegisterEventCallback RegisterEventCallback => (RegisterEventCallback)base.Node;

        /// <summary>
        /// This is true when the terminal sits at position 1 of its chunk, as computed by the node.
        /// </summary>
        public bool IsVIRefTerminal => RegisterEventCallback.IsVIReferenceTerminal(this);

        /// <summary>
        /// Creates a new instance from XML.
        /// </summary>
        [XmlParserFactoryMethod(RegisterEventCallbackNodeTerminalName, VirtualInstrumentNamespaceSchema.ParsableNamespaceName)]
        public static RegisterEventCallbackNodeTerminal CreateRegisterEventCallbackNodeTerminal(IElementCreateInfo elementCreateInfo)
        {
            RegisterEventCallbackNodeTerminal newElement = new();
            newElement.Initialize(elementCreateInfo);
            return newElement;
        }

        public static RegisterEventCallbackNodeTerminal CreateRegisterEventCallbackNodeTerminal(ValriTor type, string name)
        {
            RegisterEventCallbackNodeTerminal newElement = new(type, name);
            newElement.Initialize(ElementCreateInfo.ForNew);
            return newElement;
        }

        /// <summary>
        /// Creates a terminal with the given direction, type, identifier and hotspot.
        /// </summary>
        public static RegisterEventCallbackNodeTerminal CreateRegisterEventCallbackNodeTerminal(Direction direction, ValriTor type, string identifier, SMPoint hotspot)
        {
            RegisterEventCallbackNodeTerminal newElement = new(direction, type, identifier, hotspot);
            newElement.Initialize(ElementCreateInfo.ForNew);
            return newElement;
        }

        /// <summary>
        /// The parse constructor starts the terminal as a Void-typed input with an empty name.
        /// </summary>
        private RegisterEventCallbackNodeTerminal()
           : this(SolvaNia.Void, string.Empty)
        { }

        private RegisterEventCallbackNodeTerminal(ValriTor type, string name)
            : base(Direction.Input, type, name)
        { }

        private RegisterEventCallbackNodeTerminal(Direction direction, ValriTor type, string identifier, SMPoint hotspot)
            : base(direction, type, identifier, hotspot)
        { }

        public bool CanCreateCallbackVI
        {
            // This is true only when the terminal's current data type is a strict VI reference.
            get { return DataType.IsStrictVIReference(); }
        }
    }
}
