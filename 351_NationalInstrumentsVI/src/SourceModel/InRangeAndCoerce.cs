/*
 * A comparison node with five terminals and two boolean flags that say whether the high and low
 * limits are included. The constructor builds the terminals in a fixed order: two outputs (a
 * boolean in-range flag and the double coerced value), then three double inputs (lower limit, x,
 * upper limit). The convenience properties and the icon hotspots both index straight into that
 * order. Each flag setter records the old and new value with the transaction recruiter, and
 * TransferProperties copies the flags onto any destination that implements the matching
 * interfaces.
 */
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using NationalInstruments.CommonModel;
using NationalInstruments.Compiler;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.DynamicProperties;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.VI.SourceModel
{
    /// <summary>
    /// Checks if a value is within a range and limits the value to the boundaries of the range.
    /// </summary>
    [ExportOverloadInformation("NI:InRangeAndCoerce")]
    public class InRangeAndCoerce : ComparisonNode, IIncludeHighLimitProperty, IIncludeLowLimitProperty
    {
        private const string ElementName = "InRangeAndCoerce";
        /// <summary>
        /// This list is readonly and only assigned in the constructor, so indexes 0 to 4 always
        /// refer to the same terminal objects for the node's lifetime.
        /// </summary>
        private readonly IReadOnlyList<NodeTerminal> _terminals;
        /// <summary>
        /// The defaults here, false for the high limit and true for the low limit, agree with the
        /// defaults passed to the two property symbols at the end of the class.
        /// </summary>
        private bool _includeHighLimit;
        private bool _includeLowLimit = true;

        private InRangeAndCoerce()
        {
            NodeTerminal inRangeTerminal = new NodeTerminal(Direction.Output, SolvaNia.Boolean, "In Range?");
            NodeTerminal valueOutTerminal = new NodeTerminal(Direction.Output, SolvaNia.Double, "coerced(x)");
            NodeTerminal lowerLimitTerminal = new NodeTerminal(Direction.Input, SolvaNia.Double, "lower limit");
            NodeTerminal valueInTerminal = new NodeTerminal(Direction.Input, SolvaNia.Double, "x");
            NodeTerminal upperLimitTerminal = new NodeTerminal(Direction.Input, SolvaNia.Double, "upper limit");
            // The order of the list, not the order in which the terminals were created, fixes the
            // indexes used by the accessors and by SetIconViewGeometry; reordering it would
            // silently rewire both.
            _terminals = ReadOnlyList.Create<NodeTerminal>(
                inRangeTerminal, valueOutTerminal, lowerLimitTerminal, valueInTerminal, upperLimitTerminal);
            // This must come after _terminals is built because it indexes the list; it gives a new
            // node icon bounds before Initialize runs.
            SetIconViewGeometry();
        }

        /// <inheritdoc />
        public override IEnumerable<Element> Components => _terminals;

        /// <inheritdoc/>
        public override XName XmlElementName => XName.Get(ElementName, "http://www.ni.com/LabVIEW.VI");

        /// <inheritdoc/>
        public override ComparisonNodeKind Kind => ComparisonNodeKind.InRangeAndCoerce;

        /// <summary>Factory for parsing.</summary>
        [XmlParserFactoryMethod(ElementName, "http://www.ni.com/LabVIEW.VI")]
        public static InRangeAndCoerce Create(IElementCreateInfo elementCreateInfo)
        {
            var increment = new InRangeAndCoerce();
            increment.Initialize(elementCreateInfo);
            return increment;
        }

        /// <inheritdoc />
        public override void EnsureView(EnsureViewHints hints)
        {
            // When a template hint and a bounds hint arrive together, only this template branch
            // runs.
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
                // A bounds-only hint re-arranges just the list-view outputs and leaves the icon
                // geometry untouched.
                ArrangeListViewOutputs();
            }
        }

        /// <summary>Sets the bounds and component bounds for icon view.</summary>
        private void SetIconViewGeometry()
        {
            // Left and Top are kept, so only the size changes, to 30 wide by 40 high. The outputs
            // sit on the right edge (x=30) at y=25 for in range and y=5 for coerced. The inputs
            // sit on the left edge (x=0) at y=35 for lower limit, y=20 for x and y=5 for upper
            // limit.
            Bounds = new SMRect(Left, Top, 30, 40);
            // The array is a new container over the same terminal objects, so setting Hotspot
            // through it changes the node's own terminals.
            NodeTerminal[] terminals = _terminals.OfType<NodeTerminal>().ToArray();
            terminals[0].Hotspot = new SMPoint(30, 25);
            terminals[1].Hotspot = new SMPoint(30, 5);
            terminals[2].Hotspot = new SMPoint(0, 35);
            terminals[3].Hotspot = new SMPoint(0, 20);
            terminals[4].Hotspot = new SMPoint(0, 5);
        }

        /// <inheritdoc />
        public override void AcceptVisitor(IElementVisitor visitor)
        {
            if (visitor is IVirtualInstrumentVisitor virtualInstrumentVisitor)
            {
                virtualInstrumentVisitor.VisitInRangeAndCoerce(this);
            }
            else
            {
                base.AcceptVisitor(visitor);
            }
        }

        #region Element Convenience Properties

        /// <summary>
        /// In Range And Coerce element Is In Range node terminal.
        /// </summary>
        public NodeTerminal IsInRangeTerminal => _terminals[0];

        /// <summary>
        /// In Range And Coerce element value out node terminal.
        /// </summary>
        public NodeTerminal ValueOutTerminal => _terminals[1];

        /// <summary>
        /// In Range And Coerce element lower limit node terminal.
        /// </summary>
        public NodeTerminal LowerLimitTerminal => _terminals[2];

        /// <summary>
        /// In Range And Coerce element value in node terminal.
        /// </summary>
        public NodeTerminal ValueInTerminal => _terminals[3];

        /// <summary>
        /// In Range And Coerce element upper limit node terminal.
        /// </summary>
        public NodeTerminal UpperLimitTerminal => _terminals[4];
        #endregion

        #region IIncludeHighLimitProvider

        /// <inheritdoc />
        public bool IncludeHighLimit
        {
            get
            {
                return _includeHighLimit;
            }

            set
            {
                // The old value is captured before the field changes so the transaction entry
                // holds both values. The callback writes the field directly rather than through
                // this setter, so replaying it does not enlist another entry.
                var oldIncludeHighLimit = _includeHighLimit;
                _includeHighLimit = value;
                TransactionRecruiter.EnlistPropertyItem(
                    this,
                    nameof(IncludeHighLimit),
                    oldIncludeHighLimit,
                    _includeHighLimit,
                    (c, _) => _includeHighLimit = c,
                    TransactionHints.Semantic);
            }
        }
        #endregion

        #region IIncludeLowLimitProvider

        /// <inheritdoc />
        public bool IncludeLowLimit
        {
            get
            {
                return _includeLowLimit;
            }

            set
            {
                // Same pattern as IncludeHighLimit: the old value is captured first, and the
                // callback bypasses the setter.
                var oldIncludeLowLimit = _includeLowLimit;
                _includeLowLimit = value;
                TransactionRecruiter.EnlistPropertyItem(
                    this,
                    nameof(IncludeLowLimit),
                    oldIncludeLowLimit,
                    _includeLowLimit,
                    (c, _) => _includeLowLimit = c,
                    TransactionHints.Semantic);
            }
        }
        #endregion

        #region IIncludeXXXX Ports and LimitProviderProperties

        /// <inheritdoc />
        public override void TransferProperties(Content destination, PropertyTransferOptions options)
        {
            // The base properties are transferred first, then each flag is copied on its own, so a
            // destination that implements only one of the two interfaces receives only that flag.
            base.TransferProperties(destination, options);
            if (destination is IIncludeHighLimitProperty)
            {
                (destination as IIncludeHighLimitProperty).IncludeHighLimit = IncludeHighLimit;
            }

            if (destination is IIncludeLowLimitProperty)
            {
                (destination as IIncludeLowLimitProperty).IncludeLowLimit = IncludeLowLimit;
            }
        }

        /// <summary>
        /// Dynamic property for the IncludeHighLimit property.
        /// </summary>
        public static readonly PropertySymbol IncludeHighLimitPropertySymbol =
                    ExposeStaticProperty<InRangeAndCoerce>(
                        nameof(IncludeHighLimit),
                        (obj) => (obj.IncludeHighLimit),
                        (obj, value) => obj.IncludeHighLimit = (bool)value,
                        PropertySerializers.BooleanSerializer,
                        false);

        /// <summary>
        /// Dynamic property for the IncludeLowLimit property.
        /// </summary>
        public static readonly PropertySymbol IncludeLowLimitPropertySymbol =
                    ExposeStaticProperty<InRangeAndCoerce>(
                        nameof(IncludeLowLimit),
                        (obj) => (obj.IncludeLowLimit),
                        (obj, value) => obj.IncludeLowLimit = (bool)value,
                        PropertySerializers.BooleanSerializer,
                        true);
        #endregion
    }
}
