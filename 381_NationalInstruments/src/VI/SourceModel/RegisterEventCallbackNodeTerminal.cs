using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using System.Xml.Linq;

namespace NationalInstruments.VI.SourceModel
{
    /// <summary>
    /// NodeTerminal subclass specialized for use on the RegisterEventCallback node.
    /// Inorder to specialize an element you must specialize both the element and the  
    /// XML parser factory method for the parser to return the right implementation at parse
    /// time of the VI.
    /// </summary>
    public sealed class RegisterEventCallbackNodeTerminal : NodeTerminal
    {
        /// <summary>
        /// This element name must match the parser factory attribute so saved terminals parse back
        /// into this type.
        /// </summary>
        private const string RegisterEventCallbackNodeTerminalName = "RegisterEventCallbackNodeTerminal";
      
        /// <summary>
        /// The XML element name.
        /// </summary>
        public override XName XmlElementName
        {
            get { return XName.Get(RegisterEventCallbackNodeTerminalName, LVDtd.Constants.LVNamespaceUri); }
        }

        /// <summary>
        /// The owning RegisterEventCallback element.
        /// </summary>
        public RegisterEventCallback RegisterEventCallback
        {
            // The cast throws if the terminal sits on any other node type.
            get { return (RegisterEventCallback)Node; }
        }
        /// <summary>
        /// Tells whether the given terminal is an VI reference terminals
        /// </summary>
        public bool IsVIRefTerminal
        {
            // This relies on the owner's index arithmetic, so it holds only after the terminal has
            // been added to that node.
            get { return RegisterEventCallback.IsVIReferenceTerminal(this); }
        }

        /// <summary>
        /// Factory method for creating register event callback node terminal
        /// </summary>
        [XmlParserFactoryMethod(RegisterEventCallbackNodeTerminalName, LVDtd.Constants.LVNamespaceUri)]
        public static RegisterEventCallbackNodeTerminal CreateRegisterEventCallbackNodeTerminal(IElementCreateInfo elementCreateInfo)
        {
            // The parser path builds an unset, unnamed input terminal and lets Init fill it from
            // the parsed data.
            RegisterEventCallbackNodeTerminal registerEventCallbackNodeTerminal = new RegisterEventCallbackNodeTerminal();
            registerEventCallbackNodeTerminal.Init(elementCreateInfo);
            return registerEventCallbackNodeTerminal;
        }

        /// <summary>
        /// Factory method for creating register event callback node terminal
        /// </summary>
        public static RegisterEventCallbackNodeTerminal CreateRegisterEventCallbackNodeTerminal(ValriTor type, string name)
        {
            RegisterEventCallbackNodeTerminal registerEventCallbackNodeTerminal = new RegisterEventCallbackNodeTerminal(type, name);
            registerEventCallbackNodeTerminal.Init(ElementCreateInfo.ForNew);
            return registerEventCallbackNodeTerminal;
        }

        /// <summary>
        /// Factory method for creating register event callback node terminal
        /// </summary>
        public static RegisterEventCallbackNodeTerminal CreateRegisterEventCallbackNodeTerminal(Direction direction, ValriTor type, string identifier, SMPoint hotspot)
        {
            RegisterEventCallbackNodeTerminal registerEventCallbackNodeTerminal =
                new RegisterEventCallbackNodeTerminal(direction, type, identifier, hotspot);
            registerEventCallbackNodeTerminal.Init(ElementCreateInfo.ForNew);
            return registerEventCallbackNodeTerminal;
        }

        /// <summary>
        /// Parameterless form used only by the parser factory; type and name come later from the
        /// parsed element.
        /// </summary>
        private RegisterEventCallbackNodeTerminal()
            : this(ValriTor.Unset, string.Empty)
        {
        }

        /// <summary>
        /// constructor for creating a registerEventCallback node terminal
        /// </summary>
        private RegisterEventCallbackNodeTerminal(ValriTor type, string name)
            : base(Direction.In, type, name)
        {
        }
        /// <summary>
        /// constructor for creating a registerEventCallback node terminal
        /// </summary>
        private RegisterEventCallbackNodeTerminal(Direction dir, ValriTor type, string identifier, SMPoint hotspot)
            : base(dir, type, identifier, hotspot)
        {
        }

        /// <summary>
        /// Tells whether a new callback can be created using the selected Register Event
        /// </summary>
        public bool CanCreateCallbackVI
        {
            // Only a strict VI refnum type allows creating a new callback.
            get { return DataType.IsStrictVIRefnum(); }
        }
    }
}
