using Antlr.Runtime;
using Antlr.Runtime.Tree;
using NationalInstruments.Core;
using System.Globalization;

namespace NationalInstruments.Restricted.Lumberjack.Providers.CalculatedChannel.Formula
{
    /// <summary>
    /// Specialized tree node for literal integer and floating point values.
    /// </summary>
    public class NumericNode : CommonTree
    {
        /// <summary>
        /// Gets the literal value held by this node (either an <see cref="int"/> or
        /// <see cref="double"/> value).
        /// </summary>
        public object Value { get; private set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="NumericNode"/> class.
        /// </summary>
        /// <param name="token">The textual token representation.</param>
        public NumericNode(IToken token)
            : base(token)
        {
            // Token types 27 and 28 are the integer and float literal kinds; the analyzer switches
            // on the same two values, so they must stay in step.
            switch (token.Type)
            {
                case 27:
                    VisitInteger();
                    break;
                case 28:
                    VisitFloat();
                    break;
                default:
                    // Value stays null here, and the semantic analyzer then reports error 105 for
                    // this node.
                    Log.ReportErrorInternal(1916857348, "Invalid token type, expected INT or FLOAT");
                    break;
            }
        }

        /// <summary>
        /// Helper constructor.
        /// </summary>
        /// <param name="existingNode">A node to use for value information.</param>
        public NumericNode(NumericNode existingNode)
            : base(existingNode)
        {
            // Value is an int or a double, both immutable, so copying the reference shares nothing
            // mutable with the original.
            Value = existingNode.Value;
        }

        /// <summary>
        /// Creates a duplicate node (not sharing references).
        /// </summary>
        /// <returns>
        /// A copy of this node that shares no references with the original.
        /// </returns>
        public override ITree DupNode()
        {
            return new NumericNode(this);
        }

        /// <summary>
        /// Attempts to parse the node as a floating point number.
        /// </summary>
        /// <returns>
        /// <see langword="true"/> if the node was successfully visited as a floating point
        /// number, otherwise <see langword="false"/>.
        /// </returns>
        private bool VisitFloat()
        {
            double doubleValue;
            // The invariant culture keeps "1.5" parsing the same on every locale; a failed parse
            // leaves Value null.
            if (!double.TryParse(Token.Text, NumberStyles.Float, CultureInfo.InvariantCulture, out doubleValue))
            {
                return false;
            }

            Value = doubleValue;
            return true;
        }

        /// <summary>
        /// Attempts to parse the node as an integer, falling back to a floating point
        /// number if the integer is out of range.
        /// </summary>
        private void VisitInteger()
        {
            int intValue;
            // An integer literal that overflows int, such as 3000000000, is parsed again as a
            // double.
            if (!int.TryParse(Token.Text, NumberStyles.Integer, CultureInfo.InvariantCulture, out intValue))
            {
                // Out of range (too long), treat as a floating point value.
                if (VisitFloat())
                {
                    // Update the type so that this node is treated as floating point hereafter.
                    Token.Type = 28;
                }
            }
            else
            {
                Value = intValue;
            }
        }
    }
}
