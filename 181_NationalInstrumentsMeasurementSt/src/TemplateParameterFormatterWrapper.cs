/*
 * A concrete formatter for any LanguageType whose four generators return empty strings, leaving
 * only the shared base behaviour active: reference resolution, value and array rendering, and
 * indentation. Casts use the "(type)expression" pattern, and string literals pass through
 * unchanged. The three new protected members forward to the base methods and behave the same.
 */
namespace NationalInstruments.MeasurementStudio.AssistantFramework.CodeGeneration
{
    #region TemplateParameterFormatterWrapper Class

    internal class TemplateParameterFormatterWrapper : TemplateParameterFormatter
    {
        #region Constructors

        public TemplateParameterFormatterWrapper(bool insertTabs, short tabSize, LanguageType language)
            : base(insertTabs, tabSize, language)
        {
        }

        #endregion

        #region Private Members

        protected override string LinkParameterCastFormat
        {
            get
            {
                return "({0}){1}";
            }
        }

        /// <summary>
        /// Unlike the C# formatter, this does not reject null and returns it as is.
        /// </summary>
        protected override string FormatParameterStringValue(string parameterValue)
        {
            return parameterValue;
        }

        public override string GenerateSignature(Template template)
        {
            return string.Empty;
        }

        public override string GenerateArguments(Recipe recipe)
        {
            return string.Empty;
        }

        public override string GenerateDeclarations(Template template, int indentationLevel)
        {
            return string.Empty;
        }

        public override string GenerateCall(Template template, int indentationLevel)
        {
            return string.Empty;
        }

        new protected object GetParameter(TemplateParameter parameter)
        {
            return base.GetParameter(parameter);
        }

        new protected string RemoveEndQuotes(string parameterValue)
        {
            return base.RemoveEndQuotes(parameterValue);
        }

        new protected string GetPropertyParameterName(TemplateParameter parameter)
        {
            return base.GetPropertyParameterName(parameter);
        }

        #endregion
    }

    #endregion
}
