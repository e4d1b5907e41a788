using System;
using System.Collections.Generic;
using Antlr.Runtime;
using Antlr.Runtime.Tree;

namespace NationalInstruments.ConfigurationUI.FormulaAnalyzer
{
    /// <summary>
    /// Contains helpful methods that are used for converting antlr exceptions into formula ISyntaxDiagnosticMessages
    /// </summary>
    public static class AntlrSourceExceptionHelper
    {
        /// <summary>
        /// A delegate for creating an ISyntaxDiagnosticMessage. It's used with the HandleLexerException or HandleParserExceptions methods
        /// </summary>
        /// <param name="errorCode">Error Code</param>
        /// <param name="recognitionException">The recognition exception.</param>
        /// <param name="attributes">Dictionary of attributes.</param>
        public delegate ISyntaxDiagnosticMessage MessageCreator(int errorCode, RecognitionException recognitionException, Dictionary<ErrorMessageAttributes, object> attributes);

        /// <summary>
        /// Convert Lexer exceptions from antlr into syntax errors that the formula editor expects.
        /// </summary>
        /// <param name="recognitionException">The antlr recognition exception</param>
        /// <param name="lexer">The antlr lexer</param>
        /// <param name="messageCreator">Delegate to a method that creates ISyntaxDiagnosticMessage from error code</param>
        public static ISyntaxDiagnosticMessage HandleLexerException(RecognitionException recognitionException,
            IFormulaLexer lexer, MessageCreator messageCreator)
        {
            //set to general error first.
            int errCode = 1;
            // Left empty for the general error. The message creator reads positions and names from
            // these entries.
            var attributes = new Dictionary<ErrorMessageAttributes, object>();

            //specific mismatched token handling
            var mismatchException = recognitionException as MismatchedTokenException;
            if (mismatchException != null)
            {
                // The lexer must derive from the ANTLR Lexer class, or this cast throws.
                var expecting = ((Lexer)lexer).GetCharErrorDisplay(mismatchException.Expecting);
                attributes[ErrorMessageAttributes.IdentifierName] = expecting;
                
                // for the error from the lexer we need to set StartIndex for error highlighting
                // " CharPositionInLine doesn't point to the beginning of the problem we needed
                if (expecting == "'''")
                {
                    // A single-character highlight at the start of the current token.
                    attributes[ErrorMessageAttributes.SingleCharacterIndex] = lexer.CurrentTokenStart;
                }
                else
                {
                    // The column within the line is stored as the character index; the two agree
                    // for a formula on a single line.
                    attributes[ErrorMessageAttributes.SingleCharacterIndex] = mismatchException.CharPositionInLine;
                }
                // Lexer codes stay inside 1..9, the ErrorLexerStart range.
                errCode = 2;
            }

            //otherwise handle as general error
            return messageCreator(errCode, recognitionException, attributes);
        }

        /// <summary>
        /// Convert Parser exceptions from antlr into syntax errors that the formula editor expects.
        /// </summary>
        /// <param name="recognitionException">The antlr recognition exception</param>
        /// <param name="formulaParser">The antlr formula parser</param>
        /// <param name="messageCreator">Delegate to a method that creates ISyntaxDiagnosticMessage from error code</param>
        /// <returns>ISyntaxDiagnosticMessage object.</returns>
        public static ISyntaxDiagnosticMessage HandleParserExceptions (RecognitionException recognitionException, Parser formulaParser, MessageCreator messageCreator)
        {
            //set to general error first.
            int errCode = 12;
            var attributes = new Dictionary<ErrorMessageAttributes, object>();

            //specific mismatched token handling
            var mismatchException = recognitionException as MismatchedTokenException;
            if (mismatchException != null)
            {
                // UnwantedTokenException and MissingTokenException both derive from
                // MismatchedTokenException, so they must be tested before the general else branch.
                if (mismatchException is UnwantedTokenException)
                {
                    //unexpected token, e.g. res * 2 * *3
                    var unwantedTokenException = (UnwantedTokenException)mismatchException;
                    // Parser codes stay inside 10..99: 10 for missing, 11 for expected, 12 for
                    // general, 13 for unwanted.
                    errCode = 13;
                    // ErrorSourceToken takes priority over every other position source when the
                    // highlight is placed.
                    attributes[ErrorMessageAttributes.ErrorSourceToken] = unwantedTokenException.UnexpectedToken;
                }
                else if (mismatchException is MissingTokenException)
                {
                    //tokens are missing at the begining or end of the formula, e.g. * res * 23 =2)
                    errCode = 10;
                    //it has no specific token if it stops at the end of formula
                    if (mismatchException.Token != null)
                    {
                        // Without a token, the position falls back to the exception's own Token or
                        // Index.
                        attributes[ErrorMessageAttributes.ErrorSourceToken] = mismatchException.Token;
                    }
                   
                }
                else
                {
                    //handle expected tokens, e.g. res + 2) and 23 + a23a2) will both stop at ")" and report
                    //expecting Expr and EOF respectively
                    errCode = 11;
                    // Expecting is a token type used as an index into the parser's TokenNames
                    // table.
                    var expectedToken = mismatchException.Expecting == TokenTypes.EndOfFile
                        ? "EOF"
                        : formulaParser.TokenNames[mismatchException.Expecting];
                    attributes[ErrorMessageAttributes.IdentifierName] = expectedToken;
                }
            }

            return messageCreator(errCode, recognitionException, attributes);
        }
    }
}
