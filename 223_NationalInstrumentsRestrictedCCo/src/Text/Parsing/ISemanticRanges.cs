#region Using directives

using System.Collections.Generic;
using NationalInstruments.Core;

#endregion

namespace NationalInstruments.Restricted.CCode.Text.Parsing
{
    /// <summary>
    /// Type for a Semantic Range.
    /// </summary>
    internal enum CSemanticRangeType
    {
        /// <summary>
        /// Invalid range.
        /// </summary>
        None,

        /// <summary>
        /// Terminal variable.
        /// </summary>
        TerminalVariable,

        /// <summary>
        /// Variable.
        /// </summary>
        Variable,

        /// <summary>
        /// Type name.
        /// </summary>
        TypeName,

        /// <summary>
        /// Function name.
        /// </summary>
        FunctionName,

        /// <summary>
        /// Enum value name.
        /// </summary>
        EnumValue,

        /// <summary>
        /// Label.
        /// </summary>
        Label,

        /// <summary>
        /// Macro.
        /// </summary>
        Macro,

        /// <summary>
        /// Excluded Range.
        /// </summary>
        Excluded,

        /// <summary>
        /// External variable declaration.
        /// </summary>
        ExternVarDecl,

        /// <summary>
        /// External function declaration.
        /// </summary>
        ExternFuncDecl,

        /// <summary>
        /// Include directive.
        /// </summary>
        IncludeDirective,

        /// <summary>
        /// Stdio Token.
        /// </summary>
        Stdio,

        /// <summary>
        /// 'return'
        /// </summary>
        ReturnKeyword,

        /// <summary>
        /// Inline assembly.
        /// </summary>
        InlineAssembly,

        /// <summary>
        /// 'static'
        /// </summary>
        StaticVarDecl,

        /// <summary>
        /// { ... }
        /// </summary>
        CompoundStatement,

        /// <summary>
        /// 'struct'
        /// </summary>
        StructDecl,

        /// <summary>
        /// 'enum'
        /// </summary>
        EnumDecl,

        /// <summary>
        /// 'union'
        /// </summary>
        UnionDecl,

        /// <summary>
        /// '{' ... '}'
        /// </summary>
        InitListExpr
    }
    /// <summary>
    /// Interface to a Semantc Ranges.
    /// </summary>
    internal interface ISemanticRanges
    {
        /// <summary>
        /// Gets the semantic range given a type.
        /// </summary>
        /// <param name="type">Semantic range type requested.</param>
        /// <returns>An enumerable of text offset ranges.</returns>
        IEnumerable<TextOffsetRange> GetRanges(CSemanticRangeType type);
    }
}
