using System;

namespace NationalInstruments.SourceModel.Modeling
{
    /// <summary>
    /// Represents an instruction used to describe the evolution
    /// of a wire's path.
    /// </summary>
    public class WireDescriptionOperation
    {
        /// <summary>
        /// Fields not used by the chosen opcode keep their defaults: zero for coordinates and the
        /// branch index, null for the identifiers.
        /// </summary>
        WireDescriptionOpcode _code;

        // Used by the following:
        //  RelativeILineTo
        //  AbsoluteILineTo
        //  RelativeHorizontalMove
        //  RelativeVerticalMove
        //  AbsoluteHorizontalMove
        //  AbsoluteVerticalMove
        //
        double _x, _y;

        // Used by the following:
        //  MergeAndTerminate
        //  Terminate
        //
#pragma warning disable 169
        string _wireableId;
        string _terminalId;
#pragma warning restore 169

        // Used by the following:
        //  Branch
        //
        int _branchIndex;

        /// <summary>
        /// Create an instance of the described type.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "y", Justification = "TODO")]
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "x", Justification = "TODO")]
        public WireDescriptionOperation(WireDescriptionOpcode code, double x, double y)
        {
            // For single-axis move opcodes this constructor sets both axes, so the unused axis
            // carries whatever value the caller passed.
            _code = code;
            _x = x;
            _y = y;
        }

        /// <summary>
        /// Create an instance of the described type.
        /// </summary>
        public WireDescriptionOperation(WireDescriptionOpcode op, double value)
        {
            _code = op;
            // Any opcode other than the two horizontal moves stores the value in the vertical
            // field, so passing a line-to or terminal opcode here silently sets only the vertical
            // component and leaves the horizontal one at zero.
            if(op == WireDescriptionOpcode.RelativeHorizontalMove ||
                _code == WireDescriptionOpcode.AbsoluteHorizontalMove)
            {
                _x = value;
            }
            else
            {
                _y = value;
            }
        }

        /// <summary>
        /// Create an instance of the described type.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "wireable", Justification = "TODO")]
        public WireDescriptionOperation(String wireableId, string terminalIdOrIndex)
        {
            // This constructor always produces Terminate; a MergeAndTerminate step cannot be built
            // through it and needs its code set another way.
            _code = WireDescriptionOpcode.Terminate;
            _wireableId = wireableId;
            _terminalId = terminalIdOrIndex;
        }

        /// <summary>
        /// Create an instance of the described type.
        /// </summary>
        public WireDescriptionOperation(int branch)
        {
            _code = WireDescriptionOpcode.Branch;
            // The index is stored without a range check, so a negative or out-of-range value
            // reaches whatever consumes the step.
            _branchIndex = branch;
        }

        /// <summary>
        /// See <see cref="WireDescriptionOpcode"/>.
        /// </summary>
        public WireDescriptionOpcode Code
        {
            get { return _code; }
        }

        /// <summary>
        /// Gets the horizontal move relative to the current position in the drawing surface.
        /// </summary>
        public double RelativeX
        {
            // The relative and absolute accessors read the same stored fields, so which meaning
            // applies depends only on Code; reading the wrong pair returns the other kind of value
            // without any error.
            get { return _x; }
        }

        /// <summary>
        /// Gets the vertical move relative to the current position in the drawing surface.
        /// </summary>
        public double RelativeY
        {
            get { return _y; }
        }

        /// <summary>
        /// Gets the absolute horizontal coordinate in the drawing surface.
        /// </summary>
        public double AbsoluteX
        {
            get { return _x; }
        }

        /// <summary>
        /// Gets the absolute vertical coordinate in the drawing surface.
        /// </summary>
        public double AbsoluteY
        {
            get { return _y; }
        }

        /// <summary>
        /// Gets the wireable object's identifier, which can be used
        /// with the user context to look up the wireable.
        /// This member exists when the code is either
        /// <see cref="WireDescriptionOpcode.MergeAndTerminate"/> or
        /// <see cref="WireDescriptionOpcode.Terminate"/>.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1704:IdentifiersShouldBeSpelledCorrectly", MessageId = "Wireable", Justification = "TODO")]
        public String WireableId
        {
            get { return _wireableId; }
        }

        /// <summary>
        /// Gets the identifier of the terminal on the wireable object.
        /// This is used for endpoint mergeable wireables.
        /// This member exists when the code is either
        /// <see cref="WireDescriptionOpcode.MergeAndTerminate"/> or
        /// <see cref="WireDescriptionOpcode.Terminate"/>.
        /// </summary>
        public string TerminalId
        {
            get { return _terminalId; }
            // The terminal identifier is the only field that can change after construction, so the
            // same instance can be repointed to another terminal while its code and wireable stay
            // fixed.
            set { _terminalId = value; }
        }

        /// <summary>
        /// Gets the branch index used with
        /// <see cref="WireDescriptionOpcode.Branch"/>.
        /// </summary>
        public int Branch
        {
            get { return _branchIndex; }
        }
    }
}
