namespace NationalInstruments.Dfir
{
    /// <summary>
    /// The kind of operation a node does, which decides the fixed-point defaults (output limits, overflow and
    /// quantization modes) its configurable output terminal starts from.
    /// </summary>
    public enum ConfigurableTerminalOperatorClass
    {
        /// <summary>Adds or subtracts.</summary>
        Add,

        /// <summary>Multiplies.</summary>
        Multiply,

        /// <summary>Divides.</summary>
        Divide,

        /// <summary>Multiplies and accumulates.</summary>
        MultiplyAccumulate,

        /// <summary>Accumulates the elements of an array.</summary>
        Accumulate,

        /// <summary>Another math function (an inexact one: square root, trigonometry, ...).</summary>
        OtherMathFunction,

        /// <summary>Rounds a floating-point value to an integer.</summary>
        RoundFloatingPointToInteger,

        /// <summary>Operates on an array of bits.</summary>
        BitArrayOperation,
        // operator classes of the multirate diagram's IP nodes (numbers not in the tree)
        Fft = 8,
        MultiplyAdd = 9,
        AddMultiply = 10,
        // operator classes of the multirate diagram's IP nodes, continued (numbers not in the tree)
        Trigonometric = 11,
        NonStandardCast = 12,
        BinaryOperator = 13,
        MultiplicationDivisionComparison = 14,
        // named by 263's linear-algebra nodes (next free value, number not in the tree): the class follows the result type
        Auto = 15,
        LinearAlgebraOperation = 16,
        MatrixTransposeNode = 17,
        HighPrecisionMultiplyAndSubAndAdd = 18,
    }
}
