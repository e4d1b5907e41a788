using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.VI.SourceModel
{
    /// <summary>
    /// Returns  the logical NOT of an input value.
    /// </summary>
    public class Not : Primitive
    {
        /// <summary>
        /// XML Element name for a <see cref="Not"/>
        /// </summary>
        public const string ElementName = "Not";
        
        //SpecificKind
        private const string OverrideString = "NOT x";


        /// <summary>
        /// Item0 is the Boolean output and Item1 the Boolean input; OutputTerminal and the icon
        /// hotspots depend on this order.
        /// </summary>
        private readonly TwoItemEnumerable<Element> _terminals;

        /// <summary>
        /// This is the constructor of Not class
        /// This is only invoked when a instance is created using the Create method.
        /// </summary>
        protected Not()
        {

            // Both terminals are plain Boolean NodeTerminals, so nothing here is configurable or
            // replaced on load.
            _terminals.Item0 = new NodeTerminal(Direction.Output, PFTypes.Boolean, ".not. x?");
            _terminals.Item1 = new NodeTerminal(Direction.Input, PFTypes.Boolean, "x");

            // Called from the constructor so a node has its icon size and hotspots before Init
            // runs or any view hint arrives.
            SetIconViewGeometry();

        }

        /// <inheritdoc/>
        public override IEnumerable<Element> Components
        {
            get
            {
                return _terminals;
            }
        }

        /// <inheritdoc/>
        public override XName XmlElementName
        {
            get
            {
                return XName.Get(ElementName, "http://www.ni.com/LabVIEW.VI");
            }
        }

        /// <inheritdoc/>
        public override PrimitiveKind Kind
        {
            get { return PrimitiveKind.Not; }
        }

        /// <summary>
        /// This method is a designated method for creating a elements hierarchy by the XmlParser.
        /// It can be used by tests as well. 
        /// </summary>
        /// <param name="elementCreateInfo">
        /// A bag of information to user when creating an element. 
        /// </param>
        /// <returns>
        /// The newly created element", otherwise null.
        ///   </returns>
        [XmlParserFactoryMethod(ElementName, "http://www.ni.com/LabVIEW.VI")]
        public static Not Create(IElementCreateInfo elementCreateInfo)
        {
            Not result = new Not();
            result.Init(elementCreateInfo);
            return result;
        }

        /// <summary>
        /// Ensures that the element has a valid view in all opened palettes.
        /// </summary>
        /// <param name="hints">Hints about what specifically about the view needs to be set.</param>
        public override void EnsureView(EnsureViewHints hints)
        {
            // A template change rebuilds the whole layout for the new view, while a bounds-only
            // change just re-lays the list-view outputs.
            if (hints.HasTemplateHint())
            {
                if (this.Template == ViewElementTemplate.Icon)
                {
                    SetIconViewGeometry();
                }
                else
                {
                    ArrangeListView();
                }
            }
            else
            {
                if (hints.HasBoundsHint())
                {
                    ArrangeListViewOutputs();
                }
            }
        }

        /// <summary>
        /// Eensures the icon view look of the primitive.
        /// </summary>
        private void SetIconViewGeometry()
        {
            // Size
            Bounds = new SMRect(Left, Top, 25, 20);
            // The icon is 25x20, smaller than the arithmetic nodes, so the hotspots sit at half
            // its height: output (25, 10) and input (0, 10).
            var terminals = _terminals.OfType<NodeTerminal>().ToArray();
            
            // Terminal positions
            ((Terminal)terminals[0]).Hotspot = new SMPoint(25, 10);
            ((Terminal)terminals[1]).Hotspot = new SMPoint(0, 10);
        }

        /// <summary>
        /// Yields null if Item0 is not a Terminal, because of the as cast.
        /// </summary>
        private Terminal OutputTerminal{
            get {return this._terminals.Item0 as Terminal;}
        }   

        /// <summary>
        /// Determines the override string to use for the terminal. Override such that we say NOT X with the boolean input terminal. This is similar to the And prim, thus we need to override to 
        /// get a similar terminal string
        /// </summary>
        /// <param name="terminal">Terminal to get specfic kind for</param>
        /// <returns>Override string for the given terminal</returns>
        public override string TerminalSpecificKind(Terminal terminal)
        {
            // The override key is SpecificKind plus ".NOT x" and is passed with the output
            // terminal; any other terminal falls back to the base implementation through the
            // delegate.
            return OverrideTerminalId.OverrideSpecificTerminalId(terminal, this.OutputTerminal, (this.SpecificKind + "." + OverrideString), delegate(Terminal arg){return base.TerminalSpecificKind(arg);} );
        }

    }
}
