using System;
using System.Collections.Generic;
using System.Text;
using System.Globalization;

namespace NationalInstruments.MeasurementStudio.AssistantFramework.CodeGeneration
{
    /// <summary>
    /// Formats template parameters as C++ code.
    /// </summary>
    public class CppTemplateParameterFormatter : TemplateParameterFormatter
    {
        private const string ByReferenceDeclarationString = "&";
        private const string DeclarationFormatString = "{0} {1};";
        /// <summary>
        /// Pointer variables are declared with an initializer so the generated C++ never reads an
        /// uninitialised pointer.
        /// </summary>
        private const string PointerDeclarationFormatString = "{0} {1} = NULL;";
        private const string SignatureOpenFormatString = "{0} (";
        private const string SignatureCloseFormatString = ")";
        private const string CallOpenFormatString = "{0}(";
        private const string CallCloseFormatString = ");";
        private const string CallArgumentFormatString = "{0}, ";
        /// <summary>
        /// String values are wrapped in the _T macro, so they are emitted as generic-text literals.
        /// </summary>
        private const string CallStringArgumentFormatString = "_T({0}), ";
        private const string ArgumentFormatString = "{0} {1}, ";
        /// <summary>
        /// Declares an array with the element count as constructor argument, e.g. "int data(3);",
        /// followed by one assignment per element.
        /// </summary>
        private const string ArrayDeclarationFormatString = "{0} {1}({2});";
        private const string SetArrayItemFormatString = "{0}[{1}] = {2};";
        private const string LinkParameterCastFormatString = "({0}){1}";
        private const string ReferenceFormatString = "{0}&";

        #region Construction

        /// <summary>
        /// Initializes a new instance of the <see cref="CppTemplateParameterFormatter"/> class.
        /// </summary>
        /// <param name="insertTabs">True if tabs should be inserted; otherwise, false.</param>
        /// <param name="tabSize">The tab size.</param>
        public CppTemplateParameterFormatter(bool insertTabs, short tabSize)
            : base(insertTabs, tabSize, LanguageType.Cpp) { }

        #endregion

        #region Properties

        private string PointerDeclarationFormat
        {
            get
            {
                return PointerDeclarationFormatString;
            }
        }

        private string DeclarationFormat
        {
            get
            {
                return DeclarationFormatString;
            }
        }

        private string CallStringArgumentFormat
        {
            get
            {
                return CallStringArgumentFormatString;
            }
        }

        private string CallArgumentFormat
        {
            get
            {
                return CallArgumentFormatString;
            }
        }

        protected override string LinkParameterCastFormat
        {
            get
            {
                return LinkParameterCastFormatString;
            }
        }
        #endregion

        #region Protected Methods
        /// <summary>
        /// Processes the specified parameter value for use in the generated code.
        /// </summary>
        /// <param name="parameterValue">The string value.</param>
        /// <returns>The formatted string value for code generation.</returns>
        protected override string FormatParameterStringValue(string parameterValue)
        {
            if (parameterValue == null)
            {
                throw new ArgumentNullException("parameterValue", Resources.ParameterNullError);
            }
            // this will not be c# or vb code so no need to make sure the quotes are fixed.
            return parameterValue;
        }
        #endregion

        #region Public Generation Methods

        /// <summary>
        /// Generates a code string representing the array defintion and initialization of the specified array object.
        /// </summary>
        /// <param name="parameterType">Type of the parameter.</param>
        /// <param name="parameterName">Name of the parameter.</param>
        /// <param name="arrayObject">The parameter value.</param>
        /// <param name="indentationLevel">The indentation level.</param>
        /// <returns>String representing a code snippet of the array declaration and initialization.</returns>
        public string GenerateArray(string parameterType, string parameterName, object arrayObject, int indentationLevel)
        {
            if (String.IsNullOrEmpty(parameterType))
            {
                throw new ArgumentException(Resources.StringParameterNullOrEmptyError, "parameterType");
            }
            if (String.IsNullOrEmpty(parameterName))
            {
                throw new ArgumentException(Resources.StringParameterNullOrEmptyError, "parameterName");
            }
            if (arrayObject == null)
            {
                throw new ArgumentNullException("arrayObject", Resources.ParameterNullError);
            }
            if (indentationLevel < 0)
            {
                throw new ArgumentOutOfRangeException("indentationLevel", Resources.IntegerParameterLessThanZeroError);
            }
            StringBuilder builder = new StringBuilder();
            // A non-array object yields an empty string rather than an error.
            if (arrayObject is Array)
            {
                string tabs = CreateTabs(indentationLevel);
                Array array = arrayObject as Array;
                builder.Append(tabs);
                builder.AppendFormat(ArrayDeclarationFormatString, parameterType, parameterName, array.Length.ToString());
                builder.Append(Environment.NewLine);
                int index;
                for (index = 0; index < array.Length; index++)
                {
                    builder.Append(tabs);
                    // Elements are converted with the invariant culture, so a double such as
                    // 1.5 always comes out as "1.5" regardless of locale.
                    builder.AppendFormat(SetArrayItemFormatString, parameterName, index.ToString(), Convert.ToString(array.GetValue(index), CultureInfo.InvariantCulture));
                    builder.Append(Environment.NewLine);
                }
            }
            return builder.ToString();
        }

        /// <summary>
        /// Formats the parameter value so it can be generated as code.
        /// </summary>
        /// <param name="value">The value of the parameter.</param>
        /// <returns>The string representing the parameter code.</returns>
        public string FormatParameterValue(object value)
        {
            if (value == null)
            {
                throw new ArgumentNullException("value", Resources.ParameterNullError);
            }
            return base.FormatParameterValue(value);
        }

        /// <summary>
        /// Gets the name of the property parameter.
        /// </summary>
        /// <value>The name of the property parameter.</value>
        public string GetPropertyParameterName(TemplateParameter parameter)
        {
            if (parameter == null)
            {
                throw new ArgumentNullException("parameter", Resources.ParameterNullError);
            }
            return parameter.GetParameter().ToString();
        }

        /// <summary>
        /// Generates the signature code for the specified template.
        /// </summary>
        /// <param name="template">The template.</param>
        /// <returns>String representing a code snippet of the signature generation.</returns>
        public override string GenerateSignature(Template template)
        {
            if (template == null)
            {
                throw new ArgumentNullException("template", Resources.ParameterNullError);
            }
            bool containsItem = false;
            StringBuilder builder = new StringBuilder();
            builder.AppendFormat(SignatureOpenFormatString, template.Name);
            bool isReference;
            string parameterType;
            VariableParameter variable;
            LinkParameter link;
            foreach (TemplateParameter parameter in template.Parameters)
            {
                isReference = false;
                parameterType = parameter.ParameterType;
                if (parameter is VariableParameter)
                {
                    variable = parameter as VariableParameter;
                    if (variable.Format == VariableParameterFormat.Reference)
                    {
                        isReference = true;
                    }

                }
                else if (parameter is LinkParameter)
                {
                    link = parameter as LinkParameter;
                    if (link.Format == LinkParameterFormat.ByReference)
                    {
                        isReference = true;
                    }
                }
                if (isReference)
                {
                    // Reference parameters take the C++ form "type&", e.g. "int" becomes "int&".
                    parameterType = string.Format(ReferenceFormatString, parameter.ParameterType);
                }
                builder.AppendFormat(ArgumentFormatString, parameterType, parameter.ParameterName);
                containsItem = true;
            }
            // Remove the ending characters
            if (containsItem)
            {
                // Every argument ends with ", "; the last two characters are dropped, so "Read
                // (int a, " becomes "Read (int a)". With no parameters nothing is removed.
                builder.Remove(builder.Length - 2, 2);
            }
            builder.AppendFormat(SignatureCloseFormatString);
            return builder.ToString();
        }

        /// <summary>
        /// Generates the inputs to the recipe.
        /// </summary>
        /// <param name="recipe">The recipe.</param>
        /// <returns>String representing a code snippet of recipe inputs generation.</returns>
        public override string GenerateArguments(Recipe recipe)
        {
            if (recipe == null)
            {
                throw new ArgumentNullException("recipe", Resources.ParameterNullError);
            }
            bool containsItem = false;
            StringBuilder builder = new StringBuilder();
            // Inputs come first and outputs after, so the order matches the argument order the
            // caller expects.
            foreach (VariableParameter input in recipe.Inputs)
            {
                builder.AppendFormat(ArgumentFormatString, input.ParameterType, input.CodeGeneratedName);
                containsItem = true;
            }
            foreach (LinkParameter output in recipe.Outputs)
            {
                // Output types come from the linked variable, so SetUpRecipe must have run or this
                // throws a null reference.
                builder.AppendFormat(ArgumentFormatString, output.VariableLinkedTo.ParameterType, output.CodeGeneratedName);
                containsItem = true;
            }
            // Remove the ending characters
            if (containsItem)
            {
                builder.Remove(builder.Length - 2, 2);
            }
            return builder.ToString();
        }

        /// <summary>
        /// Generates the declarations for the template.
        /// </summary>
        /// <param name="template">The template.</param>
        /// <param name="indentationLevel">The indentation level.</param>
        /// <returns>String representing a code snippet of template declarations generation.</returns>
        public override string GenerateDeclarations(Template template, int indentationLevel)
        {
            if (template == null)
            {
                throw new ArgumentNullException("template", Resources.ParameterNullError);
            }
            if (indentationLevel < 0)
            {
                throw new ArgumentOutOfRangeException("indentationLevel", Resources.IntegerParameterLessThanZeroError);
            }
            string tabs = CreateTabs(indentationLevel);
            StringBuilder builder = new StringBuilder();
            foreach (VariableParameter variableParam in template.VariableParameters.Values)
            {
                // Output variables are arguments of the generated function, so declaring them
                // again as locals would duplicate them.
                if (!variableParam.IsOutput)
                {
                    builder.Append(tabs);
                    builder.AppendFormat(GetDeclarationFormat(variableParam), variableParam.ParameterType, variableParam.CodeGeneratedName);
                    builder.Append(Environment.NewLine);
                }
            }
            return builder.ToString();
        }

        /// <summary>
        /// Generates the call for the template.
        /// </summary>
        /// <param name="template">The template.</param>
        /// <param name="indentationLevel">The indentation level.</param>
        /// <returns>String representing a code snippet of template invocation.</returns>
        public override string GenerateCall(Template template, int indentationLevel)
        {
            if (template == null)
            {
                throw new ArgumentNullException("template", Resources.ParameterNullError);
            }
            if (indentationLevel < 0)
            {
                throw new ArgumentOutOfRangeException("indentationLevel", Resources.IntegerParameterLessThanZeroError);
            }
            bool containsItem = false;
            string tabber = CreateTabs(indentationLevel);
            StringBuilder builder = new StringBuilder();
            builder.Append(tabber);
            builder.AppendFormat(CallOpenFormatString, template.Name);
            foreach (TemplateParameter parameter in template.Parameters)
            {
                // Invariant culture keeps numeric arguments free of locale-specific separators.
                builder.AppendFormat(CultureInfo.InvariantCulture, GetCallFormat(parameter), GetParameter(parameter));
                containsItem = true;
            }
            // Remove the ending characters
            if (containsItem)
            {
                builder.Remove(builder.Length - 2, 2);
            }
            builder.AppendFormat(CallCloseFormatString);
            return builder.ToString();
        }

        #endregion

        #region Private Methods

        private string GetDeclarationFormat(VariableParameter parameter)
        {
            if (parameter == null)
            {
                throw new ArgumentNullException("parameter", Resources.ParameterNullError);
            }
            VariableParameterFormat format = parameter.Format;

            if (format == VariableParameterFormat.Pointer)
            {
                return PointerDeclarationFormatString;
            }
            else
            {
                return DeclarationFormatString;
            }
        }

        private string GetCallFormat(TemplateParameter parameter)
        {
            if (parameter == null)
            {
                throw new ArgumentNullException("parameter", Resources.ParameterNullError);
            }

            if (parameter is ValueParameter)
            {
                ValueParameter value = parameter as ValueParameter;

                // Only string values get the _T wrapper; links and other value types are passed as
                // plain text.
                if (value.ParameterValue is String)
                {
                    return CallStringArgumentFormatString;
                }
            }

            return CallArgumentFormatString;
        }
        #endregion
    }
}
