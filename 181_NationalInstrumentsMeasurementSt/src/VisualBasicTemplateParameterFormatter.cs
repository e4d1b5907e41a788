/*
 * Turns template and recipe parameters into Visual Basic .NET source text: function signatures,
 * recipe argument lists, local declarations, call lines and string literals. Each list builder
 * walks the parameters, appends one formatted piece followed by ", ", and then trims the final
 * separator, so an empty list yields just the name and parentheses. String values pass through the
 * base RemoveEndQuotes and then an escape pass. That pass splits the text at backslash escapes and
 * rejoins quoted literal pieces with ControlChars references using " & ". Types ending in "()" are
 * arrays, and the suffix moves from the type onto the variable name.
 */
using System;
using System.Collections.Specialized;
using System.Globalization;
using System.Text;
using System.Text.RegularExpressions;


namespace NationalInstruments.MeasurementStudio.AssistantFramework.CodeGeneration
{
    /// <summary>
    /// Formats template parameters to Visual Basic.NET language.
    /// </summary>
    public class VisualBasicTemplateParameterFormatter : TemplateParameterFormatter
    {
        #region Private Constant(s)

        /// <summary>
        /// Each escape constant is the two-character text of a backslash escape, such as a
        /// backslash followed by b, so the split finds escapes written out in the value rather than
        /// real control characters.
        /// </summary>
        private const string BackChar = "\\b";

        private const string CrChar = "\\r";

        private const string FormFeedChar = "\\f";

        private const string LfChar = "\\n";

        private const string NullChar = "\\0";

        /// <summary>
        /// This one is a bare double-quote character, so every quote left in a non-path value
        /// becomes ControlChars.Quote instead of breaking the generated literal.
        /// </summary>
        private const string QuoteChar = "\"";

        private const string TabChar = "\\t";

        private const string VerticalTabChar = "\\v";

        /// <summary>
        /// A value starting with two backslashes counts as a network path in IsPath, and escape
        /// conversion is skipped for it.
        /// </summary>
        private const string NetworkPathString = "\\\\";

        /// <summary>
        /// Matched at index 1, so a drive path such as "C:\data" counts as a local path.
        /// </summary>
        private const string LocalPathString = ":\\";

        /// <summary>
        /// Visual Basic array types end in "()", which IsArray tests and the generators strip from
        /// the type.
        /// </summary>
        private const string ArrayDeclarationString = "()";

        private const string ArrayVariableFormatString = "{0}()";

        /// <summary>
        /// Placeholder 0 is the type and 1 the name, so callers pass type first even though the
        /// name comes first in the text.
        /// </summary>
        private const string DeclarationFormatString = "Dim {1} As {0}";

        /// <summary>
        /// Pointer-format variables are declared with an initial Nothing.
        /// </summary>
        private const string PointerDeclarationFormatString = "Dim {1} As {0} = Nothing";

        private const string OpenFormatString = "{0}(";

        private const string CloseFormatString = ")";

        /// <summary>
        /// The trailing ", " is removed after the last argument by the generator that appends it.
        /// </summary>
        private const string CallArgumentFormatString = "{0}, ";

        private const string InArgumentFormatString = "ByVal {1} As {0}, ";

        private const string OutArgumentFormatString = "ByRef {1} As {0}, ";

        private const string True = "True";

        private const string False = "False";

        /// <summary>
        /// Placeholder 1 is the expression and 0 the target type, for example CType(value,
        /// Boolean).
        /// </summary>
        private const string LinkParameterCastFormatString = "CType({1}, {0})";

        private const string ControlCharsClass = "ControlChars";

        private const string JoinString = " & ";

        private const string QuoteFormat = "\"{0}\"";

        /// <summary>
        /// Combined with ControlCharsClass this yields references such as ControlChars.Lf, which
        /// CleanupParameterValue recognises and leaves unquoted.
        /// </summary>
        private const string ControlCharsFormat = "{0}.{1}";

        private const string BackCharName = "Back";

        private const string CrCharName = "Cr";

        private const string FormFeedCharName = "FormFeed";

        private const string LfCharName = "Lf";

        private const string NullCharName = "NullChar";

        private const string QuoteCharName = "Quote";

        private const string TabCharName = "Tab";

        private const string VerticalTabCharName = "VerticalTab";

        #endregion

        /// <summary>
        /// Initializes a new instance of the formatter.
        /// </summary>
        /// <param name="insertTabs">Indicates whether to insert tabs or spaces in the generated source code.</param>
        /// <param name="tabSize">Indicates tab size of inserted tabs/spaces.</param>
        public VisualBasicTemplateParameterFormatter(bool insertTabs, short tabSize)
            :
            base(insertTabs, tabSize, LanguageType.VB)
        {
        }

        #region Private Propert(y/ies)

        private string OutArgumentFormat
        {
            get
            {
                return OutArgumentFormatString;
            }
        }

        private string InArgumentFormat
        {
            get
            {
                return InArgumentFormatString;
            }
        }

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

        #endregion

        #region Public Member(s)

        /// <summary>
        /// Generates an array in a language specific format.
        /// </summary>
        /// <param name="array">Array to format.</param>
        /// <returns>String representation of the array values.</returns>
        /// <exception cref="ArgumentNullException">The specified array is null.</exception>
        /// <exception cref="ArgumentOutOfRangeException">The specified array is of unknown element type.</exception>
        public string GenerateArray(object array)
        {
            // Null is rejected here before the work is handed to the base formatter.
            if (array == null)
            {
                throw new ArgumentNullException("array", Resources.ParameterNullError);
            }
            return base.GenerateArray(array);
        }

        /// <summary>
        /// Gets the format string to use when casting the fundamental
        /// parameter to another parameter type, e.g. IntPtr to bool.
        /// </summary>
        protected override string LinkParameterCastFormat
        {
            get
            {
                return LinkParameterCastFormatString;
            }
        }

        /// <summary>
        /// Formats parameter values for string parameter types.
        /// </summary>
        /// <param name="parameterValue">Original parameter value to format.</param>
        /// <returns>Formatted parameter value.</returns>
        /// <exception cref="ArgumentNullException">The specified parameter value is null.</exception>
        protected override string FormatParameterStringValue(string parameterValue)
        {
            if (parameterValue == null)
            {
                throw new ArgumentNullException("parameterValue", Resources.ParameterNullError);
            }

            // Quote removal runs first; any double quote still present becomes ControlChars.Quote
            // in the next step, and the result comes back as quoted VB text.
            parameterValue = RemoveEndQuotes(parameterValue);
            parameterValue = ConvertEscapeCharacters(parameterValue);
            return parameterValue;
        }

        /// <summary>
        /// Generates a parameter value in a language specific format.
        /// </summary>
        /// <param name="value">The value of the parameter to format.</param>
        /// <returns>String representation of the template parameter value.</returns>
        /// <exception cref="ArgumentNullException">The specified value is null.</exception>
        public string FormatParameterValue(object value)
        {
            if (value == null)
            {
                throw new ArgumentNullException("value", Resources.ParameterNullError);
            }

            // Booleans map to the VB literals True and False, and all other values use the
            // invariant culture, so 1.5 stays "1.5" even under a comma-decimal culture.
            if (value is bool)
            {
                bool parameterValue = (bool)value;
                if (parameterValue)
                {
                    return True;
                }

                return False;
            }
            return Convert.ToString(value, CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Gets the property parameter name to use when accessing a parameter from recipe.
        /// </summary>
        /// <param name="parameter">The original parameter name to convert.</param>
        /// <returns>The property parameter name.</returns>
        /// <exception cref="ArgumentNullException">The specified parameter is null.</exception>
        public string GetPropertyParameterName(TemplateParameter parameter)
        {
            if (parameter == null)
            {
                throw new ArgumentNullException("parameter", Resources.ParameterNullError);
            }
            return base.GetPropertyParameterName(parameter);
        }

        /// <summary>
        /// Generates the signature line of the template function.
        /// </summary>
        /// <param name="template">Template whose parameters to add as arguments.</param>
        /// <returns>Argument list for a function call.</returns>
        /// <exception cref="ArgumentNullException">The specified template is null.</exception>
        public override string GenerateSignature(Template template)
        {
            if (template == null)
            {
                throw new ArgumentNullException("template", Resources.ParameterNullError);
            }

            // Example: template Measure with one VariableParameter result of type "Double()"
            // yields "Measure(ByRef result() As Double)". With no parameters the result is
            // "Measure()". Signatures use ParameterName, not CodeGeneratedName.
            bool addedParameters = false;
            StringBuilder sb = new StringBuilder();
            sb.AppendFormat(OpenFormatString, template.Name);
            foreach (TemplateParameter templateParameter in template.Parameters)
            {
                string parameterType = templateParameter.ParameterType;
                string parameterName = templateParameter.ParameterName;
                if (IsArray(parameterType))
                {
                    // Drops the last two characters, the "()", because the array marker is moved
                    // onto the name.
                    parameterType = templateParameter.ParameterType.Remove(templateParameter.ParameterType.Length - 2, 2);
                    parameterName = string.Format(CultureInfo.CurrentCulture, ArrayVariableFormatString, templateParameter.ParameterName);
                }
                sb.AppendFormat(GetSignatureFormat(templateParameter), parameterType, parameterName);
                addedParameters = true;
            }

            // Only trim when something was appended; otherwise the open parenthesis would be cut
            // away.
            if (addedParameters)
            {
                // Remove the extra ", ".
                sb.Remove(sb.Length - 2, 2);
            }
            sb.AppendFormat(CloseFormatString);
            return sb.ToString();
        }

        /// <summary>
        /// Generates a comma-delimted list of arguments to use in the function signature, or calling the recipe.
        /// </summary>
        /// <param name="recipe">Recipe whose parameters to add as arguments.</param>
        /// <returns>Comma-delimted list of arguments.</returns>
        /// <exception cref="ArgumentNullException">The specified recipe is null.</exception>
        public override string GenerateArguments(Recipe recipe)
        {
            if (recipe == null)
            {
                throw new ArgumentNullException("recipe", Resources.ParameterNullError);
            }

            // Inputs are passed ByVal and outputs ByRef. Names come from CodeGeneratedName, so
            // CodeGenerationUtilities.CreateCodeGeneratedNames must run on the recipe before this.
            // Example: input count of Int32 and output data linked to a Double yield "ByVal count
            // As Int32, ByRef data As Double".
            bool addedParameters = false;
            StringBuilder sb = new StringBuilder();

            foreach (VariableParameter inputParameter in recipe.Inputs)
            {
                sb.AppendFormat(InArgumentFormatString, inputParameter.ParameterType, inputParameter.CodeGeneratedName);
                addedParameters = true;
            }

            foreach (LinkParameter outputParameter in recipe.Outputs)
            {
                // An output's type is read from the variable it links to, so VariableLinkedTo must
                // be assigned on every output before arguments are generated.
                sb.AppendFormat(OutArgumentFormatString, outputParameter.VariableLinkedTo.ParameterType, outputParameter.CodeGeneratedName);
                addedParameters = true;
            }

            if (addedParameters)
            {
                // Remove the extra ", ".
                sb.Remove(sb.Length - 2, 2);
            }
            return sb.ToString();
        }

        /// <summary>
        /// Generates the declarations of the template output variables in a specific language.
        /// </summary>
        /// <param name="template">Template whose parameters to add as declarations.</param>
        /// <param name="indentationLevel">Indentation level of declarations.</param>
        /// <returns>Declarations of template output variables.</returns>
        /// <exception cref="ArgumentNullException">The specified template is null.</exception>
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

            // Only non-output variable parameters are declared, one per line, each prefixed with
            // the indentation from CreateTabs and ended with Environment.NewLine. An empty
            // template gives an empty string.
            string Tabs = CreateTabs(indentationLevel);
            StringBuilder sb = new StringBuilder();
            foreach (VariableParameter templateParameter in template.VariableParameters.Values)
            {
                if (!templateParameter.IsOutput)
                {
                    string parameterType = templateParameter.ParameterType;
                    string parameterName = templateParameter.CodeGeneratedName;
                    // Example: a parameter named samples of type "Double()" is declared as "Dim
                    // samples() As Double". A Pointer-format handle of type IntPtr becomes "Dim
                    // handle As IntPtr = Nothing".
                    if (IsArray(parameterType))
                    {
                        parameterType = templateParameter.ParameterType.Remove(templateParameter.ParameterType.Length - 2, 2);
                        parameterName = string.Format(CultureInfo.CurrentCulture, ArrayVariableFormatString, templateParameter.CodeGeneratedName);
                    }
                    sb.Append(Tabs);
                    sb.AppendFormat(GetDeclarationFormat(templateParameter), parameterType, parameterName);
                    sb.Append(Environment.NewLine);
                }
            }
            return sb.ToString();
        }

        /// <summary>
        /// Generates the call line of the template function.
        /// </summary>
        /// <param name="template">Template whose parameters to add as arguments.</param>
        /// <param name="indentationLevel">Indentation level of call.</param>
        /// <returns>Variable argument call for the specified template in specific language.</returns>
        /// <exception cref="ArgumentNullException">The specified template is null.</exception>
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

            // Builds one indented call line without a trailing newline, such as "Measure(a, b)".
            // Each argument text comes from the base GetParameter, in the order of
            // template.Parameters.
            bool addedParameters = false;
            string tabs = CreateTabs(indentationLevel);

            StringBuilder sb = new StringBuilder();
            sb.Append(tabs);
            sb.AppendFormat(OpenFormatString, template.Name);

            foreach (TemplateParameter templateParameter in template.Parameters)
            {
                sb.AppendFormat(CultureInfo.InvariantCulture, CallArgumentFormatString, GetParameter(templateParameter));
                addedParameters = true;
            }

            // Same trim as in the signature, which leaves "Measure()" for a template without
            // parameters.
            if (addedParameters)
            {
                // Remove the extra ", ".
                sb.Remove(sb.Length - 2, 2);
            }
            sb.AppendFormat(CloseFormatString);
            return sb.ToString();
        }

        #endregion

        #region Private Member(s)

        private string GetSignatureFormat(TemplateParameter parameter)
        {
            if (parameter == null)
            {
                throw new ArgumentNullException("parameter", Resources.ParameterNullError);
            }

            // Any VariableParameter is written ByRef. A LinkParameter is ByRef only when its
            // Format is ByReference, and every other parameter is ByVal.
            if (parameter is VariableParameter)
            {
                return OutArgumentFormatString;
            }
            else if (parameter is LinkParameter)
            {
                LinkParameter link = parameter as LinkParameter;
                if (link.Format == LinkParameterFormat.ByReference)
                {
                    return OutArgumentFormatString;
                }
            }
            return InArgumentFormatString;
        }

        private string GetDeclarationFormat(VariableParameter parameter)
        {
            if (parameter == null)
            {
                throw new ArgumentNullException("parameter", Resources.ParameterNullError);
            }
            // Only the Pointer format adds the "= Nothing" initializer; every other format gets a
            // plain Dim.
            VariableParameterFormat format = parameter.Format;
            if (format == VariableParameterFormat.Pointer)
            {
                return PointerDeclarationFormatString;
            }
            return DeclarationFormatString;
        }

        private bool IsArray(string parameterType)
        {
            // An empty type is rejected instead of being treated as a non-array.
            if (string.IsNullOrEmpty(parameterType))
            {
                throw new ArgumentException(Resources.StringParameterNullOrEmptyError, "parameterType");
            }
            return parameterType.EndsWith(ArrayDeclarationString);
        }

        private bool IsPath(string parameterValue)
        {
            if (parameterValue == null)
            {
                throw new ArgumentNullException("parameterValue", Resources.ParameterNullError);
            }

            // Network paths start with two backslashes.
            if (parameterValue.StartsWith(NetworkPathString))
            {
                return true;
            }
            else if (parameterValue.Length >= 3 && parameterValue.Substring(1, 2) == LocalPathString)
            {
                return true;
            }
            return false;
        }

        private string ConvertEscapeCharacters(string parameterValue)
        {
            if (parameterValue == null)
            {
                throw new ArgumentNullException("parameterValue", Resources.ParameterNullError);
            }

            // Paths skip conversion entirely, so "C:\temp" keeps its backslash-t rather than being
            // turned into ControlChars.Tab.
            bool isPath = IsPath(parameterValue);

            // The value starts as one piece, and each pass splits every piece again. Later passes
            // also see the ControlChars pieces from earlier passes, but these contain no backslash
            // or quote and pass through unchanged.
            StringCollection parameterValues = new StringCollection();
            parameterValues.Add(parameterValue);

            if (!isPath)
            {
                parameterValues = ConvertEscapeCharacter(parameterValues, BackChar, BackCharName);
                parameterValues = ConvertEscapeCharacter(parameterValues, CrChar, CrCharName);
                parameterValues = ConvertEscapeCharacter(parameterValues, FormFeedChar, FormFeedCharName);
                parameterValues = ConvertEscapeCharacter(parameterValues, LfChar, LfCharName);
                parameterValues = ConvertEscapeCharacter(parameterValues, NullChar, NullCharName);
                parameterValues = ConvertEscapeCharacter(parameterValues, QuoteChar, QuoteCharName);
                parameterValues = ConvertEscapeCharacter(parameterValues, TabChar, TabCharName);
                parameterValues = ConvertEscapeCharacter(parameterValues, VerticalTabChar, VerticalTabCharName);
            }

            return CleanupParameterValue(parameterValues);
        }

        private StringCollection ConvertEscapeCharacter(StringCollection parameterValues, string escapeChar, string controlCharsMember)
        {
            if (parameterValues == null)
            {
                throw new ArgumentNullException("parameterValues", Resources.ParameterNullError);
            }
            if (string.IsNullOrEmpty(escapeChar))
            {
                throw new ArgumentException("escapeChar", Resources.StringParameterNullOrEmptyError);
            }
            if (string.IsNullOrEmpty(controlCharsMember))
            {
                throw new ArgumentException("controlCharsMember", Resources.StringParameterNullOrEmptyError);
            }

            // Example: escape "\n" applied to the piece "a\nb" splits into "a" and "b" and returns
            // "a", "ControlChars.Lf", "b".
            StringCollection returnValues = new StringCollection();

            // The replacement reference is built once and inserted at every split point.
            string replacementValue = string.Format(CultureInfo.CurrentCulture, ControlCharsFormat, ControlCharsClass, controlCharsMember);

            foreach (string parameterValue in parameterValues)
            {
                // StringSplitOptions.None keeps empty pieces, so each escape still produces one
                // split point even when escapes are adjacent or at either end.
                string[] parameterPieces = parameterValue.Split(new string[] { escapeChar }, StringSplitOptions.None);
                if (parameterPieces.Length > 0)
                {
                    // Empty pieces are dropped, so "\n\n" becomes just two ControlChars.Lf
                    // references. An empty input piece adds nothing at all.
                    if (parameterPieces[0] != string.Empty)
                    {
                        returnValues.Add(parameterPieces[0]);
                    }
                    for (int i = 1; i < parameterPieces.Length; i++)
                    {
                        returnValues.Add(replacementValue);
                        if (parameterPieces[i] != string.Empty)
                        {
                            returnValues.Add(parameterPieces[i]);
                        }
                    }
                }
            }
            return returnValues;
        }

        private string CleanupParameterValue(StringCollection parameterValues)
        {
            if (parameterValues == null)
            {
                throw new ArgumentNullException("parameterValue", Resources.ParameterNullError);
            }

            // Only pieces that are exactly a ControlChars member reference are left unquoted;
            // any other text is quoted.
            Regex regex = new Regex("^" + ControlCharsClass + @"\.\w+$");

            // Copied into an array so each piece can be quoted in place and then joined.
            string[] returnValues = new string[parameterValues.Count];
            parameterValues.CopyTo(returnValues, 0);

            // If every piece was dropped, as for an empty value, the result is the empty literal
            // "".
            if (returnValues.Length == 0)
            {
                return string.Format(CultureInfo.CurrentCulture, QuoteFormat, string.Empty);
            }

            for (int i = 0; i < returnValues.Length; i++)
            {
                // Literal text is wrapped in quotes, while the ControlChars references stay bare
                // so that VB evaluates them.
                if (!regex.IsMatch(returnValues[i]))
                {
                    returnValues[i] = string.Format(CultureInfo.CurrentCulture, QuoteFormat, returnValues[i]);
                }
            }
            // Example: the pieces "a", ControlChars.Lf and "b" are joined into "a" &
            // ControlChars.Lf & "b".
            return string.Join(JoinString, returnValues);
        }

        #endregion
    }
}
