/*
 * A template parameter for a generated variable, with an IsOutput flag, an optional default value
 * and a declaration format. IsOutput decides whether GenerateDeclarations declares the variable,
 * which it does only for non-outputs, and whether GetParameter qualifies it with OutputsClassName.
 * In signatures and calls, the C# formatter passes every variable as out regardless of the flag.
 */
using System;

namespace NationalInstruments.MeasurementStudio.AssistantFramework.CodeGeneration
{
    #region VariableParameter Class

    public class VariableParameter : TemplateParameter
    {
        #region Constructors

        /// <summary>
        /// The two constructors without a format leave Format at the enum's default value; only the
        /// four-argument constructor sets it, after checking that it is a defined value.
        /// </summary>
        public VariableParameter(string parameterName, bool isOutput)
            : base(parameterName)
        {
            _isOutput = isOutput;
        }

        public VariableParameter(string parameterType, string parameterName, bool isOutput)
            : base(parameterType, parameterName)
        {
            _isOutput = isOutput;
        }
        
        public VariableParameter(string parameterType, string parameterName, bool isOutput, VariableParameterFormat format)
            : base(parameterType, parameterName)
        {
            if (!Enum.IsDefined(typeof(VariableParameterFormat), format))
            {
                throw new ArgumentOutOfRangeException("format", Resources.EnumNotDefinedError);
            }

            _format = format;
            _isOutput = isOutput;
        }

        #endregion

        #region Public Members

        public bool IsOutput
        {
            get
            {
                return _isOutput;
            }
            set
            {
                _isOutput = value;
            }
        }

        /// <summary>
        /// Cannot be reset to null once assigned, because the setter rejects null.
        /// </summary>
        public object DefaultParameterValue
        {
            get
            {
                return _defaultParameterValue;
            }
            set
            {
                if (value == null)
                {
                    throw new ArgumentNullException("value", Resources.ParameterNullError);
                }
                _defaultParameterValue = value;
            }
        }

        /// <summary>
        /// Returns null while no default has been set. A string default is wrapped in double
        /// quotes, so text becomes "\"text\"", and other values are returned as they are.
        /// </summary>
        public object GetDefaultParameterValue()
        {
            if (this._defaultParameterValue is string)
            {
                return String.Format(StringValueFormat, this._defaultParameterValue.ToString());
            }
            return this._defaultParameterValue;
        }

        /// <summary>
        /// GenerateDeclarations reads this, and only the Pointer value changes the declaration,
        /// adding "= null".
        /// </summary>
        public VariableParameterFormat Format
        {
            get
            {
                return _format;
            }
        }

        #endregion

        #region Private Members

        private const string StringValueFormat = "\"{0}\"";
        private string StringFormat
        {
            get
            {
                return VariableParameter.StringValueFormat;
            }
        }
        
        private bool _isOutput = false;
        private object _defaultParameterValue = null;
        private VariableParameterFormat _format;

        #endregion
    }

    #endregion
}
