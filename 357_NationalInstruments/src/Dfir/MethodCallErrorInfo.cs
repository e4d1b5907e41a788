using System.Collections.ObjectModel;
using System.Globalization;
using System.Text;
using NationalInstruments.Compiler;
using NationalInstruments.Compiler.Resources;
using NationalInstruments.DataTypes;

namespace NationalInstruments.Dfir
{
    /// <summary>
    /// Base class containing common information about MethodCall-specific SemanticAnalysisErrors.
    /// </summary>
    public class MethodCallErrorInfo : Compiler.SemanticAnalysis.AdditionalErrorInfo
    {
        /// <summary>
        /// Gets or sets the type of error.
        /// </summary>
        public MethodCallConfigurationErrors ErrorType { get; set; }

        /// <summary>
        /// Gets the indexes of terminals in location that represent extraneous terminals not accounted for in Node.
        /// This is used in the decoration of errors.
        /// </summary>
        public Collection<int> TerminalIndexesForExtraneousTerminal { get; private set; }

        /// <summary>
        /// Gets and sets the Type of the terminal that is wired. This is only used in the Extraneous terminal error.
        /// </summary>
        public ValriTor TerminalType { get; set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="MethodCallErrorInfo"/> class.
        /// </summary>
        /// <param name="errorType">The error type.</param>
        /// <param name="terminalType">Type of the terminal.</param>
        /// <param name="node">The node.</param>
        public MethodCallErrorInfo(MethodCallConfigurationErrors errorType, ValriTor terminalType, Node node) : base(node)
        {
            // ErrorType decides whether GetErrorString produces any text.
            ErrorType = errorType;
            TerminalIndexesForExtraneousTerminal = new Collection<int>();
            TerminalType = terminalType;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="MethodCallErrorInfo"/> class.
        /// </summary>
        /// <param name="node">The node.</param>
        public MethodCallErrorInfo(Node node) : base(node)
        {
            // Leaves ErrorType at its default and TerminalType unset; callers using this overload
            // set them through the properties.
            TerminalIndexesForExtraneousTerminal = new Collection<int>();
        }

        /// <inheritdoc />
        public override bool ErrorAlreadySet { get; set; }

        /// <inheritdoc />
        public override string GetErrorString()
        {
            var message = new StringBuilder();
            // Only the extraneous-terminal error has a message; every other error type returns an
            // empty string.
            if ((ErrorType & MethodCallConfigurationErrors.ExtraneousTerminalWired) == MethodCallConfigurationErrors.ExtraneousTerminalWired)
            {
                // TerminalType is formatted with the current culture into the localized template,
                // so the text follows the user's locale.
                message.AppendFormat(CultureInfo.CurrentCulture,
                                     LocalizedStrings.MethodCallErrorInfo_ExtraTerminalWiredErrorFormat,
                                     TerminalType);
            }
            return message.ToString();
        }

        /// <summary>
        /// Adds the index of a extraneous terminal to the collection used in decoration.
        /// </summary>
        /// <param name="index">The index.</param>
        public void AddExtraneousTerminalIndex(int index)
        {
            // Keeps indexes unique so the same terminal is not decorated twice; lookup is linear
            // in the collection size.
            if (!TerminalIndexesForExtraneousTerminal.Contains(index))
            {
                TerminalIndexesForExtraneousTerminal.Add(index);
            }
        }
    }
}
