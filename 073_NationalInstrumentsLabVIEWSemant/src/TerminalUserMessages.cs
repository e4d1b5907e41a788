using NationalInstruments.SourceModel.DataTypes;
using System;
using System.Diagnostics.CodeAnalysis;
using Terminal=NationalInstruments.LabVIEW.DFIR.Terminal;

namespace NationalInstruments.LabVIEW.SemanticAnalysis
{
    /// <summary>
    /// Contains semantic user messages related to terminals and their validity as defined by the type system.
    /// </summary>
    public static class TerminalUserMessages
    {
        /// <summary>
        /// Describes that the direction of the connections to a terminal causes a direction conflict.
        /// </summary>
        public static readonly SemanticUserMessage DirectionConflict = new SemanticUserMessage(
            SemanticUserMessageSeverity.Error,
            SemanticUserMessageCategory.Direction,
            0,
            "This input terminal has a direction conflict.");

        /// <summary>
        /// Describes that the terminal is member of a cycle of connections.
        /// </summary>
        public static readonly SemanticUserMessage MemberOfCycle = new SemanticUserMessage(
            SemanticUserMessageSeverity.Error,
            SemanticUserMessageCategory.Cycle,
            0,
            "This terminal is part of a cycle of connections.");

        /// <summary>
        /// Describes that there will be a type conversion at this terminal.
        /// </summary>
        public static readonly SemanticUserMessage TypeConversion = new SemanticUserMessage(
            SemanticUserMessageSeverity.Warning,
            SemanticUserMessageCategory.TypeOrSemantic,
            0,
            "This input terminal will convert the type wired to a compatible type.");

        /// <summary>
        /// Describes that a terminal required to be connected or have a value expresssion is not connected and has no value expression.
        /// </summary>
        public static readonly SemanticUserMessage RequiredTerminalUnconnected = new SemanticUserMessage(
            SemanticUserMessageSeverity.Error,
            SemanticUserMessageCategory.Connection,
            0,
            "This required input terminal is unwired.");

        /// <summary>
        /// Describes that a terminal should be connected or have a value expresssion is not connected and has no value expression.
        /// </summary>
        public static readonly SemanticUserMessage RecommendedTerminalUnconnected = new TerminalConnectionUserMessage(
            SemanticUserMessageSeverity.Warning,
            SemanticUserMessageCategory.Connection,
            0,
            "terminal is unwired; you may want to wire it.");

        /// <summary>
        /// Describes that the terminal has a class conflict.
        /// </summary>
        public static readonly SemanticUserMessage ClassConflict = new TerminalTypeConflictUserMessage(
            SemanticUserMessageSeverity.Error,
            SemanticUserMessageCategory.TypeOrSemantic,
            0,
            "Class conflict.");

        /// <summary>
        /// Describes that the terminal may or may not have a type conflict.
        /// </summary>
        public static readonly SemanticUserMessage PossibleTypeConflict = new SemanticUserMessage(
            SemanticUserMessageSeverity.Error,
            SemanticUserMessageCategory.TypeOrSemantic,
            0,
            "This input terminal may have a type conflict.");

        /// <summary>
        /// Describes that the terminal has a type conflict.
        /// </summary>
        public static readonly SemanticUserMessage TypeConflict = new TerminalTypeConflictUserMessage(
            SemanticUserMessageSeverity.Error,
            SemanticUserMessageCategory.TypeOrSemantic,
            0,
            "Type conflict");

        /// <summary>
        /// Describes that the terminal has a dimension conflict.
        /// </summary>
        public static readonly SemanticUserMessage DimensionConflict = new TerminalTypeConflictUserMessage(
            SemanticUserMessageSeverity.Error,
            SemanticUserMessageCategory.TypeOrSemantic,
            0,
            "Dimension conflict");

        /// <summary>
        /// Describes that an input terminal has no type.
        /// </summary>
        public static readonly SemanticUserMessage VoidType = new SemanticUserMessage(
            SemanticUserMessageSeverity.Error,
            SemanticUserMessageCategory.TypeOrSemantic,
            0,
            "This input terminal has no assigned type.");
    }
}
