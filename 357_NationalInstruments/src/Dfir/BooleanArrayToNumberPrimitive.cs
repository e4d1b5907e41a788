/*
 * Defines a diagram node that takes a one-dimensional Boolean array and yields a number, declared
 * as UInt32 in its terminal table, along with a sign extension setting. Fresh nodes start that
 * setting at 0x800000, and copies take the source's value. Through the property, only an actual
 * change calls NotifyPropertyChange. The equivalence check adds a comparison of this setting to
 * the base check, so two nodes that are otherwise equal but hold different settings are not
 * equivalent.
 */
using NationalInstruments.CommonModel;
using NationalInstruments.DataTypes;

namespace NationalInstruments.Dfir
{
    /// <summary>
    /// Represents a BooleanArrayToNumberPrimitive that converts boolean array to a number.
    /// </summary>
    public sealed class BooleanArrayToNumberPrimitive : Primitive, IHasSignExtensionProperty
    {
        /// <summary>
        /// Index 0 is the number output and index 1 is the Boolean array input; the terminal
        /// properties below depend on this order.
        /// </summary>
        private static readonly CommonPluginNodeTerminalInfo[] _terminalData = new[]
        {
            new CommonPluginNodeTerminalInfo { Name = "number",      Direction = Direction.Output, Usage = TerminalUsage.InOut, DataType = SolvaNia.UInt32},
            new CommonPluginNodeTerminalInfo { Name = "Boolean array",   Direction = Direction.Input,  Usage = TerminalUsage.Input, DataType = SolvaNia.BooleanArray1D},
        };

        int _signExtension;

        private BooleanArrayToNumberPrimitive(Diagram diagram)
        : base(diagram, _terminalData)
        {
            // Sets the field directly rather than through the property, so creating a node does
            // not call NotifyPropertyChange.
            _signExtension = 0x800000;
        }

        private BooleanArrayToNumberPrimitive(Diagram newParentDiagram, BooleanArrayToNumberPrimitive nodeToCopy, NodeCopyInfo copyInfo)
        : base(newParentDiagram, nodeToCopy, copyInfo)
        {
            // This constructor does not run the other one, so the field starts at 0 here. Going
            // through the setter means a source value of 0x800000 calls NotifyPropertyChange,
            // while a source value of 0 does not.
            SignExtension = nodeToCopy.SignExtension;
        }

        /// <inheritdoc />
        public override bool IsFunctionallyEquivalentTo(Node compareAgainst)
        {
            // The base check runs first, and the cast and comparison below are reached only when
            // it passes.
            if (!base.IsFunctionallyEquivalentTo(compareAgainst))
                return false;

            BooleanArrayToNumberPrimitive comparison = compareAgainst as BooleanArrayToNumberPrimitive;
            // Example: two nodes that pass the base check but hold 0x800000 and 0 return false
            // here.
            if (SignExtension != comparison.SignExtension)
                return false;

            return true;
        }

        /// <summary>
        /// Creates an BooleanArrayToNumberPrimitive in the specified diagram.
        /// </summary>
        public static BooleanArrayToNumberPrimitive Create(Diagram diagram)
        {
            return new BooleanArrayToNumberPrimitive(diagram);
        }

        /// <inheritdoc />
        public override void AcceptVisitor(INodeVisitor visitor)
        {
            visitor.VisitBooleanArrayToNumberPrimitive(this);
        }

        /// <inheritdoc />
        protected internal override Node CopyNodeInto(Node newParentNode, NodeCopyInfo copyInfo)
        {
            return new BooleanArrayToNumberPrimitive(newParentNode as Diagram, this, copyInfo);
        }

        /// <summary>
        /// When the output is smaller than UInt64, this flag is used to interpret the boolean-array as a signed integer.
        /// </summary>
        public int SignExtension
        {
            get
            {
                return _signExtension;
            }
            set
            {
                // Equal values are ignored, so NotifyPropertyChange is called only when the stored
                // value actually changes.
                if (_signExtension != value)
                {
                    _signExtension = value;
                    NotifyPropertyChange(nameof(SignExtension));
                }
            }
        }

        /// <summary>
        /// Gets the output terminal of this <see cref="BooleanArrayToNumberPrimitive" />.
        /// </summary>
        public Terminal OutputTerminal
        {
            get
            {
                return Terminals[0];
            }
        }

        /// <summary>
        /// Gets the input terminal of this <see cref="BooleanArrayToNumberPrimitive" />.
        /// </summary>
        public Terminal InputTerminal
        {
            get
            {
                return Terminals[1];
            }
        }

        /// <summary>
        /// Alternate names for InputTerminal and OutputTerminal that return the same terminals by
        /// the same indices.
        /// </summary>
        public Terminal BooleanArrayTerminal => Terminals[1];
        public Terminal NumberTerminal => Terminals[0];

        public override int ResourceId => 1815;
    }
}
