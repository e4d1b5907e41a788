/*
 * Models a node that converts a reference toward a more specific class, with five fixed terminals
 * including an error in and error out pair. Create constructs the node, and the constructor
 * applies the 40 by 40 icon layout before Create calls Init with the parsed XML information.
 * EnsureView chooses between reapplying that icon layout and the inherited list-view arrangement.
 * The hotspot positions are tied to the constructor's terminal order by index.
 */
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using System;
using System.Collections.Generic;
using NationalInstruments.DataTypes;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.Core;

namespace NationalInstruments.VI.SourceModel
{
    /// <summary>
    /// Represents the ToMoreSpecificClass Function structure.
    /// </summary>
    public class ToMoreSpecificClass : Primitive
    {
        /// <summary>
        /// Assigned once in the constructor and readonly, so the set and order of the five
        /// terminals never changes after construction.
        /// </summary>
        private readonly FiveItemEnumerable<Element> _terminals;

        #region Factory Methods

        /// <summary>
        /// Xml factory method for <see cref="ToMoreSpecificClass"/>
        /// </summary>
        /// <param name="elementCreateInfo">Contains the information required to create the node.</param>
        /// <returns>An instance of <see cref="ToMoreSpecificClass"/></returns>
        [XmlParserFactoryMethod(ElementName, "http://www.ni.com/LabVIEW.VI")]
        public static ToMoreSpecificClass Create(IElementCreateInfo elementCreateInfo)
        {
            // The constructor has already sized the node and placed hotspots before Init applies
            // the parsed element information.
            var toMoreSpecificClass = new ToMoreSpecificClass();
            toMoreSpecificClass.Init(elementCreateInfo);
            return toMoreSpecificClass;
        }
        #endregion

        #region Data Members

        /// <summary>
        /// The name of the element used for parsing.
        /// </summary>
        public const string ElementName = "ToMoreSpecificClass";
        #endregion

        #region Other Properties

        /// <summary>
        /// Retrieves all contained elements. The property is used in <see cref="Element.ContainedCollection"/> and other places.
        /// </summary>
        public override IEnumerable<Element> Components
        {
            get { return _terminals; }
        }

        /// <inheritdoc/>
        public override XName XmlElementName
        {
            get { return XName.Get(ElementName, "http://www.ni.com/LabVIEW.VI"); }
        }

        /// <inheritdoc/>
        public override PrimitiveKind Kind
        {
            get { return PrimitiveKind.ToMoreSpecificClass; }
        }
        #endregion

        #region Constructors

        /// <summary>
        /// Constructor for <see cref="ToMoreSpecificClass"/>.
        /// </summary>
        protected ToMoreSpecificClass()
        {
            // Outputs (specific class reference, error out) are listed before inputs (target
            // class, reference, error in); SetIconViewGeometry relies on these positions, so any
            // reordering must be mirrored there.
            _terminals = new FiveItemEnumerable<Element>
            {
                Item0 = new NodeTerminal(Direction.Output, PFTypes.Void, "specific class reference"),
                Item1 = new NodeTerminal(Direction.Output, PFTypes.Error, "error out"),
                Item2 = new NodeTerminal(Direction.Input, PFTypes.Void, "target class"),
                Item3 = new NodeTerminal(Direction.Input, PFTypes.Void, "reference"),
                Item4 = new NodeTerminal(Direction.Input, PFTypes.Error, "error in")
            };

            SetIconViewGeometry();
        }
        #endregion

        #region Methods

        /// <inheritdoc/>
        public override void EnsureView(EnsureViewHints hints)
        {
            // A template hint is checked first and excludes the bounds branch; a bounds hint alone
            // triggers only the output arrangement, and no hint leaves the view unchanged.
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
                // Reached only when there is no template hint but there is a bounds hint.
                ArrangeListViewOutputs();
            }
        }

        private void SetIconViewGeometry()
        {
            // The node keeps its current Left and Top; only its width and height are reset to 40.
            Bounds = new SMRect(Left, Top, 40, 40);

            // The filter keeps all five terminals in constructor order because each one is a
            // NodeTerminal; fewer than five would make the indexing below throw.
            var nodeTerminals = _terminals.OfType<NodeTerminal>().ToArray();
            // The outputs sit on the x = 40 side at heights 10 and 20, target class at the middle
            // of the top edge, and reference and error in on the x = 0 side at the same heights as
            // the outputs.
            nodeTerminals[0].Hotspot = new SMPoint(40, 10);
            nodeTerminals[1].Hotspot = new SMPoint(40, 20);
            nodeTerminals[2].Hotspot = new SMPoint(20, 0);
            nodeTerminals[3].Hotspot = new SMPoint(0, 10);
            nodeTerminals[4].Hotspot = new SMPoint(0, 20);
        }
        #endregion
    }
}
