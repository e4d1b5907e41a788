using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Antlr.Runtime;
using Antlr.Runtime.Tree;

namespace NationalInstruments.ConfigurationUI.FormulaAnalyzer
{
    /// <summary>
    /// Contains helper methods for syntax diagnostics
    /// </summary>
    public static class SyntaxDiagnosticMessageHelper
    {
        /// <summary>
        /// This helper method checks if the set contains errors (non-zero error codes)
        /// </summary>
        /// <param name="messages">Set of messages.</param>
        public static bool ContainsError(this IList<ISyntaxDiagnosticMessage> messages)
        {
            // An empty list gives false. A null list throws.
            return messages.Any(item => ErrorCodeHelper.IsError(item.ErrorCode));
        }
    }

    /// <summary>
    /// Base class for syntax diagnostic message
    /// </summary>
    public abstract class SyntaxDiagnosticMessageBase : ISyntaxDiagnosticMessage
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="SyntaxDiagnosticMessageBase"/> class.
        /// </summary>
        /// <param name="code">Error code for the message.</param>
        /// <param name="attributes">Dictionary that holds additional attributes like identifier name in the message.</param>
        protected SyntaxDiagnosticMessageBase(int code, IDictionary<ErrorMessageAttributes, object> attributes)
        {
            // A null attributes dictionary becomes an empty one, so lookups never need a null
            // check. A non-null dictionary is stored as given.
            Attributes = attributes ?? new Dictionary<ErrorMessageAttributes, object>();
            ErrorCode = code;
        }

        /// <summary>
        /// Gets the error code.
        /// </summary>
        public int ErrorCode { get; }

        /// <summary>
        /// Gets or sets the line number of the message.
        /// </summary>
        public int Line { get; protected set; }

        /// <summary>
        /// Gets or sets the char position of the message
        /// </summary>
        public int Column { get; protected set; }

        /// <summary>
        /// Gets the start index of the message
        /// </summary>
        public int StartIndex { get; protected set; }

        /// <summary>
        /// Gets the stop index of the message
        /// </summary>
        public int StopIndex { get; protected set; }

        /// <summary>
        /// Gets the attributes of the message
        /// </summary>
        public IDictionary<ErrorMessageAttributes, object> Attributes { get; }

        /// <summary>
        /// Tries the get attribute from the dictionary.
        /// </summary>
        /// <param name="key">The key of the attribute.</param>
        /// <param name="value">The returned value corresponding to the key.</param>
        public bool TryGetAttribute(ErrorMessageAttributes key, out object value)
        {
            return Attributes.TryGetValue(key, out value);
        }

        /// <summary>
        /// This method is used to recursively traverse to the leftmost token in the tree. 
        /// This is used to find highlight position fails because node returned only provide their parent start index and 
        /// stop index instead of its children
        /// </summary>
        /// <param name="tree">Tree object</param>
        /// <returns> leftmost token</returns>
        protected static CommonToken GetLeftMostToken(CommonTree tree)
        {
            // Follows the first child down to a leaf. Every child must be a CommonTree and every
            // leaf token a CommonToken.
            if(tree.ChildCount > 0)
            {
                return GetLeftMostToken((CommonTree)tree.Children[0]);                
            }
            return (CommonToken) tree.Token;
        }

        /// <summary>
        /// This method is used to recursively traverse to the rightmost token in the tree. 
        /// </summary>
        /// <param name="tree">Tree object</param>
        /// <returns> rightmost token</returns>
        protected static CommonToken GetRightMostToken(CommonTree tree)
        {
            if (tree.ChildCount > 0)
            {
                return GetRightMostToken((CommonTree)tree.Children[tree.ChildCount - 1]);
            }
            return (CommonToken)tree.Token;
        }

        /// <summary>
        /// Sets the error position from -1, -1 to actual startIndex and stopIndex
        /// for highlighting purpose
        /// </summary>
        /// <param name="recognitionException">Thrown by Antlr.</param>
        protected void SetRecognitionErrorPosition(RecognitionException recognitionException)
        {
            // Line and Column always come from the exception. Only the highlight range below
            // varies.
            Line = recognitionException.Line;
            Column = recognitionException.CharPositionInLine;
            object value;

            // the highest priority for highlight
            if (Attributes.TryGetValue(ErrorMessageAttributes.ErrorSourceToken, out value))
            {
                // The stored value must be a CommonToken, or this cast throws.
                var commonToken = (CommonToken) value;
                StartIndex = commonToken.StartIndex;
                StopIndex = commonToken.StopIndex;
                return;
            }

            // this happens when "'" appears anywhere in the formula
            if (Attributes.TryGetValue(ErrorMessageAttributes.SingleCharacterIndex, out value))
            {
                var charIndex = (int) value;

                // Start equals stop, so the highlight is one character wide.
                StartIndex = StopIndex = charIndex;
                return;
            }

            if (recognitionException.Token != null)
            {
                // The exception token must be a CommonToken.
                StartIndex = ((CommonToken) recognitionException.Token).StartIndex;
                StopIndex = ((CommonToken)recognitionException.Token).StopIndex;
            }
            else
            {
                // With no token, the input position marks a single character.
                StartIndex = recognitionException.Index;
                StopIndex = recognitionException.Index;
            }
        }

        /// <summary>
        /// Generate an error message with position string in it. 
        /// </summary>
        /// <param name="formula">The formula string in C# or VB.Net.</param>
        public string BuildDescriptionWithPositionInfo(string formula)
        {
            var description = BuildDescription();
            // A negative StartIndex means there is no position, so only the description is
            // returned.
            if (StartIndex < 0)
            {
                return description;
            }
            var coloredFormula = MarkPositionInFormulaString(formula);
            var positionInfo = string.Format(System.Globalization.CultureInfo.CurrentCulture, Resources.LocalizedStrings.MessageFormulaPosition, coloredFormula);
            return string.Format(System.Globalization.CultureInfo.CurrentCulture, "{0} {1}", description, positionInfo);
        }

        /// <summary>
        /// This method will color the error position in the formula string so we can easily identify what we are looking 
        /// for.
        /// </summary>
        internal string MarkPositionInFormulaString(string formula)
        {
            var sb = new StringBuilder();
            // The loop runs one step past the end so markers at index formula.Length still appear:
            // for "a+" with both indexes at 2, the result is "a+>>><<<".
            for (int i = 0; i < formula.Length + 1; ++i)
            {
                if (i == StartIndex)
                {
                    sb.Append(">>>");
                }
                if (i < formula.Length)
                {
                    sb.Append(formula[i]);
                }
                // StopIndex is inclusive, so "<<<" follows that character. For "res * 2" with both
                // indexes at 4, the result is "res >>>*<<< 2".
                if (i == StopIndex)
                {
                    sb.Append("<<<");
                }
            }

            return sb.ToString();
        }

        /// <summary>
        /// Convenience method if derived classes need to obtain the identifier name from attributes.
        /// </summary>
        protected string GetIdentifierNameFromAttributes => GetStringValueFromAttributesByKey(ErrorMessageAttributes.IdentifierName);

        /// <summary>
        /// Convenience method if derived classes need to obtain the operator from attributes.
        /// </summary>
        protected string GetOperatorFromAttributes => GetStringValueFromAttributesByKey(ErrorMessageAttributes.Operator);

        /// <summary>
        /// Convenience method if derived classes need to obtain the expected data type from attributes.
        /// </summary>
        protected string GetExpectedTypeFromAttributes => GetStringValueFromAttributesByKey(ErrorMessageAttributes.ExpectedType);

        /// <summary>
        /// Convenience method if derived classes need to obtain the actual data type from attributes.
        /// </summary>
        protected string GetActualTypeFromAttributes => GetStringValueFromAttributesByKey(ErrorMessageAttributes.ActualType);


        private string GetStringValueFromAttributesByKey(ErrorMessageAttributes key)
        {
            object value;
            // A missing value or a non-string value gives an empty string, never null.
            return Attributes.TryGetValue(key, out value) && value is string ? (string)value : string.Empty;
        }

        /// <summary>
        /// Describes the error message.
        /// </summary>
        public abstract string BuildDescription();

        /// <summary>
        /// Gets the string version of message description.
        /// </summary>
        public override string ToString()
        {
            // Holds no position marks; BuildDescriptionWithPositionInfo adds them.
            return BuildDescription();
        }

    }
}
