/*
 * Decides whether a piece of text is a plain decimal number for word selection, using a fixed '.'
 * separator whatever the culture, under the same language identifier as the other plain-text
 * services.
 */
namespace NationalInstruments.Restricted.TextCode.Text
{
    internal class DefaultNumberWordFindService : NationalInstruments.TextCode.Text.INumberWordFindService, NationalInstruments.TextCode.SourceModel.INamedLanguageService
    {
        const string NumberPattern = "^[+-]?\\d*((\\.\\d*)?([eE][+-]?\\d+)?)?$";
        
        public char DecimalSeparator
        {
            get
            {
                return '.';
            }
        }

        public string LanguageIdentifier
        {
            get { return "NationalInstruments.PlainText"; }
        }

        /// <summary>
        /// Null or empty text is rejected before any match; otherwise the whole string must match
        /// NumberPattern, e.g. "-3.5e10" and "12" match while "1,5" and "3.5 " do not.
        /// </summary>
        public bool IsNumber(string text)
        {
            if (string.IsNullOrEmpty(text))
            {
                return false;
            }
            var regex = new System.Text.RegularExpressions.Regex(NumberPattern);
            return regex.IsMatch(text);
        }
    }
}
