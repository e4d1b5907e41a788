using NationalInstruments.ConfigurationUI;
using NationalInstruments.ConfigurationUI.Controls;

namespace NationalInstruments.Restricted.Lumberjack.Providers.CalculatedChannel.Formula.AutoCompletion
{
    /// <summary>
    /// Represents the completion provider for the formula editor control.
    /// </summary>
    public class FormulaCompletionProvider : FormulaCompletionProviderBase
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="FormulaCompletionProvider"/>.
        /// </summary>
        /// <param name="dataService">Provides access to the available channels for the formula.</param>
        public FormulaCompletionProvider(IFormulaDataService dataService)
            :base(dataService)
        {
        }

        /// <summary>
        /// Gets the characters used to trigger IntelliPrompt for the expression language.
        /// </summary>
        protected override string CharactersToOpenOn
        {
            get
            {
                // This is a regex character class: any letter, a quote or an opening parenthesis
                // opens completion.
                return "\\p{L}'\\(";
            }
        }

        /// <summary>
        /// Gets the characters used to auto-insert the closing delimiter for the expression language.
        /// </summary>
        protected override string CharactersToCloseOn
        {
            get
            {
                // The quote is the channel name delimiter and must match ChannelNameDelimiter.
                return "'";
            }
        }

        /// <summary>
        /// Gets the characters used to delimit function chooser selections to the source code editor for the expression
        /// language.
        /// </summary>
        protected override string CharactersThatDelimitCompletionSelection
        {
            get
            {
                // A quote, an opening parenthesis or whitespace commits the selected completion.
                return CharactersToCloseOn + "\\(\\s";
            }
        }

        /// <summary>
        /// Gets the character to use to delimit channel names.
        /// </summary>
        protected override char ChannelNameDelimiter
        {
            get
            {
                return '\'';
            }
        }
    }
}
