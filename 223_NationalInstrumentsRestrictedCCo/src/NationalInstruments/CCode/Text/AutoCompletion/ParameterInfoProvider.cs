/*
 * Builds the parameter tooltip for a C function call around the caret. GetParameterInfoItems
 * positions the token reader and drops invocations that don't look like calls. ParseFunctionCall
 * then walks backward to find the called function's name and the zero-based index of the argument
 * being typed. The name is looked up in HelpInfo, and one HTML item is yielded with the signature,
 * the current parameter in bold, and the help text.
 */
using System.Collections.Generic;
using System.Linq;
using System.Text;
using NationalInstruments.Composition;
using NationalInstruments.Restricted.CCode.Text.AutoCompletion;
using NationalInstruments.Restricted.CCode.Text.Lexing;
using NationalInstruments.TextCode.Text;
using NationalInstruments.TextCode.Text.AutoCompletion;

namespace NationalInstruments.CCode.Text.AutoCompletion
{
    public class ParameterInfoProvider : ITextCodeParameterInfoProvider
    {
        private HelpInfo _helpInfo;

        public ParameterInfoProvider(ICompositionHost host)
        {
            _helpInfo = new HelpInfo(host);
        }

        /// <summary>
        /// Start offset of the function name token. It is assigned only when an item is yielded, so
        /// it is null before the first success and keeps the previous call's value after an early
        /// exit.
        /// </summary>
        public int? TokenStartOffset
        {
            get;
            private set;
        }

        public IEnumerable<ITextCodeParameterInfoItem> GetParameterInfoItems(IParseResult parseResult,
            ITextCodeTokenReader reader, InvokeReason invokeReason)
        {
            if (invokeReason == InvokeReason.CharacterDeleted)
            {
                // Turning this off becuse it isn't particularly useful and slows down your typing a lot. Also it isn't consistent with the default CVI editor.
                yield break;
            }

            reader.GoToCurrentTokenStart();

            var calleeToken = reader.PeekTokenReverse();
            if (calleeToken == null)
            {
                // callee reached start of the document, probably it is not a call, just a random parentheses
                yield break;
            }

            // do not show parameter info immediately when '(' is typed for grouping parentheses, only
            // for function calls
            if (invokeReason == InvokeReason.Typing)
            {
                // When triggered by typing, the preceding token must be a '(' or ',' operator. The
                // comma lets the tooltip appear as each new argument starts; any other preceding
                // token ends the request.
                if (!(calleeToken.LexicalState is DefaultStateLexer)
                  || calleeToken.Id != (int)DefaultStateLexer.TokenIds.Operator
                  || !(calleeToken.TokenText == "("
                    || calleeToken.TokenText == ","))
                {
                    yield break;
                }
            }

            int paramIndex;
            var functionNameToken = ParseFunctionCall(reader, out paramIndex);
            if (functionNameToken == null)
            {
                yield break;
            }

            string functionName = functionNameToken.TokenText;

            // The 'as' cast gives null both when the lookup returns nothing and when the entry is
            // not a FunctionHelpInfo, and either case yields no item.
            var helpInfo = _helpInfo.GetDeclarationHelpInfo(functionName) as FunctionHelpInfo;
            if (helpInfo == null)
            {
                yield break;
            }


            StringBuilder builder = new StringBuilder();

            builder.Append("<span>");
            builder.Append(helpInfo.ReturnType);
            builder.Append(" ");
            builder.Append(helpInfo.Name);
            builder.Append("(");

            int i = 0;
            int count = helpInfo.Parameters.Count();
            ParameterHelpInfo paramHelpInfo = null;

            // Bolds the parameter whose position equals paramIndex and keeps it for the detail
            // line. If paramIndex is past the last parameter, for example a fourth argument to a
            // three-parameter function, nothing is bolded and paramHelpInfo stays null.
            foreach (ParameterHelpInfo param in helpInfo.Parameters)
            {
                if (i == paramIndex)
                {
                    // Bold the current param
                    builder.Append("<b>");
                    paramHelpInfo = param;
                }

                builder.Append(param.Declaration);

                if (i == paramIndex)
                {
                    builder.Append("</b>");
                }

                if (i < count - 1)
                {
                    builder.Append(", ");
                }

                i++;
            }

            builder.Append(");<br/><br/>");
            builder.Append(TextCodeAutoCompletionHelper.EscapeHtmlString(helpInfo.Help));
            if (!string.IsNullOrEmpty(helpInfo.ReturnValueHelp))
            {
                builder.Append("<br/>");
                builder.Append("Return Value: ");
                builder.Append(TextCodeAutoCompletionHelper.EscapeHtmlString(helpInfo.ReturnValueHelp));
            }

            if (paramHelpInfo != null)
            {
                builder.Append("<br/><b>");
                builder.Append(paramHelpInfo.Declaration);
                builder.Append("</b>: ");
                builder.Append(TextCodeAutoCompletionHelper.EscapeHtmlString(paramHelpInfo.Help));
            }

            builder.Append("</span>");

            TokenStartOffset = functionNameToken.StartOffset;

            yield return new ParameterInfoItem(builder.ToString(), true);
        }

        /// <summary>
        /// Walks tokens backward from the one before the reader's current token and returns the
        /// identifier directly before an unmatched '(', with only whitespace or newlines allowed
        /// between them. It returns null if the snapshot start is reached first. On success the
        /// reader is left on the returned token.
        /// </summary>
        private ITextCodeToken ParseFunctionCall(ITextCodeTokenReader reader, out int paramIndex)
        {
            paramIndex = 0;

            bool inParens = false;
            // Going backward, each '(' raises parenCount and each ')' lowers it, so it turns
            // positive only when the scan passes the '(' that encloses the caret.
            int parenCount = 0;

            reader.ReadTokenReverse();

            while (reader.Token != null)
            {
                if (reader.Token.LexicalState is DefaultStateLexer)
                {
                    switch ((DefaultStateLexer.TokenIds)reader.Token.Id)
                    {
                        case DefaultStateLexer.TokenIds.Default:
                        case DefaultStateLexer.TokenIds.Newline:
                            break;
                        case DefaultStateLexer.TokenIds.Operator:
                            switch (reader.Token.TokenText)
                            {
                                case "(":
                                    inParens = true;
                                    parenCount++;
                                    break;
                                case ")":
                                    inParens = false;
                                    parenCount--;
                                    break;
                                case ",":
                                    // Commas are counted only at parenCount 0 or above; inside an
                                    // already closed nested call parenCount is negative, so those
                                    // commas are skipped.
                                    if (parenCount >= 0)
                                    {
                                        paramIndex++;
                                    }
                                    inParens = false;
                                    break;
                                default:
                                    inParens = false;
                                    break;
                            }
                            break;
                        case DefaultStateLexer.TokenIds.Identifier:
                            // Trace for 'foo(a, bar(b, c), ' read backward: the last ',' makes the
                            // index 1 and ')' makes parenCount -1. The comma between b and c is
                            // skipped, and bar's '(' brings parenCount back to 0, so bar is not
                            // taken. The next ',' makes the index 2, and the '(' raises parenCount
                            // to 1, so foo is returned with index 2.
                            if (inParens && parenCount > 0)
                            {
                                // We have a FunctionName followed by (
                                return reader.Token;
                            }
                            inParens = false;
                            break;
                        default:
                            inParens = false;
                            break;
                    }
                }
                else
                {
                    // Tokens from other lexical states, such as comments or strings, also clear
                    // inParens, so a '(' separated from the name by one of them is not matched.
                    inParens = false;
                }

                if (reader.IsAtSnapshotStart)
                {
                    break;
                }

                reader.ReadTokenReverse();
            }

            return null;
        }
    }
}
