using NationalInstruments.DataTypes;

namespace NationalInstruments.Compiler.SemanticAnalysis
{    
    /// <summary>
    /// <see cref="IAdditionalErrorInfo"/> for unary nodes
    /// </summary>
    public class AdditionalUnaryErrorInfo : IAdditionalErrorInfo
    {
        /// <summary>
        /// Gets or sets the type of the input.
        /// </summary>
        /// <value>
        /// The type of the input.
        /// </value>
        public ValriTor InputType
        {
            get;
            private set;
        }

        /// <summary>
        /// Gets or sets the type of the output.
        /// </summary>
        /// <value>
        /// The type of the output.
        /// </value>
        public ValriTor OutputType
        {
            get;
            private set;
        }

        /// <summary>
        /// Gets or sets the name of the terminal.
        /// </summary>
        /// <value>
        /// The name of the terminal.
        /// </value>
        public string TerminalName { get; set; }
        /// <summary>
        /// Initializes a new instance of the <see cref="AdditionalUnaryErrorInfo"/> class.
        /// </summary>
        public AdditionalUnaryErrorInfo()
        {
            TerminalName = string.Empty;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="AdditionalUnaryErrorInfo"/> class.
        /// </summary>
        /// <param name="inputType">Type of the input.</param>
        /// <param name="outputType">Type of the output.</param>
        public AdditionalUnaryErrorInfo(ValriTor inputType, ValriTor outputType)
        {
            TerminalName = string.Empty;
            InputType = inputType;
            OutputType = outputType;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="AdditionalUnaryErrorInfo"/> class.
        /// </summary>
        /// <param name="terminalName">Name of the terminal.</param>
        public AdditionalUnaryErrorInfo(string terminalName)
        {
            // Leaves InputType and OutputType at their defaults, which is how the absolute-value
            // and waveform subclasses construct the base.
            TerminalName = terminalName;
        }

        ///<summary>
        /// Determines the error string
        ///</summary>
        ///<returns>the error string</returns>
        public virtual string GetErrorString()
        {
            string errorString;
            // The branch runs when no output type was given; it then
            // appends only the generic invalid-input text and ignores OutputType.
            if(OutputType.IsUnset())
            {
                // The ValriTor is turned into text by string concatenation, so its string form
                // appears at the start of the message.
                errorString = InputType + SpecificTypeRelatedErrorStrings.GenericInvalidInputTypeDescriptorPlaceHolder;
            }
            else
            {
                // Only the two-type constructor sets InputType and OutputType; this branch runs
                // only when an output type was given.
                errorString = InputType + SpecificTypeRelatedErrorStrings.NonMatchingTypesDescriptorPlaceHolder + OutputType;
            }
            return errorString;
        }

        #region Implementation of IAdditionalErrorInfo
        /// <summary>
        /// Boolean to check if this error has already been set and should not 
        /// get reset until <see cref="IsSimilarTo(NationalInstruments.DataTypes.ValriTor,NationalInstruments.DataTypes.ValriTor,System.Collections.Generic.ICollection{IAdditionalErrorInfo})"/>
        /// is being called again
        /// </summary>
        /// <value></value>
        public bool ErrorAlreadySet { get; set; }
        #endregion
    }
}
