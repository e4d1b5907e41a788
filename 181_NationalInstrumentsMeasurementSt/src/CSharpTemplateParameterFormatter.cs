/*
 * Turns a Template's parameters and a Recipe's inputs and outputs into C# source text: a method
 * signature, an argument list, local declarations and a call statement. Each generator walks the
 * parameters in order, picks a plain, ref or out pattern from the parameter's kind and link
 * format, appends it, and then trims the trailing ", " that every argument pattern ends with. Call
 * arguments come from the inherited GetParameter, which may qualify names with the inputs or
 * outputs class name and add casts. Indentation comes from the inherited CreateTabs.
 */
using System;
using System.Globalization;
using System.Text;

namespace NationalInstruments.MeasurementStudio.AssistantFramework.CodeGeneration
{
    #region CSharpTemplateParameterFormatter Class

    public class CSharpTemplateParameterFormatter : TemplateParameterFormatter
    {
        #region Constructors

        /// <summary>
        /// Fixes the language to LanguageType.CSharp; the base constructor validates tabSize, and
        /// CreateTabs later uses insertTabs and tabSize.
        /// </summary>
        public CSharpTemplateParameterFormatter(bool insertTabs, short tabSize) 
            :base(insertTabs, tabSize, LanguageType.CSharp)
        {
        }

        #endregion

        #region Public Members

        /// <summary>
        /// Null-checks and forwards to the base GenerateArray. Because the method is declared with
        /// new rather than override, it runs only when called through a
        /// CSharpTemplateParameterFormatter reference; a call through a base reference goes
        /// straight to the base method.
        /// </summary>
        public new string GenerateArray(object array)
        {
            if (array == null)
            {
                throw new ArgumentNullException("array", Resources.ParameterNullError);
            }
            return base.GenerateArray(array);
        }

        public new string FormatParameterValue(object value)
        {
            if (value == null)
            {
                throw new ArgumentNullException("value", Resources.ParameterNullError);
            }
            return base.FormatParameterValue(value);
        }

        /// <summary>
        /// Redeclares the base's protected GetPropertyParameterName as public on this type, so
        /// holders of a CSharpTemplateParameterFormatter can get the class-member form of a
        /// parameter name; the base does the work.
        /// </summary>
        public new string GetPropertyParameterName(TemplateParameter parameter)
        {
            if (parameter == null)
            {
                throw new ArgumentNullException("parameter", Resources.ParameterNullError);
            }
            return base.GetPropertyParameterName(parameter);
        }

        /// <summary>
        /// Builds "Name(type name, ...)" from template.Parameters in list order, using
        /// ParameterType and ParameterName. For example, a by-value link int count followed by a
        /// variable double result gives "Acquire(int count, out double result)" after the trim and
        /// the closing ")".
        /// </summary>
        public override string GenerateSignature(Template template)
        {
            if (template == null)
            {
                throw new ArgumentNullException("template", Resources.ParameterNullError);
            }

            // Set only after a parameter has been appended, so a template with no parameters
            // yields "Name()" and the trim never cuts into the "Name(" text.
            bool removeFinalDelimiter = false;
            StringBuilder templateSignature = new StringBuilder();

            templateSignature.AppendFormat(SignatureOpenFormatString, template.Name);

            foreach (TemplateParameter parameter in template.Parameters)
            {
                templateSignature.AppendFormat(this.GetSignatureFormat(parameter), parameter.ParameterType, parameter.ParameterName);
                removeFinalDelimiter = true;
            }

            if (removeFinalDelimiter == true)
            {
                // Remove the final delimiter
                templateSignature.Remove(templateSignature.Length - 2, 2);
            }

            templateSignature.AppendFormat(SignatureCloseFormatString);

            return templateSignature.ToString();
        }

        /// <summary>
        /// Produces only the inner argument list, without parentheses: each recipe input as "type
        /// name", then each output as "out type name". One input double frequency and one output
        /// linked to a double[] variable named data give "double frequency, out double[] data"; a
        /// recipe with neither gives an empty string.
        /// </summary>
        public override string GenerateArguments(Recipe recipe)
        {
            if (recipe == null)
            {
                throw new ArgumentNullException("recipe", Resources.ParameterNullError);
            }

            bool removeFinalDelimiter = false;
            StringBuilder recipeArguments = new StringBuilder();

            foreach (VariableParameter inputParameter in recipe.Inputs)
            {
                recipeArguments.AppendFormat(InArgumentFormatString, inputParameter.ParameterType, inputParameter.CodeGeneratedName);
               removeFinalDelimiter = true;
            }

            foreach (LinkParameter outputLinkParameter in recipe.Outputs)
            {
                // An output's type is taken from the variable it is linked to, not from the link's
                // own ParameterType, so VariableLinkedTo must be set for every output.
                recipeArguments.AppendFormat(OutArgumentFormatString, outputLinkParameter.VariableLinkedTo.ParameterType, outputLinkParameter.CodeGeneratedName);
               removeFinalDelimiter = true;
            }

            if (removeFinalDelimiter == true)
            {
                // Remove the final delimiter
                recipeArguments.Remove(recipeArguments.Length - 2, 2);
            }

            return recipeArguments.ToString();
        }

        /// <summary>
        /// Emits one indented declaration per line for the template's non-output variables, in the
        /// order VariableParameters enumerates them. Returns an empty string when there are none; a
        /// negative indentation level is rejected before any text is built.
        /// </summary>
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
            StringBuilder localDeclarations = new StringBuilder();

            foreach (VariableParameter localVariable in template.VariableParameters.Values)
            {
                // Output variables get no declaration here, and neither LocalVariables nor the
                // Parameters list is consulted.
                if (localVariable.IsOutput == false)
                {
                    localDeclarations.Append(tabs);
                    // With tab indentation at level 2, a Pointer-format double[] variable named
                    // data becomes "\t\tdouble[] data = null;", and any other format gives
                    // "\t\tdouble[] data;".
                    localDeclarations.AppendFormat(this.GetDeclarationFormat(localVariable), localVariable.ParameterType, localVariable.CodeGeneratedName);
                    // The newline follows every declaration, including the last, so a non-empty
                    // result always ends with Environment.NewLine.
                    localDeclarations.Append(Environment.NewLine);
                }
            }

            return localDeclarations.ToString();
        }

        /// <summary>
        /// Writes one indented call statement "Name(arg, ...);" whose arguments come from the
        /// inherited GetParameter. A value parameter holding 5, an output variable result with
        /// OutputsClassName unset, and a by-reference link that resolves to buffer give "Acquire(5,
        /// out result, ref buffer);".
        /// </summary>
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

            bool removeFinalDelimiter = false;
            string tabs = CreateTabs(indentationLevel);
            StringBuilder templateCall = new StringBuilder();
            templateCall.Append(tabs);
            templateCall.AppendFormat(CallOpenFormatString, template.Name);

            foreach(TemplateParameter parameter in template.Parameters)
            {
                // The invariant culture matters because GetParameter can return a non-string value
                // such as a boxed double, which then renders as 1.5 rather than 1,5 under any
                // thread culture.
                templateCall.AppendFormat(CultureInfo.InvariantCulture, this.GetCallFormat(parameter), this.GetParameter(parameter));
                removeFinalDelimiter = true;
            }

            if (removeFinalDelimiter == true)
            {   // Remove the final delimiter
                templateCall.Remove(templateCall.Length - 2, 2);
            }

            templateCall.AppendFormat(CallCloseFormatString);

            return templateCall.ToString();
        }

        #endregion

        #region Private Members

        /// <summary>
        /// Every argument pattern, in both signature and call form, ends with ", " and depends on
        /// the generators trimming the last two characters; changing that suffix means changing
        /// those trims.
        /// </summary>
        private const string DeclarationFormatString = "{0} {1};";
        private const string PointerDeclarationFormatString = "{0} {1} = null;";
        private const string SignatureOpenFormatString = "{0}(";
        private const string SignatureCloseFormatString = ")";
        private const string CallOpenFormatString = "{0}(";
        private const string CallCloseFormatString = ");";
        private const string CallInArgumentFormatString = "{0}, ";
        private const string CallInByRefArgumentFormatString = "ref {0}, ";
        private const string CallOutArgumentFormatString = "out {0}, ";
        private const string InArgumentFormatString = "{0} {1}, ";
        private const string InByRefArgumentFormatString = "ref {0} {1}, ";
        private const string OutArgumentFormatString = "out {0} {1}, ";
        private const string LinkParameterCastFormatString = "({0}){1}";

        private string OutArgumentFormat
        {
            get
            {
                return CSharpTemplateParameterFormatter.OutArgumentFormatString;
            }
        }

        private string InByRefArgumentFormat
        {
            get
            {
                return CSharpTemplateParameterFormatter.InByRefArgumentFormatString;
            }
        }

        private string InArgumentFormat
        {
            get
            {
                return CSharpTemplateParameterFormatter.InArgumentFormatString;
            }
        }

        private string PointerDeclarationFormat
        {
            get
            {
                return CSharpTemplateParameterFormatter.PointerDeclarationFormatString;
            }
        }

        private string DeclarationFormat
        {
            get
            {
                return CSharpTemplateParameterFormatter.DeclarationFormatString;
            }
        }

        private string CallOutArgumentFormat
        {
            get
            {
                return CSharpTemplateParameterFormatter.CallOutArgumentFormatString;
            }
        }

        private string CallInByRefArgumentFormat
        {
            get
            {
                return CSharpTemplateParameterFormatter.CallInByRefArgumentFormatString;
            }
        }

        private string CallInArgumentFormat
        {
            get
            {
                return CSharpTemplateParameterFormatter.CallInArgumentFormatString;
            }
        }
        
        /// <summary>
        /// The base GetParameter uses this when a link's type differs from its linked variable's
        /// type: type int and expression x give "(int)x".
        /// </summary>
        protected override string LinkParameterCastFormat
        {
            get
            {
                return LinkParameterCastFormatString;
            }
        }

        /// <summary>
        /// Receives text that ValueParameter.GetParameter has already quoted, such as "\"volts\"",
        /// and returns it unchanged; only null is rejected.
        /// </summary>
        protected override string FormatParameterStringValue(string parameterValue)
        {
            if (parameterValue == null)
            {
                throw new ArgumentNullException("parameterValue", Resources.ParameterNullError);
            }

            return parameterValue;
        }

        /// <summary>
        /// Every VariableParameter is declared out whatever its IsOutput value, and a ByReference
        /// LinkParameter is declared ref. Anything else, including value parameters and links in
        /// other formats, gets a plain "type name".
        /// </summary>
        private string GetSignatureFormat(TemplateParameter parameter)
        {
            if (parameter == null)
            {
                throw new ArgumentNullException("parameter", Resources.ParameterNullError);
            }

            if (parameter is VariableParameter)
            {
                return OutArgumentFormatString;
            }
            else if (parameter is LinkParameter)
            {
                LinkParameter genericParameter = parameter as LinkParameter;
                if (genericParameter.Format == LinkParameterFormat.ByReference)
                {
                    return InByRefArgumentFormatString;
                }
            }
            
            return InArgumentFormatString;
        }

        /// <summary>
        /// Only the Pointer format adds an "= null" initializer; every other
        /// VariableParameterFormat value gets a bare declaration.
        /// </summary>
        private string GetDeclarationFormat(VariableParameter parameter)
        {
            if (parameter == null)
            {
                throw new ArgumentNullException("parameter", Resources.ParameterNullError);
            }

            VariableParameterFormat variableFormat = parameter.Format;
            if (variableFormat == VariableParameterFormat.Pointer)
            {
                return PointerDeclarationFormatString;
            }
            
            return DeclarationFormatString;
        }

        /// <summary>
        /// Mirrors GetSignatureFormat with the call-side patterns. The two must stay in step, or a
        /// generated call would disagree with the generated signature about ref and out.
        /// </summary>
        private string GetCallFormat(TemplateParameter parameter)
        {
            if (parameter == null)
            {
                throw new ArgumentNullException("parameter", Resources.ParameterNullError);
            }

            if (parameter is VariableParameter)
            {
                return CallOutArgumentFormatString;
            }
            else if (parameter is LinkParameter)
            {
                LinkParameter genericParameter = parameter as LinkParameter;
                if (genericParameter.Format == LinkParameterFormat.ByReference)
                {
                    return CallInByRefArgumentFormatString;
                }
            }
            
            return CallInArgumentFormatString;
        }
        
        #endregion
    }
    #endregion
}
