/*
 * Models a node that converts a reference toward a more generic class, with three fixed terminals
 * created in the constructor and returned by Components. Create builds the node, whose constructor
 * has already applied the icon layout, and only then calls Init with the parsed XML information.
 * EnsureView reapplies that 40 by 40 icon layout or passes layout to the inherited list-view
 * methods, depending on which hint is present.
 */
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using System;
using NationalInstruments.DataTypes;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.Core;
using System.Collections;
using System.Collections.Generic;

namespace NationalInstruments.VI.SourceModel
{
    /// <summary>
    /// Represents the ToMoreGenericClass Function structure.
    /// </summary>
    public class ToMoreGenericClass : Primitive
    {
        /// <summary>
        /// Readonly and assigned once, so the node always has exactly these three terminals and
        /// Components returns the same instance every time.
        /// </summary>
        private readonly ThreeItemEnumerable<Element> _terminals;

        #region Factory Methods

        /// <summary>
        /// Xml factory method for <see cref="ToMoreGenericClass"/>
        /// </summary>
        /// <param name="elementCreateInfo">Contains the information required to create the node.</param>
        /// <returns>An instance of <see cref="ToMoreGenericClass"/></returns>
        [XmlParserFactoryMethod(ElementName, "http://www.ni.com/LabVIEW.VI")]
        public static ToMoreGenericClass Create(IElementCreateInfo elementCreateInfo)
        {
            // Construction comes before Init, so a parsed node starts with icon geometry already
            // in place.
            var toMoreGenericClass = new ToMoreGenericClass();
            toMoreGenericClass.Init(elementCreateInfo);
            return toMoreGenericClass;
        }
        #endregion

        #region Data Members

        /// <summary>
        /// The name of the element used for parsing.
        /// </summary>
        public const string ElementName = "ToMoreGenericClass";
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
            get { return PrimitiveKind.ToMoreGenericClass; }
        }
        #endregion

        #region Constructors

        /// <summary>
        /// Constructor for <see cref="ToMoreGenericClass"/>.
        /// </summary>
        protected ToMoreGenericClass()
        {
            // Both inputs (reference, target class) come before the single output;
            // SetIconViewGeometry depends on this order, so index 2 must stay the output.
            _terminals = new ThreeItemEnumerable<Element>
            {
                Item0 = new NodeTerminal(Direction.Input, PFTypes.Void, "reference"),
                Item1 = new NodeTerminal(Direction.Input, PFTypes.Void, "target class"),
                Item2 = new NodeTerminal(Direction.Output, PFTypes.Void, "generic class reference")
            };

            SetIconViewGeometry();
        }
        #endregion

        #region Methods

        /// <inheritdoc/>
        public override void EnsureView(EnsureViewHints hints)
        {
            // With a template hint the chosen template decides the layout; a bounds hint alone
            // only triggers the output arrangement, and with no hint the method does nothing.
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

        private void SetIconViewGeometry()
        {
            // Only the size changes to 40 by 40, while the current Left and Top position is kept.
            Bounds = new SMRect(Left, Top, 40, 40);

            // All three components are NodeTerminal instances, so the filtered array keeps
            // constructor order and has length three.
            var nodeTerminals = _terminals.OfType<NodeTerminal>().ToArray();
            // Reference enters at the left edge at height 10, target class at the middle of the
            // top edge, and the output leaves at the right edge at the same height as reference.
            nodeTerminals[0].Hotspot = new SMPoint(0, 10);
            nodeTerminals[1].Hotspot = new SMPoint(20, 0);
            nodeTerminals[2].Hotspot = new SMPoint(40, 10);
        }
        #endregion
    }
}
