using NationalInstruments.DataTypes;

namespace NationalInstruments.Compiler.SemanticAnalysis
{
    /// <summary>
    /// <see cref="AdditionalUnaryErrorInfo"/> for absolute value node
    /// </summary>
    public class AbsoluteValueErrorInfo : AdditionalUnaryErrorInfo
    {
        /// <summary>
        /// A separate copy of the input type, because the base InputType can be set only by the
        /// base's two-type constructor.
        /// </summary>
        private ValriTor _inputType;
        /// <summary>
        /// Initializes a new instance of the <see cref="AbsoluteValueErrorInfo"/> class.
        /// </summary>
        /// <param name="inputType">Type of the input.</param>
        /// <param name="terminalName">Terminal Name.</param>
        public AbsoluteValueErrorInfo(ValriTor inputType, string terminalName) : base(terminalName)
        {
            _inputType = inputType;
            WordLengthLessThanFour = false;
            Nonnumeric = false;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="AbsoluteValueErrorInfo"/> class.
        /// </summary>
        /// <param name="inputType">Type of the input.</param>
        public AbsoluteValueErrorInfo(ValriTor inputType)
        {
            _inputType = inputType;
            WordLengthLessThanFour = false;
            Nonnumeric = false;
        }

        /// <summary>
        /// Gets or sets a value indicating whether if it is because the word length of the 
        /// type was not enough.
        /// </summary>
        /// <value>
        ///     <c>true</c> if [word length less than four]; otherwise, <c>false</c>.
        /// </value>
        public bool WordLengthLessThanFour { get; set; }

        /// <summary>
        /// Gets or sets a value indicating whether is because the type is a non numeric one.
        /// </summary>
        /// <value>
        ///     <c>true</c> if nonnumeric; otherwise, <c>false</c>.
        /// </value>
        public bool Nonnumeric { get; set; }

        /// <summary>
        /// Gets the error string.
        /// </summary>
        /// <returns>Error string</returns>
        public override string GetErrorString()
        {
            string errorString = TerminalName + "-->" + _inputType + ": ";
            // Word length is checked before the non-numeric flag, so when both flags are set only
            // the word-length message is shown.
            if (WordLengthLessThanFour)
            {
                return errorString + SpecificTypeRelatedErrorStrings.AbsoluteValueWordLengthError;
            }
            if (Nonnumeric )
            {
                return errorString + SpecificTypeRelatedErrorStrings.AbsoluteValueNumericInputType;
            }
            
            // Falls back to the base message, which uses the base InputType and not _inputType,
            // and drops the terminal prefix.
            return base.GetErrorString();
        }
    }
}
