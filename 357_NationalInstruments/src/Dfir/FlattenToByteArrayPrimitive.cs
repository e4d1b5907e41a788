using System;
using System.Collections.Generic;
using NationalInstruments.CommonModel;
using NationalInstruments.DataTypes;

namespace NationalInstruments.Dfir
{
    /// <remarks>
    /// <para>This is LabVIEW's Flatten To Byte Array plug-in node.</para>
    /// <para>Serialize to a byte array.</para>
    /// </remarks>
    public sealed class FlattenToByteArrayPrimitive : Primitive, IHasConvert40Property, IHasLV7xStyleProperty, IHasExposeTypedefProperty
    {
        /// <summary>
        /// Six terminals in a fixed order, outputs first: error out 0, data bytes 1, error in 2,
        /// byte order 3, prepend size 4, anything 5. The accessors at the end of the class depend
        /// on this order.
        /// </summary>
        private static readonly List<CommonPluginNodeTerminalInfo> _terminalData = new()
        {
            new() { Name = "error out", Direction = NationalInstruments.Dfir.Direction.Output, Usage = NationalInstruments.Dfir.TerminalUsage.Standard,
                    DataType = SolvaNia.Error },
            new() { Name = "data bytes", Direction = NationalInstruments.Dfir.Direction.Output, Usage = NationalInstruments.Dfir.TerminalUsage.Standard,
                    DataType = SolvaNia.String },
            new() { Name = "error in", Direction = NationalInstruments.Dfir.Direction.Input, Usage = NationalInstruments.Dfir.TerminalUsage.Standard,
                    DataType = SolvaNia.Error },
            new() { Name = "byte order", Direction = NationalInstruments.Dfir.Direction.Input, Usage = NationalInstruments.Dfir.TerminalUsage.Standard,
                    DataType = SolvaNia.Void },
            new() { Name = "prepend array or string size", Direction = NationalInstruments.Dfir.Direction.Input, Usage = NationalInstruments.Dfir.TerminalUsage.Standard,
                    DataType = SolvaNia.Boolean },
            new() { Name = "anything", Direction = NationalInstruments.Dfir.Direction.Input, Usage = NationalInstruments.Dfir.TerminalUsage.StrictStandard,
                    DataType = SolvaNia.Void }
        };
        /// <summary>
        /// The three option flags are node state, so they must be copied and compared. Any new flag
        /// needs the same handling in the copy constructor and in IsFunctionallyEquivalentTo.
        /// </summary>
        private bool _convert40;
        private bool _labview7xStyle;
        private bool _exposeTypedef;

        // No public construction, must use the element factory to create new instances of primitives.
        private FlattenToByteArrayPrimitive(Diagram diagram)
            : base(diagram, _terminalData)
        {
            // Default values
            _convert40 = false;
            // These assignments write the fields directly so that construction raises no
            // property-change notifications.
            _labview7xStyle = false;
            _exposeTypedef = false;
        }

        /// <summary>
        /// Copies the flags after the base copy. Because it goes through the setters, a
        /// notification fires only when a value differs from the default false.
        /// </summary>
        private FlattenToByteArrayPrimitive(Diagram newParentDiagram, FlattenToByteArrayPrimitive nodeToCopy, NodeCopyInfo copyInfo)
            : base(newParentDiagram, nodeToCopy, copyInfo)
        {
            // Without these three lines, a copy would lose the options and revert to false.
            Convert40 = nodeToCopy.Convert40;
            LV7xStyle = nodeToCopy.LV7xStyle;
            ExposeTypedef = nodeToCopy.ExposeTypedef;
        }

        /// <summary>
        /// Two nodes are equivalent only if the base comparison passes and all three option flags
        /// match.
        /// </summary>
        public override bool IsFunctionallyEquivalentTo(Node compareAgainst)
        {
            // The base check runs first, and the code below relies on it having rejected any node
            // of a different type.
            if (!base.IsFunctionallyEquivalentTo(compareAgainst))
            {
                return false;
            }

            // `as` yields null for other types, so this cast depends on the base check above
            // having already filtered them out.
            var other = compareAgainst as FlattenToByteArrayPrimitive;

            // Each flag is compared separately, and the first mismatch returns false.
            if (Convert40 != other.Convert40)
            {
                return false;
            }

            if (LV7xStyle != other.LV7xStyle)
            {
                return false;
            }

            if (ExposeTypedef != other.ExposeTypedef)
            {
                return false;
            }

            // Reached only when the base comparison and all three flags agree.
            return true;
        }

        /// <summary>
        /// Factory method for creating new Flatten To Byte Array nodes.
        /// </summary>
        /// <param name="diagram">Diagram to add the node to.</param>
        /// <returns>Reference to the newly created Flatten To Byte Array node.</returns>
        public static FlattenToByteArrayPrimitive Create(Diagram diagram)
        {
            // Fresh nodes start with all three flags false.
            return new FlattenToByteArrayPrimitive(diagram);
        }

        /// <summary>
        /// Dispatches to the flatten-specific visitor method.
        /// </summary>
        public override void AcceptVisitor(INodeVisitor visitor)
        {
            visitor.VisitFlattenToByteArrayPrimitive(this);
        }

        /// <summary>
        /// Throws if the parent is not a Diagram.
        /// </summary>
        protected internal override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            return new FlattenToByteArrayPrimitive((Diagram)newParentNode, this, copyInfo);
        }

        /// <summary>
        /// Notifies only on an actual change, so setting the same value twice raises nothing.
        /// </summary>
        public bool Convert40
        {
            get
            {
                return _convert40;
            }
            set
            {
                if (_convert40 != value)
                {
                    _convert40 = value;
                    // The name string must match the property name exactly for listeners that
                    // filter by name.
                    NotifyPropertyChange("Convert40");
                }
            }
        }

        /// <summary>
        /// The property is named LV7xStyle, but its backing field is _labview7xStyle.
        /// </summary>
        public bool LV7xStyle
        {
            get
            {
                return _labview7xStyle;
            }
            set
            {
                if (_labview7xStyle != value)
                {
                    _labview7xStyle = value;
                    // Raised only after the field has been updated.
                    NotifyPropertyChange("LV7xStyle");
                }
            }
        }

        /// <summary>
        /// Same change-only notification pattern as the other two flags.
        /// </summary>
        public bool ExposeTypedef
        {
            get
            {
                return _exposeTypedef;
            }
            set
            {
                if (_exposeTypedef != value)
                {
                    _exposeTypedef = value;
                    // The property name is passed as a literal, so renaming the property requires
                    // updating this string too.
                    NotifyPropertyChange("ExposeTypedef");
                }
            }
        }

        /// <summary>The Flatten To Byte Array node's error out output node.</summary>
        public Terminal ErrorOutTerminal => Terminals[0];

        /// <summary>The Flatten To Byte Array node's data bytes output node.</summary>
        public Terminal ByteArrayOutTerminal => Terminals[1];

        /// <summary>The Flatten To Byte Array node's error in input node.</summary>
        public Terminal ErrorInTerminal => Terminals[2];

        /// <summary>The Flatten To Byte Array node's byte order input node.</summary>
        public Terminal ByteOrderTerminal => Terminals[3];

        /// <summary>The Flatten To Byte Array node's prepend array or string size input node.</summary>
        public Terminal IncludeSizesTerminal => Terminals[4];

        /// <summary>The Flatten To Byte Array node's anything input node.</summary>
        public Terminal ValueInTerminal => Terminals[5];
    }
}
