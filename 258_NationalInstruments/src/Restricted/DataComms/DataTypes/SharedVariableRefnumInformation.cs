/*
 * Defines the fixed names for shared variable refnum types: one namespace string, ten class-name
 * strings, and ten QualifiedName values that pair that namespace with each class name. Callers can
 * match a type either by its plain class name or by its qualified name.
 */
using NationalInstruments.Core;

namespace NationalInstruments.Restricted.DataComms.DataTypes
{
    /// <summary>
    /// Provides database information for shared variabe refnums.
    /// </summary>
    internal static class SharedVariableRefnumInformation
    {
        #pragma warning disable 1591 // missing comments
        /// <summary>
        /// Every QualifiedName below uses this same value as its first argument.
        /// </summary>
        public const string Namespace = "Variable";
        public const string VariableObjectRefnumClassName = "VariableObject";
        /// <summary>
        /// Equal to Namespace, so VariableQualifiedName pairs "Variable" with itself.
        /// </summary>
        public const string VariableRefnumClassName = "Variable";
        public const string PSPVariableRefnumClassName = "PSPVariable";
        public const string IOVariableRefnumClassName = "IOVariable";
        /// <summary>
        /// Container and engine names follow the same pattern as the variable names: a base name,
        /// then forms prefixed with PSP and IO.
        /// </summary>
        public const string VariableContainerRefnumClassName = "VariableContainer";
        public const string PSPVariableContainerRefnumClassName = "PSPVariableContainer";
        public const string IOVariableContainerRefnumClassName = "IOVariableContainer";
        public const string VariableEngineRefnumClassName = "VariableEngine";
        public const string PSPVariableEngineRefnumClassName = "PSPVariableEngine";
        public const string IOVariableEngineRefnumClassName = "IOVariableEngine";

        /// <summary>
        /// Built from string literals rather than from the constants above, so changing a constant
        /// leaves the matching QualifiedName unchanged; to stay equal, both must be edited
        /// together.
        /// </summary>
        public static readonly QualifiedName VariableObjectQualifiedName = new QualifiedName("Variable", "VariableObject");
        public static readonly QualifiedName VariableQualifiedName = new QualifiedName("Variable", "Variable");
        public static readonly QualifiedName PSPVariableQualifiedName = new QualifiedName("Variable", "PSPVariable");
        public static readonly QualifiedName IOVariableQualifiedName = new QualifiedName("Variable", "IOVariable");
        public static readonly QualifiedName VariableContainerQualifiedName = new QualifiedName("Variable", "VariableContainer");
        public static readonly QualifiedName PSPVariableContainerQualifiedName = new QualifiedName("Variable", "PSPVariableContainer");
        public static readonly QualifiedName IOVariableContainerQualifiedName = new QualifiedName("Variable", "IOVariableContainer");
        public static readonly QualifiedName VariableEngineQualifiedName = new QualifiedName("Variable", "VariableEngine");
        public static readonly QualifiedName PSPVariableEngineQualifiedName = new QualifiedName("Variable", "PSPVariableEngine");
        public static readonly QualifiedName IOVariableEngineQualifiedName = new QualifiedName("Variable", "IOVariableEngine");
        #pragma warning restore 1591
    }
}
