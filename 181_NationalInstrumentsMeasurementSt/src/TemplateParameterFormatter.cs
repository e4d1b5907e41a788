/*
 * Shared machinery for turning template parameters into source text: indentation, value and array
 * rendering, name lookup and reference resolution. A concrete formatter supplies the signature,
 * argument, declaration and call generators, the cast pattern and the handling of string literals.
 * GetParameter resolves each parameter into the expression to emit. It qualifies link and output
 * references with InputsClassName or OutputsClassName when those are set, and wraps mismatched
 * link types in a cast. Both class names start empty, which leaves qualification off until a
 * caller assigns them.
 */
using System;
using System.Globalization;
using System.Text;

namespace NationalInstruments.MeasurementStudio.AssistantFramework.CodeGeneration
{
    #region TemplateParameterFormatter class

    public abstract class TemplateParameterFormatter
    {
        #region Private members

        private const char Quote = '\"';
        private const char Tab = '\t';
        private const char Space = ' ';
        private const string ArrayFormat = "{0}, ";
        private const string True = "true";
        private const string False = "false";
        private const string ClassNameFormat = "{0}.{1}";

        private bool _insertTabs = true;
        private short _tabSize = 0;
        private LanguageType _language;
        private string _inputsClassName = string.Empty;
        private string _outputsClassName = string.Empty;

        #endregion

        #region Public constructor

        /// <summary>
        /// tabSize must be non-negative and language must be a defined LanguageType value; neither
        /// can be changed after construction.
        /// </summary>
        public TemplateParameterFormatter(bool insertTabs, short tabSize, LanguageType language)
        {
            if (tabSize < 0)
            {
                throw new ArgumentOutOfRangeException("tabSize", Resources.IntegerParameterLessThanZeroError);
            }

            if (!Enum.IsDefined(typeof(LanguageType), language))
            {
                throw new ArgumentOutOfRangeException("language", Resources.EnumNotDefinedError);
            }

            _insertTabs = insertTabs;
            _tabSize = tabSize;
            _language = language;
        }

        #endregion

        #region Public members

        /// <summary>
        /// Setting either class name turns on qualified references in GetParameter. The setters
        /// reject empty values, so qualification cannot be switched off again on the same instance.
        /// </summary>
        public string InputsClassName
        {
            get
            {
                return _inputsClassName;
            }
            set
            {
                if (string.IsNullOrEmpty(value))
                {
                    throw new ArgumentException(Resources.StringParameterNullOrEmptyError, "value");
                }
                _inputsClassName = value;
            }
        }

        public string OutputsClassName
        {
            get
            {
                return _outputsClassName;
            } 
            set
             {
                if (string.IsNullOrEmpty(value))
                {
                    throw new ArgumentException(Resources.StringParameterNullOrEmptyError, "value");
                }
                _outputsClassName = value;
            }
        }

        public LanguageType Language
        {
            get
            {
                return this._language;
            }
        }

        /// <summary>
        /// With tabs, each level is one tab character; otherwise each level is _tabSize spaces. So
        /// tabSize 4 at level 2 gives eight spaces, and tabSize 0 gives an empty string at any
        /// level.
        /// </summary>
        public string CreateTabs(int indentationLevel)
        {
            if (indentationLevel < 0)
            {
                throw new ArgumentOutOfRangeException("indentationLevel", Resources.IntegerParameterLessThanZeroError);
            }

            if (_insertTabs == true)
            {
                return new string(Tab, indentationLevel);
            }
            else
            {
                return new string(Space, (_tabSize * indentationLevel));
            }
        }

        /// <summary>
        /// Renders an array's elements as "a, b, c" and returns an empty string for an empty array
        /// or for any object that is not an Array. A multi-dimensional array is flattened, so a 2
        /// by 2 array gives four comma-separated values.
        /// </summary>
        public string GenerateArray(object arrayObject)
        {
            if (arrayObject == null)
            {
                throw new ArgumentNullException("arrayObject", Resources.ParameterNullError);
            }

            StringBuilder argumentsString = new StringBuilder();

            if (arrayObject is Array)
            {
                bool removeFinalComma = false;
                Array array = arrayObject as Array;
            
                foreach (object o in array)
                {
                    // Elements are converted with the invariant culture, so 1.5 never becomes "1,5".
                    argumentsString.AppendFormat(ArrayFormat, Convert.ToString(o, CultureInfo.InvariantCulture));
                    removeFinalComma = true;
                }

                if (removeFinalComma == true)
                {   // Remove the final comma
                    // Each element was written with a trailing ", ", so the last two characters
                    // are exactly the final separator.
                    argumentsString.Remove(argumentsString.Length - 2, 2);
                }
            }

            return argumentsString.ToString();
        }

        /// <summary>
        /// Renders a value as code text without adding quotes, so strings come back unchanged.
        /// </summary>
        public string FormatParameterValue(object value)
        {
            if (value == null)
            {
                throw new ArgumentNullException("value", Resources.ParameterNullError);
            }

            // Booleans are handled first because their default string form is "True" or "False",
            // whereas C# source needs lowercase true and false.
            if (value is bool)
            {
                bool boolValue = (bool)value;

                if (boolValue == true)
                {
                    return True;
                }
                else
                {
                    return False;
                }
            }

            // Other values use the invariant culture, so 3.25 renders as "3.25" under any thread
            // culture.
            return string.Format(CultureInfo.InvariantCulture, "{0}", value);
        }

        #endregion

        #region Protected methods

        /// <summary>
        /// Builds a class-member name by passing the parameter's GetParameter text through
        /// CodeGenerationUtilities.MakePascalCase; GetParameter uses it when qualifying with the
        /// inputs or outputs class name.
        /// </summary>
        protected string GetPropertyParameterName(TemplateParameter parameter)
        {
            if (parameter == null)
            {
                throw new ArgumentNullException("parameter", Resources.ParameterNullError);
            }

            return CodeGenerationUtilities.MakePascalCase(parameter.GetParameter().ToString());
        }

        /// <summary>
        /// Looks the name up case-insensitively in template.Parameters, then in
        /// template.LocalVariables, and returns the first match's ParameterType. A parameter
        /// therefore wins over a local variable with the same name, and no match throws a plain
        /// Exception built from ParameterNotFoundError.
        /// </summary>
        public string GetParameterType(Template template, string parameterName)
        {
            if (template == null)
            {
                throw new ArgumentNullException("template", Resources.ParameterNullError);
            }
            if (string.IsNullOrEmpty(parameterName))
            {
                throw new ArgumentException(Resources.StringParameterNullOrEmptyError, "parameterName");
            }
            foreach (TemplateParameter parameter in template.Parameters)
            {
                if ((String.Compare(parameter.ParameterName, parameterName, true) == 0))
                {
                    return parameter.ParameterType;
                }
            }
            foreach (VariableParameter localVariable in template.LocalVariables.Values)
            {
                if ((String.Compare(localVariable.ParameterName, parameterName, true) == 0))
                {
                    return localVariable.ParameterType;
                }
            }
            throw new Exception(String.Format(Resources.ParameterNotFoundError, parameterName));
        }

        /// <summary>
        /// Searches in the same order as GetParameterType but returns the resolved expression from
        /// GetParameter(TemplateParameter) instead of the type.
        /// </summary>
        public object GetParameter(Template template, string parameterName)
        {
            if (template == null)
            {
                throw new ArgumentNullException("template", Resources.ParameterNullError);
            }

            if (string.IsNullOrEmpty(parameterName))
            {
                throw new ArgumentException(Resources.StringParameterNullOrEmptyError, "parameterName");
            }

            foreach (TemplateParameter parameter in template.Parameters)
            {
                if ((String.Compare(parameter.ParameterName, parameterName, true) == 0))
                {
                    return GetParameter(parameter);
                }  
            }

            foreach (VariableParameter localVariable in template.LocalVariables.Values)
            {
                if ((String.Compare(localVariable.ParameterName, parameterName, true) == 0))
                {
                    return GetParameter(localVariable);
                }
            }
            throw new Exception(String.Format(Resources.ParameterNotFoundError, parameterName));
        }

        /// <summary>
        /// Resolves the text or value to emit for one parameter. The type checks run in the order
        /// link, variable, value, and any case that does not return early falls through to the
        /// parameter's own GetParameter.
        /// </summary>
        protected object GetParameter(TemplateParameter parameter)
        {
            if (parameter == null)
            {
                throw new ArgumentNullException("parameter", Resources.ParameterNullError);
            }

            if (parameter is LinkParameter)
            {
                LinkParameter linkParameter = (LinkParameter)parameter;
                string variableName = parameter.GetParameter().ToString();
                // An input link is qualified only by InputsClassName; when that is empty it keeps
                // its own name and never reaches the outputs branch. A non-input link is qualified
                // by OutputsClassName only when its linked variable is an output.
                if (linkParameter.IsInput == true)
                {
                    if (this._inputsClassName != string.Empty)
                    {
                        variableName = String.Format(ClassNameFormat, this._inputsClassName, this.GetPropertyParameterName(parameter));
                    }
                }
                else if (linkParameter.VariableLinkedTo.IsOutput == true && this._outputsClassName != string.Empty)
                {
                    variableName = String.Format(ClassNameFormat, this._outputsClassName, this.GetPropertyParameterName(parameter));
                }

                // The cast is applied after qualification, and only when the two types differ
                // ignoring case. With InputsClassName "Inputs", an input link of type int whose
                // variable is double yields "(int)Inputs." plus the MakePascalCase name under the
                // C# cast pattern.
                if (String.Compare(linkParameter.ParameterType, linkParameter.VariableLinkedTo.ParameterType, true) != 0)
                {
                    variableName = string.Format(LinkParameterCastFormat, linkParameter.ParameterType, variableName);
                }

                return variableName;
            }
            else if (parameter is VariableParameter)
            {
                VariableParameter variableParameter = (VariableParameter)parameter;
                // Output variables are qualified by OutputsClassName when it is set; otherwise the
                // code-generated name is used.
                if (variableParameter.IsOutput == true && this._outputsClassName != string.Empty)
                {
                    return String.Format(ClassNameFormat, this._outputsClassName, this.GetPropertyParameterName(parameter));
                }
            }
            else if (parameter is ValueParameter)
            {
                ValueParameter valueParameter = (ValueParameter)parameter;
                // String values reach the language hook already quoted by
                // ValueParameter.GetParameter. Non-string values are returned as objects for the
                // caller to format.
                if (valueParameter.ParameterValue is string)
                {
                    return this.FormatParameterStringValue((string)valueParameter.GetParameter());
                }
            }

            return parameter.GetParameter();
        }

        /// <summary>
        /// Strips at most one leading and one trailing double quote. "\"abc\"" becomes "abc", a
        /// lone quote becomes an empty string, and text without end quotes is returned unchanged.
        /// </summary>
        protected string RemoveEndQuotes(string parameterValue)
        {
            if (parameterValue == null)
            {
                throw new ArgumentNullException("parameterValue", Resources.ParameterNullError);
            }

            if ((parameterValue.Length > 0) && (parameterValue[0] == Quote))
            {
                parameterValue = parameterValue.Remove(0, 1);
            }
            if ((parameterValue.Length > 0) && (parameterValue[parameterValue.Length - 1] == Quote))
            {
                parameterValue = parameterValue.Remove(parameterValue.Length - 1, 1);
            }

            return parameterValue;
        }

        #endregion

        #region Extensibility members

        public abstract string GenerateSignature(Template template);

        public abstract string GenerateArguments(Recipe recipe);

        public abstract string GenerateDeclarations(Template template, int indentationLevel);

        public abstract string GenerateCall(Template template, int indentationLevel);
        
        /// <summary>
        /// Must be a format string that takes the target type as {0} and the expression as {1}.
        /// </summary>
        protected abstract string LinkParameterCastFormat
        {
            get;
        }

        /// <summary>
        /// Receives string literals already wrapped in double quotes by ValueParameter.GetParameter
        /// and returns the text to emit.
        /// </summary>
        protected abstract string FormatParameterStringValue(string parameterValue);

        #endregion
    }

    #endregion
}
