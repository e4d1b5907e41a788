using System.Linq;
using System.Collections.Generic;
using System.Threading.Tasks;

using NationalInstruments.Dfir;
using NationalInstruments.Compiler;
using NationalInstruments.Compiler.SemanticAnalysis;
using NationalInstruments.Core.IO;
using NationalInstruments.SourceModel;
using NationalInstruments.ExecutionFramework;

using HtmlAgilityPack;
using NationalInstruments.ExternalCode.Compiler;
using NationalInstruments.Vireo.Compiler;
using NationalInstruments.VireoTarget.Compiler;
using NationalInstruments.VireoTarget.JSLibrary.SourceModel;

namespace NationalInstruments.VireoTarget.JSLibrary.Compiler
{
    /// <summary>
    /// Transform that does syntax analysis of the Html contained in the dependencies textbox of JSLibrary definitions
    /// It will set build error messages for bad html contained in the JSLibraryDependencyTextBoxNode when compiling
    /// </summary>
    public class JSLibrarySemanticAnalysisTransform : IAsyncDfirTransform
    {
        /// <summary>
        /// Error message attribute name used to store errors where the line number can be found
        /// </summary>
        public static readonly string ErrorLineNumberAttribute = "line";

        /// <summary>
        /// Error message attribute name used to store errors where the column number can be found
        /// </summary>
        public static readonly string ErrorColumnNumberAttribute = "column";

        /// <inheritdoc />
        public Task ExecuteAsync(DfirRoot dfirRoot, CompileCancellationToken cancellationToken)
        {
            // Cancellation is checked only once, before validation starts; validation itself runs
            // to completion.
            Verifier.VerifyArgumentIsNotNull(dfirRoot, nameof(dfirRoot));

            if (cancellationToken.IsCancellationRequested)
                CompileCanceledException.ThrowIt();

            ValidateHTML(dfirRoot, cancellationToken);

            // synchronous for now
            return Task.CompletedTask;
        }

        /// <summary>
        /// Ensure that the text contained in the dependencies textbox is valid HTML.
        /// Sets appropriate compile errors when it is not valid.
        /// </summary>
        /// <param name="graph"></param>
        /// <param name="cancellationToken"></param>
        public void ValidateHTML(DfirRoot graph, CompileCancellationToken cancellationToken)
        {
            // The cast relies on the plugin having set this node type as the non-diagram graph.
            var dependenciesBlock = (JSLibraryDependenciesTextBoxNode) graph.NonDiagramGraph;
            
            var doc = new HtmlDocument();
            // Parse errors are recorded on the document and do not throw, so the checks below
            // still run on the partly parsed tree.
            doc.LoadHtml(dependenciesBlock.ScriptAndLinkDependenciesHtml);

            // Parse errors do not stop the tag checks below, so one document can report both kinds
            // of error.
            if(doc.ParseErrors.Any())
            {
                SetHTMLParseErrors(graph, doc.ParseErrors);
            }

            SetUnsupportedHTMLErrors(graph, doc);
        }

        /// <summary>
        /// Set compile errors on the dfirGraph for content that is not an allowed script or link tag,
        /// for tags with content and for tags missing or referencing an invalid file.
        /// </summary>
        /// <param name="graph">Root graph to set the errors on</param>
        /// <param name="doc">Document whose top level nodes should be checked</param>
        private static void SetUnsupportedHTMLErrors(DfirRoot graph, HtmlDocument doc)
        {
            // Only top-level nodes are checked. A tag nested inside a script or link shows up as
            // content of that tag, not as a separate node.
            foreach (var node in doc.DocumentNode.ChildNodes)
            {
                switch (node.Name)
                {
                    // this captures whitespace and anything outside of valid tags
                    case "#text":

                        // Whitespace between tags is allowed; any other text is an error.
                        SetErrorIfNodeContentIsNotEmpty(graph, node);

                        break;
                    case "script":

                        SetErrorIfNodeContentIsNotEmpty(graph, node);

                        // A missing attribute gives null, which is kept apart from an empty
                        // string, so only a truly absent src is reported.
                        var src = node.GetAttributeValue("src", null);

                        if (src == null)
                        {
                            SetError(graph, VireoTargetErrorMessage.HtmlScriptTagMissingSrcAttributeError, node.Line,
                                node.LinePosition);
                        }

                        // Runs even when src is missing; the null check inside stops a second
                        // error for the same tag.
                        SetErrorIfPathIsInvalid(graph, node, src);

                        break;
                    case "link":

                        SetErrorIfNodeContentIsNotEmpty(graph, node);

                        // A missing attribute gives null, which is kept apart from an empty
                        // string, so only a truly absent href is reported.
                        var href = node.GetAttributeValue("href", null);

                        if (href == null)
                        {
                            SetError(graph, VireoTargetErrorMessage.HtmlLinkTagMissingHrefAttributeError, node.Line,
                                node.LinePosition);
                        }

                        SetErrorIfPathIsInvalid(graph, node, href);

                        break;
                    // this catches all comments
                    case "#comment":
                        // Comments are allowed and produce no error.
                        continue;
                    default:
                        // Any other element, such as a div or style tag, is rejected.
                        SetError(graph, VireoTargetErrorMessage.HtmlNonScriptAndLinkTagError, node.Line,
                            node.LinePosition);

                        break;
                }
            }
        }

        private static void SetErrorIfPathIsInvalid(DfirRoot graph, HtmlNode node, string pathAttributeValue)
        {
            // Values that IsUrl accepts skip the extension check. For a path such as "lib/a.js",
            // only the extension ".js" is passed to IsValidDependencyTarget.
            if (pathAttributeValue != null && !JSLibraryDefinition.IsUrl(pathAttributeValue) &&
                !JSLibraryDependency.IsValidDependencyTarget(LongPath.GetExtension(pathAttributeValue)))
            {
                SetError(graph, VireoTargetErrorMessage.HtmlTagReferencingInvalidFileTypeError, node.Line,
                    node.LinePosition);
            }
        }

        private static void SetErrorIfNodeContentIsNotEmpty(DfirRoot graph, HtmlNode node)
        {
            if (!IsNodeContentEmpty(node))
            {
                // Text nodes and tags get different messages: loose text versus a tag with a body.
                if (node.Name == "#text")
                {
                    SetError(graph, VireoTargetErrorMessage.HtmlTextContentDisallowedError, node.Line, node.LinePosition);

                }
                else
                {
                    SetError(graph, VireoTargetErrorMessage.HtmlTagContainingContentError, node.Line,
                        node.LinePosition);
                }
            }
        }

        private static bool IsNodeContentEmpty(HtmlNode node)
        {
            var innerHtml = node.InnerHtml;

            // Whitespace-only content such as "\n  " counts as empty, so a script tag split across
            // lines is accepted.
            return string.IsNullOrEmpty(innerHtml) || string.IsNullOrEmpty(StringUtilities.RemoveAllWhiteSpace(innerHtml));
        }

        /// <summary>
        /// Set HTML parse errors as compile errors on the dfirGraph. These are for the main issues with
        /// invalid HTML such as opening or closing tags without the other.
        /// </summary>
        /// <param name="graph">Root graph to set the errors on</param>
        /// <param name="parseErrors">List of parse errors to set on the graph</param>
        private static void SetHTMLParseErrors(DfirRoot graph, IEnumerable<HtmlParseError> parseErrors)
        {
            foreach (HtmlParseError parseError in parseErrors)
            {
                var messageDescriptor = LocalizeHtmlParseError(parseError);
                SetError(graph, messageDescriptor, parseError.Line, parseError.LinePosition);
            }
        }

        private static MessageDescriptor LocalizeHtmlParseError(HtmlParseError parseError)
        {
            MessageDescriptor messageDescriptor;
            // Parse error codes not listed here map to the generic MalformedHtml message.
            switch (parseError.Code)
            {
                case HtmlParseErrorCode.CharsetMismatch:
                    messageDescriptor = VireoTargetErrorMessage.HtmlCharsetMismatchParseError;
                    break;
                case HtmlParseErrorCode.EndTagInvalidHere:
                    messageDescriptor = VireoTargetErrorMessage.HtmlEndTagInvalidHereParseError;
                    break;
                case HtmlParseErrorCode.EndTagNotRequired:
                    messageDescriptor = VireoTargetErrorMessage.HtmlEndTagNotRequiredParseError;
                    break;
                case HtmlParseErrorCode.TagNotClosed:
                    messageDescriptor = VireoTargetErrorMessage.HtmlTagNotClosedParseError;
                    break;
                case HtmlParseErrorCode.TagNotOpened:
                    messageDescriptor = VireoTargetErrorMessage.HtmlTagNotOpenedParseError;
                    break;
                default:
                    messageDescriptor = VireoTargetErrorMessage.MalformedHtml;
                    break;
            }
            return messageDescriptor;
        }

        /// <summary>
        /// Helper to set errors with line and column numbers
        /// </summary>
        /// <param name="graph">Dfir to set the error on</param>
        /// <param name="messageDescriptor">Message descriptor of the error to set</param>
        /// <param name="lineNumber">Line number of the error in the html</param>
        /// <param name="columnNumber">Column number of the error in the html</param>
        private static void SetError(DfirRoot graph, MessageDescriptor messageDescriptor, int lineNumber, int columnNumber)
        {
            // Every message from this transform must go through here, because
            // JSLibraryMocReflector.TranslateDfirMessage throws when the line or column attribute
            // is missing.
            var dfirMessage = new DfirMessage(MessageSeverity.Error, BuiltInMessageCategory.Semantic, messageDescriptor);
            dfirMessage.AddAttribute(ErrorLineNumberAttribute, lineNumber);
            // Both values are stored as boxed ints; the reflector unboxes them with (int) casts,
            // so any other numeric type would fail there.
            dfirMessage.AddAttribute(ErrorColumnNumberAttribute, columnNumber);

            // The message is attached to the non-diagram node, whose source model id is the
            // dependencies textbox, so the error points at that textbox.
            DfirMessageHelper.SetDfirMessage(graph.NonDiagramGraph, dfirMessage);
        }
    }
}
