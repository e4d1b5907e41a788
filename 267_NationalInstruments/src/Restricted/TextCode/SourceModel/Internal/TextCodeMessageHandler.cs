/*
 * Filters compiler messages raised for text code nodes, and either passes them on, rewrites them
 * or consumes them. Messages that are not CompilerMessageCreator instances, and compiler messages
 * of other kinds, come back unchanged. Action messages carry data for the reporting node rather
 * than text for the user: they update the node's input and output terminal lists or its parse
 * data, and then return null. Semantic ErrorInTextCode messages are rebuilt as
 * TextCodeMessageCreator with a translated description and a location string. As a shared MEF
 * part, one instance and its injected translator serve every caller.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using NationalInstruments.Compiler;
using NationalInstruments.Compiler.SemanticAnalysis;
using NationalInstruments.Core;
using NationalInstruments.Restricted.TextCode.Editor.Dfir.Internal;
using NationalInstruments.Restricted.TextCode.Text;
using NationalInstruments.SourceModel;
using NationalInstruments.TextCode.Dfir;
using NationalInstruments.TextCode.Editor.SourceModel.Internal;
using NationalInstruments.TextCode.SourceModel;

namespace NationalInstruments.Restricted.TextCode.SourceModel.Internal
{
    /// <summary>
    /// MEF component to handle text code editor messages (detagging, converting, whatever)
    /// </summary>
    [Export]
    [PartCreationPolicy(CreationPolicy.Shared)]
    internal class TextCodeMessageHandler
    {
        /// <summary>
        /// MEF supplies the translator; it is used to turn raw message attribute values into
        /// display text.
        /// </summary>
        [ImportingConstructor]
        public TextCodeMessageHandler(IMessageDescriptorTranslator errorTextProvider)
        {
            ErrorTextProvider = errorTextProvider;
        }

        /// <summary>
        /// Translator for message attribute values
        /// </summary>
        public IMessageDescriptorTranslator ErrorTextProvider { get; }

        /// <summary>
        /// Function to handle the messages
        /// </summary>
        /// <param name="message">The message to detag</param>
        /// <param name="subpartId">the subpart ID, if any</param>
        /// <returns>The resulting message.</returns>
        public MessageCreator HandleMessage(MessageCreator message, string subpartId)
        {
            var newMessage = message as CompilerMessageCreator;
            if (newMessage == null)        // note: our implementation knows nothing about other implementations
            {
                // Messages of any other type are returned as given.
                return message;
            }   
            // Action messages are applied to the node right away, and returning null leaves no
            // message to report.
            if (newMessage.Category == TextNodeMessageKeys.ActionMessage)
            {
                HandleActionMessage(newMessage);
                return null;
            }
            // Only messages that pass IsCodeErrorMessage are rebuilt; every other compiler message
            // is returned unchanged.
            return IsCodeErrorMessage(newMessage) ? HandleCodeError(newMessage) : message;
        }

        private bool IsCodeErrorMessage(CompilerMessageCreator message)
        {
            // All three conditions must hold: a non-null message, the Semantic category and the
            // ErrorInTextCode descriptor.
            return message != null &&
                   message.Category == BuiltInMessageCategory.Semantic &&
                   message.Descriptor == TextNodeMessageId.ErrorInTextCode;
        }

        private MessageCreator HandleCodeError(CompilerMessageCreator message)
        {
            // Useful code for debugging, when one needs to remove the messages from the compiler tests
            var container = message.MessageOriginContainer as DfirMessageOriginContainer;
            if (container?.Origin?.DfirRoot != null)
            {
                var reflectionContext = DfirReflectionUtilities.GetActiveReflector(container.Origin.DfirRoot);
                if (reflectionContext != null)
                {
                    var type = reflectionContext.GetType();
                }
            }
            // Each value stays null when the message lacks that attribute, which the asserts after
            // the loop check for.
            string description = null;
            string lineNumber = null;
            string linePosition = null;
            // If an attribute name appears twice, the later value overwrites the earlier one.
            foreach (var attribute in message.Attributes)
            {
                if (attribute.Name == TextNodeMessageKeys.LineNumber)
                {
                    // Values are translated against the descriptor's own resource dictionary, so
                    // the text matches the message's source.
                    lineNumber = ErrorTextProvider.TranslateAttributeValue(message.Descriptor.ResourceDictionaryName, attribute.Name, attribute.Value);
                }
                else if (attribute.Name == TextNodeMessageKeys.LinePosition)
                {
                    linePosition = ErrorTextProvider.TranslateAttributeValue(message.Descriptor.ResourceDictionaryName, attribute.Name, attribute.Value);
                }
                else if (attribute.Name == TextNodeMessageKeys.Description)
                {
                    description = ErrorTextProvider.TranslateAttributeValue(message.Descriptor.ResourceDictionaryName, attribute.Name, attribute.Value);
                }
                else
                {
                    // Any other attribute is expected to be the text range, which is not
                    // translated and reaches the new message only through message.Attributes.
                    Log.Assert(0x184FB1D3U, attribute.Name == TextNodeMessageKeys.TextRange, "unrecognized message attribute");
                }
            }
            Log.Assert(0x358A65C3, !string.IsNullOrEmpty(description), "we should get a description");
            Log.Assert(0x7E0664A3u, !string.IsNullOrEmpty(lineNumber), "we should get a line number");
            Log.Assert(0xD7447C73, !string.IsNullOrEmpty(linePosition), "we should get a line position");
            // Line number and position are combined into the single location text that the rebuilt
            // message carries.
            var locationPart = TextCodeCompilerMessage.GetLocationString(lineNumber, linePosition);
            // The rebuilt creator copies every field of the original and adds the translated
            // description and location; the attribute list still holds the raw, untranslated
            // values.
            return new TextCodeMessageCreator(
                                message.ReportingElement,
                                message.OriginatingSource,
                                message.MessageOriginContainer,
                                message.Severity,
                                message.Category,
                                message.Phase,
                                message.Descriptor,
                                description,
                                locationPart,
                                message.Attributes,
                                message.CompileSpecification,
                                message.Redirector);
        }

       

        private void HandleActionMessage(CompilerMessageCreator message)
        {
            var node = message.ReportingElement;
            // The parameter is taken from the first attribute with the action-parameter name, and
            // below it is cast to the type that matches the descriptor.
            var param = message.Attributes.FirstOrDefault(kvp => kvp.Name == TextNodeMessageKeys.ActionMessageParameter).Value;
            if (message.Descriptor == TextNodeMessageId.TerminalsAvailable)
            {
                // Terminal updates apply only to TextCodeNode; for any other reporting element
                // this message is dropped without effect.
                if (node is TextCodeNode textCodeNode)
                {
                    var availableVariables = (AvailableVariablesMessageParameter)param;
                    UpdateAvailableTerminals(textCodeNode, availableVariables);
                }
            }
            else if (message.Descriptor == TextNodeMessageId.ParseResultAvailable)
            {
                var parseResult = (ParseResultMessageParameter)param;
                // Unlike the terminal branch, this cast is unchecked, so the reporting element
                // must implement ITextCodeContentDocumentProvider or an InvalidCastException is
                // thrown.
                UpdateParseResult((ITextCodeContentDocumentProvider)node, parseResult);
            }
        }

        private static void UpdateAvailableTerminals(TextCodeNode node, AvailableVariablesMessageParameter parameter)
        {
            // Each list is replaced only when its contents or order differ, so an unchanged list
            // is not cleared and refilled.
            if (!node.AvailableInputVariables.SequenceEqual(parameter.AvailableInputs))
            {
                node.AvailableInputVariables.Clear();
                node.AvailableInputVariables.AddRange(parameter.AvailableInputs);
            }
            if (!node.AvailableOutputVariables.SequenceEqual(parameter.AvailableOutputs))
            {
                node.AvailableOutputVariables.Clear();
                node.AvailableOutputVariables.AddRange(parameter.AvailableOutputs);
            }
        }

        private static void UpdateParseResult(ITextCodeContentDocumentProvider content, ParseResultMessageParameter parameter)
        {
            TextCodeParseData parseData = null;
            // When the referenced file is loaded, the content document takes in the parse result
            // and its own parse data is reused.
            if (content.ReferencedFileLoaded)
            {
                content.TextCodeContentDocument.UpdateParseDataFromParseResult(parameter);
                parseData = content.TextCodeContentDocument.TextCodeParseData;
            }
            // If the file is not loaded, or the document's data is null, parse data is built from
            // the parameter's result, snapshot and parser.
            parseData = parseData ?? new TextCodeParseData(parameter.ParseResult, parameter.Snapshot, parameter.Parser);
            // In both cases the provider receives non-null parse data.
            content.UpdateParseData(parseData);
        }
    }
}
