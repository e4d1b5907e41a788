/*
 * Base description of a template parameter: a fixed name, an optional type, and a code-generated
 * name that starts out equal to the name and can be changed later. GetParameter is the virtual
 * hook the formatters call for the text placed in generated code; here it returns the
 * code-generated name.
 */
using System;

namespace NationalInstruments.MeasurementStudio.AssistantFramework.CodeGeneration
{
    #region TemplateParameter class

    public class TemplateParameter
    {
        #region Public Constructors

        public TemplateParameter(string parameterName)
        {
            if (string.IsNullOrEmpty(parameterName))
            {
                throw new ArgumentException(Resources.StringParameterNullOrEmptyError, "parameterName");
            }
            _parameterName = parameterName;
            // Because the generated name starts as the parameter name and its setter rejects empty
            // values, GetParameter never returns empty text.
            _codeGeneratedName = parameterName;
        }

        public TemplateParameter(string parameterType, string parameterName)
        {
            if (string.IsNullOrEmpty(parameterType))
            {
                throw new ArgumentException(Resources.StringParameterNullOrEmptyError, "parameterType");
            }

            if (string.IsNullOrEmpty(parameterName))
            {
                throw new ArgumentException(Resources.StringParameterNullOrEmptyError, "parameterName");
            }

            _parameterType = parameterType;
            _parameterName = parameterName;
            _codeGeneratedName = parameterName;
        }

        #endregion

        #region Public Members

        /// <summary>
        /// Stays an empty string when the one-argument constructor is used; once a type is set it
        /// cannot be cleared back to empty.
        /// </summary>
        public string ParameterType
        {
            get
            {
                return _parameterType;
            }
            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    throw new ArgumentException(Resources.StringParameterNullOrEmptyError, "value");
                }
                _parameterType = value;
            }
        }

        public string ParameterName
        {
            get
            {
                return _parameterName;
            }
        }

        public string CodeGeneratedName
        {
            get
            {
                return _codeGeneratedName;
            }
            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    throw new ArgumentException(Resources.StringParameterNullOrEmptyError, "value");
                }
                _codeGeneratedName = value;
            }
        }

        /// <summary>
        /// ValueParameter overrides this to return its value instead of a name.
        /// </summary>
        public virtual object GetParameter()
        {
            return _codeGeneratedName;
        }

        #endregion

        #region Private Members

        private string _parameterType = string.Empty;
        private string _parameterName = string.Empty;
        private string _codeGeneratedName = string.Empty;
        
        #endregion
    }

    #endregion
}
