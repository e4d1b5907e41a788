using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.VI.SourceModel.Persistence;
using NationalInstruments.VI.SourceModel.Resources;
namespace NationalInstruments.VI.SourceModel
{
    /// <summary>
    /// Base class for any Match Pattern instance.
    /// </summary>
    public class MatchPattern : Primitive
    {
        /// <summary>
        /// XML element name string constant.
        /// </summary>
        public const string ElementName = "MatchPattern";

        /// <summary>
        /// Owns the seven terminals below; their insertion order is the order SetIconViewGeometry
        /// indexes, so adding or reordering a terminal means updating both places.
        /// </summary>
        private readonly OwnerComponentCollection _terminals;

        /// <summary>
        /// Constructor for the MatchPattern class.
        /// </summary>
        protected MatchPattern()
        {
            // The collection is given this node as owner, so each terminal added is parented to
            // the MatchPattern.
            _terminals = new OwnerComponentCollection(this);
            // Inputs come first here, indices 0 to 2, and outputs follow at indices 3 to 6; the
            // hotspot code relies on this order.
            _terminals.Add(new NodeTerminal(Direction.Input, PFTypes.String, "string"));
            _terminals.Add(new NodeTerminal(Direction.Input, PFTypes.String, "regular expression"));
            _terminals.Add(new NodeTerminal(Direction.Input, PFTypes.Int32, "offset (0)"));
            _terminals.Add(new NodeTerminal(Direction.Output, PFTypes.String, "before substring"));
            _terminals.Add(new NodeTerminal(Direction.Output, PFTypes.String, "match substring"));
            _terminals.Add(new NodeTerminal(Direction.Output, PFTypes.String, "after substring"));
            _terminals.Add(new NodeTerminal(Direction.Output, PFTypes.Int32, "offset past match"));
            
            // Runs in the constructor so every new instance starts with icon bounds and hotspots
            // even before EnsureView is called.
            SetIconViewGeometry();
            
        }

        /// <summary>
        /// The child elements of the MatchPattern class.
        /// </summary>
        public override IEnumerable<Element> Components { get { return _terminals; } }

        /// <summary>
        /// Returns the XML element name for the MatchPattern class as defined by the VI XML Schema.
        /// </summary>
        public override XName XmlElementName { get { return XName.Get(ElementName, "http://www.ni.com/LabVIEW.VI"); } }

        /// <summary>
        /// Returns the kind of the current MatchPattern instance.
        /// </summary>
        public override PrimitiveKind Kind { get { return PrimitiveKind.MatchPattern; } }

        /// <summary>
        /// Factory method used to create a MatchPattern instance.
        /// </summary>
        [XmlParserFactoryMethod("MatchPattern", "http://www.ni.com/LabVIEW.VI")]
        public static MatchPattern Create(IElementCreateInfo elementCreateInfo)
        {
            // Build with the default terminals first, then let Init apply the stored or requested
            // state from the create info.
            MatchPattern matchPattern = new MatchPattern();
            matchPattern.Init(elementCreateInfo);
            return matchPattern;
        }

        /// <summary>
        /// A method used to configure the default layout of a newly created MatchPattern instance.
        /// </summary>
        /// <param name="hints">The hint that provides information about what is being laid out (icon vs. list).</param>
        public override void EnsureView(EnsureViewHints hints)
        {
            // A template hint means the icon or list template was chosen or changed, so the whole
            // layout is redone for that template.
            if (hints.HasTemplateHint())
            {
                if (Template == ViewElementTemplate.Icon)
                {
                    SetIconViewGeometry();
                }
                else
                { 
                    // Any template other than Icon falls back to the list layout.
                    ArrangeListView();
                }
            }
            else if (hints.HasBoundsHint())
            {
                // A bounds-only hint re-arranges just the list view outputs; the icon geometry is
                // left as it is.
                ArrangeListViewOutputs();
            }
        }


        #region Geometry

        private void SetIconViewGeometry()
        {
            // Keeps the current position and sets a fixed 40 by 40 size; the hotspots below assume
            // this size.
            Bounds = new SMRect(Left, Top, 40, 40);

            // OfType keeps the collection order, so index N here is the Nth terminal added in the
            // constructor.
            NodeTerminal[] terminals = _terminals.OfType<NodeTerminal>().ToArray();

            // Input terminals:
            terminals[0].Hotspot = new SMPoint(0, 5); // string
            terminals[1].Hotspot = new SMPoint(0, 15); // regular expression
            // The third input sits at y 35, leaving y 25 unused on the left edge, so it lines up
            // with "offset past match" on the right.
            terminals[2].Hotspot = new SMPoint(0, 35); // offset (0) 
            
            // Ouput terminals:
            terminals[3].Hotspot = new SMPoint(40, 5); // before substring
            terminals[4].Hotspot = new SMPoint(40, 15); // match substring
            terminals[5].Hotspot = new SMPoint(40, 25); // after substring
            // The outputs sit on the right edge at x 40, the icon width, spaced 10 apart from y 5
            // to 35.
            terminals[6].Hotspot =new SMPoint(40, 35); // offset past match
        }
        #endregion
    }
}
