using NationalInstruments.DataTypes;

namespace NationalInstruments.SourceModel
{
    /// <summary>
    /// The end of a wire, connected to a wireable terminal. Data flows through a wired end opposite to the terminal it
    /// is wired to (the end at a node's output is the wire's input), and it carries that terminal's data type.
    /// </summary>
    public partial class WireTerminal : Terminal
    {
        /// <summary>The name of the wire terminal's XML element.</summary>
        public const string ElementName = "WireTerminal";

        /// <summary>Creates a wire terminal (an end read back with its wire; its node terminal wires it again once the parse is done).</summary>
        /// <param name="info">How the terminal is created.</param>
        [Persistence.XmlParserFactoryMethod(ElementName, PlatformFrameworkNamespace.NamespaceName)]
        public static WireTerminal Create(IElementCreateInfo info)
        {
            var terminal = new WireTerminal();
            terminal.Init(info);
            return terminal;
        }

        /// <summary>Gets the wire of the terminal.</summary>
        public Wire Wire => Owner as Wire;

        /// <inheritdoc />
        public override Direction Direction
        {
            get { return ConnectedTerminal is WireableTerminal wired ? GetOppositeDirection(wired.Direction) : base.Direction; }
            set { base.Direction = value; }
        }

        /// <inheritdoc />
        public override ValriTor DataType
        {
            get { return ConnectedTerminal is WireableTerminal wired ? wired.DataType : base.DataType; }
            set { base.DataType = value; }
        }
    }
}
