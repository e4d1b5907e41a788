#region Using Directives

using System.Collections.Generic;

using NationalInstruments.Restricted.CCode.Modeling;
using NationalInstruments.TextCode.CLanguageParsing;

#endregion

namespace NationalInstruments.Restricted.CCode.Text.Parsing
{
    /// <summary>
    /// Interface to a Procedure Semantic Information.
    /// </summary>
    internal interface ICNodeSemanticInfo
    {
        /// <summary>
        /// Gets the terminal parameters.
        /// </summary>
        IReadOnlyCollection<CTerminalParameter> TerminalParameters { get; }

        /// <summary>
        /// Gets the first visible character.
        /// </summary>
        int FirstVisibleCharacterOffset { get; }

        /// <summary>
        /// Gets the last visible character.
        /// </summary>
        int LastVisibleCharacterOffset { get; }

        /// <summary>
        /// Gets the user visible variable declarations.
        /// </summary>
        /// <example> Static variables are included in this list.</example>
        IEnumerable<IVariableDeclaration> UserVisibleVariableDeclarations { get; }

        /// <summary>
        /// Gets the variables in the procedure that are not declared.
        /// </summary>
        /// <example> The ECU loop frame and ADE are examples for this property.</example>
        IEnumerable<string> UndeclaredVariableNames { get; }

        /// <summary>
        /// Gets the variables declared with attribute terminal
        /// </summary>
        IEnumerable<IVariableDeclaration> TerminalVariableDeclarations { get; }

        /// <summary>
        /// Determines if the name passed is a macro name.
        /// </summary>
        bool IsMacroName(string name);
    }
}
