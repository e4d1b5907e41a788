/*
 * Defines a diagram node that takes a Double x plus lower and upper limits and outputs a Boolean
 * in-range flag and a coerced Double. Three Boolean options, CompareAggregates, IncludeHigh and
 * IncludeLow, are stored per node, raise property-change notices when they change, are carried
 * over by the copy constructor and take part in functional equivalence. The node also belongs to
 * an overload group, identified by a fixed group name and its full type name.
 */
using System.Collections.Generic;
using NationalInstruments.CommonModel;
using System;

namespace NationalInstruments.Dfir
{
    ///<summary>Returns a Boolean indicating whether the input value is within the specified range. It also coerces the output value into the range.</summary>
    public sealed class InRangeAndCoercePrimitive : Primitive, IHasCompareAggregatesProperty, IHasIncludeHighProperty, IHasIncludeLowProperty, IOverloadGroup
    {
        /// <summary>
        /// The name that identifies the overload group for the <see cref="InRangeAndCoercePrimitive"/> primitive.
        /// </summary>
        public const string InRangeAndCoerceOverloadGroup = "NI:InRangeAndCoerce";

        /// <summary>
        /// Backing fields for the three option properties; the creation constructor sets them
        /// directly, so no change notices are raised there.
        /// </summary>
        bool _compareAggregates;
        bool _includeHigh;
        bool _includeLow;

        private InRangeAndCoercePrimitive(Diagram diagram) : base(diagram, _terminalData)
        {
            _compareAggregates = false;
            _includeHigh = false;
            // Defaults include the lower limit and exclude the upper one.
            _includeLow = true;
        }

        private InRangeAndCoercePrimitive(Diagram newParentDiagram, InRangeAndCoercePrimitive nodeToCopy, NodeCopyInfo copyInfo) : base(newParentDiagram, nodeToCopy, copyInfo)
        {
            // Copying goes through the setters while the fields still hold C#'s default false, so
            // each option the source has set to true, such as the default IncludeLow = true,
            // raises a property-change notice on the new node.
            CompareAggregates = nodeToCopy.CompareAggregates;
            IncludeHigh = nodeToCopy.IncludeHigh;
            IncludeLow = nodeToCopy.IncludeLow;
        }

        ///<inheritdoc/>
        public override bool IsFunctionallyEquivalentTo(Node compareAgainst)
        {
            // Base equivalence is checked first; only then are the three options compared, and any
            // one that differs makes the nodes non-equivalent.
            if (!base.IsFunctionallyEquivalentTo(compareAgainst))
                return false;

            InRangeAndCoercePrimitive that = compareAgainst as InRangeAndCoercePrimitive;

            if (this.CompareAggregates != that.CompareAggregates)
                return false;

            if (this.IncludeHigh != that.IncludeHigh)
                return false;

            if (this.IncludeLow != that.IncludeLow)
                return false;

            return true;
        }

        /// <summary>Creates a new instance of the <see cref="InRangeAndCoercePrimitive"/> object.</summary>
        public static InRangeAndCoercePrimitive Create(Diagram diagram)
        {
            return new InRangeAndCoercePrimitive(diagram);
        }

        ///<inheritdoc/>
        public override void AcceptVisitor(INodeVisitor visitor)
        {
            visitor.VisitInRangeAndCoercePrimitive(this);
        }

        ///<inheritdoc/>
        protected internal override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            return new InRangeAndCoercePrimitive((Diagram)newParentNode, this, copyInfo);
        }

        ///<inheritdoc/>
        public bool CompareAggregates
        {
            get { return _compareAggregates; }
            set
            {
                // Assigning the current value does nothing, so notices fire only on a real change;
                // the same holds for IncludeHigh and IncludeLow.
                if (_compareAggregates != value)
                {
                    _compareAggregates = value;
                    NotifyPropertyChange("CompareAggregates");
                }
            }
        }

        ///<inheritdoc/>
        public bool IncludeHigh
        {
            get { return _includeHigh; }
            set
            {
                if (_includeHigh != value)
                {
                    _includeHigh = value;
                    NotifyPropertyChange("IncludeHigh");
                }
            }
        }

        ///<inheritdoc/>
        public bool IncludeLow
        {
            get { return _includeLow; }
            set
            {
                if (_includeLow != value)
                {
                    _includeLow = value;
                    NotifyPropertyChange("IncludeLow");
                }
            }
        }

        /// <summary>Gets the in range? terminal of the primitive.</summary>
        public Terminal IsInRangeTerminal
        {
            // Accessors use positions in _terminalData, not the SideIndex layout: In Range? at 0,
            // coerced(x) at 1, lower limit at 2, x at 3, upper limit at 4.
            get { return Terminals[0]; }
        }

        /// <summary>Gets the coerced(x) terminal of the primitive.</summary>
        public Terminal ValueOutTerminal
        {
            get { return Terminals[1]; }
        }

        /// <summary>Gets the lower limit terminal of the primitive.</summary>
        public Terminal LowerLimitTerminal
        {
            get { return Terminals[2]; }
        }

        /// <summary>Gets the x terminal of the primitive.</summary>
        public Terminal ValueInTerminal
        {
            get { return Terminals[3]; }
        }

        /// <summary>Gets the upper limit terminal of the primitive.</summary>
        public Terminal UpperLimitTerminal
        {
            get { return Terminals[4]; }
        }

        ///<inheritdoc/>
        public string OverloadGroup
        {
            // Returns the constant InRangeAndCoerceOverloadGroup, the same for every instance.
            get { return InRangeAndCoerceOverloadGroup; }
        }

        ///<inheritdoc/>
        public string OverloadGroupSubId
        {
            // Type.ToString yields the full name, here
            // NationalInstruments.Dfir.InRangeAndCoercePrimitive.
            get { return typeof(InRangeAndCoercePrimitive).ToString(); }
        }

        ///<inheritdoc/>
        public Node OriginalNode { get; set; }

        /// <summary>
        /// SideIndex places both outputs on the left and the inputs on the right; on the right,
        /// upper limit sits at 0, x at 1 and lower limit at 2, the reverse of list order.
        /// </summary>
        static readonly List<CommonPluginNodeTerminalInfo> _terminalData = new List<CommonPluginNodeTerminalInfo>
        {
            new CommonPluginNodeTerminalInfo {Name = "In Range?", Direction = Direction.Output, Usage = TerminalUsage.Data, DataType = DataTypes.SolvaNia.Boolean, SideIndex = new SideIndex(TerminalSide.Left, 1)},
            new CommonPluginNodeTerminalInfo {Name = "coerced(x)", Direction = Direction.Output, Usage = TerminalUsage.Data, DataType = DataTypes.SolvaNia.Double, SideIndex = new SideIndex(TerminalSide.Left, 0)},
            new CommonPluginNodeTerminalInfo {Name = "lower limit", Direction = Direction.Input, Usage = TerminalUsage.Argument, DataType = DataTypes.SolvaNia.Double, SideIndex = new SideIndex(TerminalSide.Right, 2)},
            new CommonPluginNodeTerminalInfo {Name = "x", Direction = Direction.Input, Usage = TerminalUsage.Argument, DataType = DataTypes.SolvaNia.Double, SideIndex = new SideIndex(TerminalSide.Right, 1)},
            new CommonPluginNodeTerminalInfo {Name = "upper limit", Direction = Direction.Input, Usage = TerminalUsage.Argument, DataType = DataTypes.SolvaNia.Double, SideIndex = new SideIndex(TerminalSide.Right, 0)}
        };

        /// <summary>
        /// Second names for indices 1 and 3, the same terminals as ValueOutTerminal and
        /// ValueInTerminal.
        /// </summary>
        public Terminal CoercedOfXTerminal => Terminals[1];
        public Terminal XTerminal => Terminals[3];

        /// <summary>
        /// Fixed integer returned for every instance of this type.
        /// </summary>
        public override int ResourceId => 1127;
    }
}
