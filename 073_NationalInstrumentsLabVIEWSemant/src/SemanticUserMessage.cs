using System;

namespace NationalInstruments.LabVIEW.SemanticAnalysis
{
    /// <summary>
    /// Semantic User Message Severity
    /// </summary>
    public enum SemanticUserMessageSeverity
    {
        /// <summary>
        /// Error message
        /// </summary>
        Error,

        /// <summary>
        /// Warning message
        /// </summary>
        Warning,

        /// <summary>
        /// Information message
        /// </summary>
        Information
    }

    /// <summary>
    /// Semantic User Message Category
    /// </summary>
    public enum SemanticUserMessageCategory
    {
        /// <summary>
        /// Relevant to target check
        /// </summary>
        CompileTarget,

        /// <summary>
        /// Data connection validation
        /// </summary>
        Connection,

        /// <summary>
        /// Loop breaking message
        /// </summary>
        Cycle,

        /// <summary>
        /// Direction of data flow
        /// </summary>
        Direction,

        /// <summary>
        /// Type propagation message
        /// </summary>
        TypeOrSemantic,

        /// <summary>
        /// A VI in a bad recursive cycle of subVI calls
        /// </summary>
        RecursiveTree
    }
}
