using NationalInstruments.DataTypes;
using System;

namespace NationalInstruments.Compiler.SemanticAnalysis
{
    /// <summary>
    /// <see cref="AdditionalUnaryErrorInfo"/> for waveform unary nodes
    /// </summary>
    public class WaveformUnaryErrorInfo : AdditionalUnaryErrorInfo
    {
        private ValriTor _inputType;
        /// <summary>
        /// Specify type of error for unsupported waveforms for unary nodes
        /// </summary>
        public WaveformUnaryNodeUnsupported WaveformUnaryNodeUnsupportedUnsignedIntegerWaveform { get; set; }
        /// <summary>
        /// Initializes a new instance of the <see cref="WaveformUnaryErrorInfo"/> class.
        /// </summary>
        /// <param name="inputType">Type of the input.</param>
        /// <param name="terminalName">Terminal Name.</param>
        public WaveformUnaryErrorInfo(ValriTor inputType, string terminalName) : base(terminalName)
        {
            _inputType = inputType;
        }

        ///<summary>
        /// Determines the error string
        ///</summary>
        ///<returns>the error string</returns>
        public override string GetErrorString()
        {
            string errorString = TerminalName + "-->" + _inputType + ": ";
            // Only the absolute-value and negate values have their own text; any other value of
            // the property falls through to the base message.
            if (WaveformUnaryNodeUnsupportedUnsignedIntegerWaveform == WaveformUnaryNodeUnsupported.WaveformAbsoluteValuePrimitive) { 
                return errorString + SpecificTypeRelatedErrorStrings.WaveformAbsoluteValueNumericInputType;
            }

            if (WaveformUnaryNodeUnsupportedUnsignedIntegerWaveform == WaveformUnaryNodeUnsupported.WaveformNegatePrimitive)
            {
                return errorString + SpecificTypeRelatedErrorStrings.WaveformNegateNumericInputType;
            }
            // The base message does not include the TerminalName prefix built above.
            return base.GetErrorString();
        }
    }
}
