using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.DynamicProperties;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.VI.SourceModel
{
    /// <summary>
    /// Describes the primitive format date time string element.
    /// </summary>
    public class FormatDateTimeString : Primitive
    {
        #region Element Names

        /// <summary>
        /// The name of this element.
        /// </summary>
        public const string ElementName = "FormatDateTimeString";

        #endregion

        /// <summary>
        /// The slot order matters beyond layout: GetDefaultValueForTerminal identifies the format
        /// string input by index 3.
        /// </summary>
        private readonly FourItemEnumerable<Element> _terminals;

        /// <summary>
        /// Constructor for the class.
        /// </summary>
        protected FormatDateTimeString()
        {
            _terminals = new FourItemEnumerable<Element>();

            _terminals.Item0 = new NodeTerminal(Direction.Output, PFTypes.String, "date/time string");
            _terminals.Item1 = new NodeTerminal(Direction.Input, PFTypes.Boolean, "UTC format");
            _terminals.Item2 = new NodeTerminal(Direction.Input, PFTypes.Timestamp, "time stamp");
            // The "(%c)" in this label shows the default that GetDefaultValueForTerminal supplies
            // for this terminal.
            _terminals.Item3 = new NodeTerminal(Direction.Input, PFTypes.String, "time format string (%c)");

            SetIconViewGeometry();
        }

        #region XML Parsing

        /// <summary>
        /// Collection of components for this element.
        /// </summary>
        public override IEnumerable<Element> Components => _terminals;

        /// <summary>
        /// Gets the xml element name of a primitive.
        /// </summary>
        public override XName XmlElementName => XName.Get(ElementName, "http://www.ni.com/LabVIEW.VI");

        /// <summary>
        /// Parser factory method for the node.
        /// </summary>
        /// <param name="elementCreateInfo">The create info for the node.</param>
        /// <returns>New node.</returns>
        [XmlParserFactoryMethodAttribute(ElementName, "http://www.ni.com/LabVIEW.VI")]
        public static FormatDateTimeString Create(IElementCreateInfo elementCreateInfo)
        {
            var formatDateTimeString = new FormatDateTimeString();
            ((Element) formatDateTimeString).Init(elementCreateInfo);
            return formatDateTimeString;
        }

        #endregion

        #region Behavior

        /// <summary>
        /// Gets the kind of primitive this node is.
        /// </summary>
        public override PrimitiveKind Kind => PrimitiveKind.FormatDateTimeString;

        /// <summary>
        /// Gets the default value for a given terminal.
        /// </summary>
        /// <param name="terminal">The terminal for which we need the default value.</param>
        /// <returns>The default value of the requested terminal.</returns>
        public override object GetDefaultValueForTerminal(WireableTerminal terminal)
        {
            // The format string terminal is matched by index rather than by reference, so moving
            // it out of Item3 would silently apply the "%c" default to another terminal.
            var index = terminal.Index;
            if (index == 3)
            {
                return "%c";
            }
            return base.GetDefaultValueForTerminal(terminal);
        }

        /// <summary>
        /// Checks to make sure the view exists.
        /// </summary>
        /// <param name="hints">Hints affecting how to bring the view up to date.</param>
        public override void EnsureView(EnsureViewHints hints)
        {
            if (hints.HasTemplateHint())
            {
                if (Template == ViewElementTemplate.Icon)
                {
                    SetIconViewGeometry();
                }
                else
                {
                    ArrangeListView();
                }
            }
            else if (hints.HasBoundsHint())
            {
                ArrangeListViewOutputs();
            }
        }

        /// <summary>
        /// Sets default icon geometry for this node.
        /// </summary>
        private void SetIconViewGeometry()
        {
            // On this 30 by 30 icon, the output sits at the top of the right edge and the inputs
            // run down the left edge at y = 5, 15 and 25.
            Bounds = new SMRect(Left, Top, 30.0f, 30.0f);

            var localTerminals = _terminals.OfType<NodeTerminal>().ToArray();

            localTerminals[0].Hotspot = new SMPoint(30.0f, 5.0f);
            localTerminals[1].Hotspot = new SMPoint(0.0f, 25.0f);
            localTerminals[2].Hotspot = new SMPoint(0.0f, 15.0f);
            localTerminals[3].Hotspot = new SMPoint(0.0f, 5.0f);
        }

        #endregion
    }
}
