using NationalInstruments.DataTypes;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.Core;

namespace NationalInstruments.VI.SourceModel
{
    /// <summary>
    /// Represents the Cluster to Array Function structure.
    /// </summary>
    public class ClusterToArray : Primitive
    {
        /// <summary>
        /// Holds the node's only two terminals; the order set in the constructor is the order the
        /// icon geometry indexes by.
        /// </summary>
        private readonly TwoItemEnumerable<Element> _terminals;

        #region Factory Methods

        /// <summary>
        /// Xml factory method for <see cref="ClusterToArray"/>
        /// </summary>
        /// <param name="elementCreateInfo">Contains the information required to create the node.</param>
        /// <returns>An instance of <see cref="ClusterToArray"/></returns>
        [XmlParserFactoryMethod(ElementName, "http://www.ni.com/LabVIEW.VI")]
        public static ClusterToArray Create(IElementCreateInfo elementCreateInfo)
        {
            var clusterToArray = new ClusterToArray();
            clusterToArray.Init(elementCreateInfo);
            return clusterToArray;
        }
        #endregion

        #region Data Members

        /// <summary>
        /// The name of the element used for parsing.
        /// </summary>
        public const string ElementName = "ClusterToArray";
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
            get { return PrimitiveKind.ClusterToArray; }
        }
        #endregion

        #region Constructors

        /// <summary>
        /// Constructor for <see cref="ClusterToArray"/>.
        /// </summary>
        protected ClusterToArray()
        {
            _terminals = new TwoItemEnumerable<Element>
            {
                Item0 = new NodeTerminal(Direction.Output, PFTypes.Void, "array"),
                Item1 = new NodeTerminal(Direction.Input, PFTypes.Void, "cluster")
            };

            // Placed in the constructor so a node built by Create has icon bounds and hotspots
            // before Init runs.
            SetIconViewGeometry();
        }
        #endregion

        #region Methods

        /// <inheritdoc/>
        public override void EnsureView(EnsureViewHints hints)
        {
            // A template change re-lays out the whole node, while a bounds-only change just moves
            // the output terminals in list view.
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
            // Keeps Left and Top and resizes to a 40 by 20 icon.
            Bounds = new SMRect(Left, Top, 40, 20);

            // Indexes follow the constructor order: 0 is the array output, 1 the cluster input.
            var nodeTerminals = _terminals.OfType<NodeTerminal>().ToArray();
            // The output sits on the right edge at half height (40, 10), the input on the left
            // edge (0, 10).
            nodeTerminals[0].Hotspot = new SMPoint(40, 10);
            nodeTerminals[1].Hotspot = new SMPoint(0, 10);
        }
        #endregion
    }
}
