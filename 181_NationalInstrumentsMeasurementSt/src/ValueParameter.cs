/*
 * A template parameter that carries a constant value instead of a variable name. The value can
 * never be null, because both the constructor and the setter reject it. GetParameter returns the
 * value for code generation and wraps strings in double quotes.
 */
namespace NationalInstruments.MeasurementStudio.AssistantFramework.CodeGeneration
{
    #region ValueParameter class

    public class ValueParameter : TemplateParameter
    {
        #region Constructor

        public ValueParameter(string parameterName, object parameterValue)
            : base(parameterName)
        {
            if (parameterValue == null)
            {
                throw new System.ArgumentNullException("parameterValue", Resources.ParameterNullError);
            }
            
            _parameterValue = parameterValue;
        }

        #endregion

        #region Public members

        public object ParameterValue
        {
            get
            {
                return _parameterValue;
            }
            set
            {
                if (value == null)
                {
                    throw new System.ArgumentNullException("value", Resources.ParameterNullError);
                }
                _parameterValue = value;
            }
        }

        public override object GetParameter()
        {
            if (this._parameterValue is string)
            {
                // The value volts becomes "\"volts\"". Numbers and other values are returned as
                // objects so the caller can format them, for example with the invariant culture in
                // GenerateCall.
                return string.Format(StringValueFormat, this._parameterValue.ToString());
            }
            return this._parameterValue;
        }

        #endregion

        #region Private members

        private const string StringValueFormat = "\"{0}\"";
        private string StringFormat
        {
            get
            {
                return ValueParameter.StringValueFormat;
            }
        }

        private object _parameterValue = null;

        #endregion
    }

    #endregion
}
