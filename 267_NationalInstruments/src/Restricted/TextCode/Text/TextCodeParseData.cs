/*
 * Packages a parse result for the QuaneniaSoftware editor. It keeps the parsed snapshot, the
 * parser and the language result, and converts the language errors into editor parse errors once,
 * at construction. Each conversion maps the range, the severity and a classification type.
 * Messages still marked as needing translation are translated, and the translation is written back
 * into the language error. Errors stays null when the result or its error list is null.
 */
using System.Linq;

namespace NationalInstruments.Restricted.TextCode.Text
{
    internal class TextCodeParseData : QuaneniaSoftware.Text.Parsing.IParseData, QuaneniaSoftware.Text.Parsing.IParseErrorProvider
    {
        readonly QuaneniaSoftware.Text.ITextSnapshot _parsedSnapshot;
        readonly NationalInstruments.TextCode.Text.TextCodeParser _parser;
        readonly NationalInstruments.TextCode.Text.IParseResult _parseResult;
        /// <summary>
        /// Built once in the constructor and materialized with ToList, so each conversion,
        /// including any message translation, runs a single time per error.
        /// </summary>
        readonly System.Collections.Generic.IEnumerable<QuaneniaSoftware.Text.Parsing.IParseError> _editorErrors;

        public TextCodeParseData(
            NationalInstruments.TextCode.Text.IParseResult parseResult,
            QuaneniaSoftware.Text.ITextSnapshot snapshot,
            NationalInstruments.TextCode.Text.TextCodeParser languageParser)
        {
            _parseResult = parseResult;
            _parsedSnapshot = snapshot;
            _parser = languageParser;

            // Errors are filtered by file. With no parse context or no storage path every error is
            // kept; otherwise only errors whose File equals the storage path remain. For example,
            // with storage path A, errors from A are kept and errors from B are dropped.
            if (ParseResult != null && ParseResult.ParseErrors != null)
            {
                _editorErrors = ParseResult.ParseErrors.Where(e => (parseResult == null) || (parseResult?.ParseContext == null) || (parseResult.ParseContext.StoragePath == null) || (e.File == parseResult.ParseContext.StoragePath))
                                                        .Select(GetQuaneniaErrorFromLanguageError)
                                                        .ToList();
            }
        }

        public NationalInstruments.TextCode.Text.TextCodeParser Parser
        {
            get { return _parser; }
        }

        public NationalInstruments.TextCode.Text.IParseResult ParseResult
        {
            get { return _parseResult; }
        }

        public System.Collections.Generic.IEnumerable<QuaneniaSoftware.Text.Parsing.IParseError> Errors
        {
            get { return _editorErrors; }
        }

        public QuaneniaSoftware.Text.ITextSnapshot Snapshot
        {
            get { return _parsedSnapshot; }
        }

        /// <summary>
        /// The range's start and end line and column values are copied straight into a
        /// TextPositionRange.
        /// </summary>
        public QuaneniaSoftware.Text.Parsing.IParseError GetQuaneniaErrorFromLanguageError(NationalInstruments.TextCode.Text.IParserError error)
        {
            var errorRange = new QuaneniaSoftware.Text.TextPositionRange(error.Range.StartLine,
                                                                        error.Range.StartColumn,
                                                                        error.Range.EndLine,
                                                                        error.Range.EndColumn);
            // Error and Warning map to the matching editor levels and any other level becomes
            // Information; each of the three then gets its own classification type below, so the
            // Identifier default is replaced in every case.
            var errorLevel = error.Level == NationalInstruments.TextCode.Text.ErrorLevel.Error ? QuaneniaSoftware.Text.Parsing.ParseErrorLevel.Error
                : error.Level == NationalInstruments.TextCode.Text.ErrorLevel.Warning ? QuaneniaSoftware.Text.Parsing.ParseErrorLevel.Warning : QuaneniaSoftware.Text.Parsing.ParseErrorLevel.Information;
            QuaneniaSoftware.Text.IClassificationType errorClassificationType = QuaneniaSoftware.Text.ClassificationTypes.Identifier;

            switch (errorLevel)
            {
                case QuaneniaSoftware.Text.Parsing.ParseErrorLevel.Error:
                    errorClassificationType = QuaneniaSoftware.Text.ClassificationTypes.SyntaxError;
                    break;

                case QuaneniaSoftware.Text.Parsing.ParseErrorLevel.Warning:
                    errorClassificationType = QuaneniaSoftware.Text.ClassificationTypes.Warning;
                    break;

                case QuaneniaSoftware.Text.Parsing.ParseErrorLevel.Information:
                    errorClassificationType = QuaneniaSoftware.Text.ClassificationTypes.OtherError;
                    break;
            }

            // We create our own ParserError since QuaneniaSoftware.Text.Parsing.Implementation.ParserError doesn't allow us to
            // overwrite the ClassificationType.
            var errorMessage = error.ErrorMessage;

            // If IsErrorMessageTranslatedNeeded has been set to true, then ErrorMessage does not contain a valid
            // translation and we have to translate the error message on demand. This is needed in Linux, since
            // translation of messages needs to happen on the UI Thread there.
            if (error.IsErrorMessageTranslatedNeeded)
            {
                var textCodeErrorMessage = error.TextCodeParserErrorMessage;
                var messageDescriptorTranslator = textCodeErrorMessage.ErrorTextProvider;
                var stringBuilder = new System.Text.StringBuilder();

                stringBuilder.Append(messageDescriptorTranslator.TranslateError(textCodeErrorMessage.Descriptor));

                // Each attribute is appended on its own line as "title: value", with both parts
                // translated through the error's own text provider and the descriptor's resource
                // dictionary name.
                if (textCodeErrorMessage.Attributes != null)
                {
                    foreach (var kvp in textCodeErrorMessage.Attributes)
                    {
                        string attributeKey = messageDescriptorTranslator.TranslateAttributeTitle(textCodeErrorMessage.Descriptor.ResourceDictionaryName, kvp.Key);
                        string attributeValue = messageDescriptorTranslator.TranslateAttributeValue(textCodeErrorMessage.Descriptor.ResourceDictionaryName, kvp.Key, kvp.Value);

                        stringBuilder.AppendLine();
                        stringBuilder.Append(attributeKey);
                        stringBuilder.Append(": ");
                        stringBuilder.Append(attributeValue);
                    }

                    errorMessage = stringBuilder.ToString();
                    // Storing the translation and clearing the flag lets later conversions of the
                    // same error use the stored message without translating again.
                    error.ErrorMessage = errorMessage;

                    error.IsErrorMessageTranslatedNeeded = false;
                }
            }

            // Setting ClassificationType in the initializer carries the level-based classification
            // into the editor error.
            var parserError = new QuaneniaSoftware.Text.Parsing.Implementation.ParseError(errorLevel,
                                                                                         errorMessage,
                                                                                         errorRange)
            {
                ClassificationType = errorClassificationType
            };

            return parserError;
        }
    }
}
