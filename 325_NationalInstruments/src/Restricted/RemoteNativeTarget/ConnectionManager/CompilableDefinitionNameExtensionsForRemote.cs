using NationalInstruments.Core;
using NationalInstruments.ExecutionFramework;
using NationalInstruments.Linking;
using System;

namespace NationalInstruments.Restricted.RemoteNativeTarget.ConnectionManager
{
    using Compiler = NationalInstruments.Compiler;
    /// <summary>
    ///  Extension methods for CompilableDefinitionName.
    /// </summary>
    public static class CompilableDefinitionNameExtensionsForRemote
    {
        /// <summary>
        /// Returns the total flattened binary size of compilableDefinitionName when transmitted over the Runtime Protocol (RTProtocol).
        /// </summary>
        /// <param name="extendedQualifiedName">The compilableDefinitionName.</param>
        public static uint GetTotalFlattenedBinarySizeForRTProtocol(this ExtendedQualifiedName extendedQualifiedName)
        {
            var encodedString = Compiler.ExtendedQualifiedNameHelper.DfirRootNameToRuntimeString(extendedQualifiedName);
            // The 4 is the length prefix written by WriteLabVIEWEncodedString. An 11-byte UTF-8
            // name gives 15.
            return (uint)(4 + SerializationHelpers.GetEncodedStringSize(encodedString));
        }

        /// <summary>
        /// Converts a string representation to an <see cref="ExtendedQualifiedName"/>.
        /// </summary>
        /// <param name="value">The string representation.</param>
        public static ExtendedQualifiedName ToExtendedQualifiedName(this String value)
        {
            return Compiler.ExtendedQualifiedNameHelper.ParseDfirRootNameFromRuntimeString(value);
        }

        /// <summary>
        /// Returns the total flattened binary size of compilableDefinitionName when transmitted over the Runtime Protocol (RTProtocol).
        /// </summary>
        /// <param name="compilableDefinitionName">The compilableDefinitionName.</param>
        public static uint GetTotalFlattenedBinarySizeForRTProtocol(this CompilableDefinitionName compilableDefinitionName)
        {
            var encodedString = Compiler.ExtendedQualifiedNameHelper.DfirRootNameToRuntimeString(compilableDefinitionName);
            // This must match what WriteCompilableDefinitionName emits, which is a 4-byte length
            // plus the UTF-8 bytes.
            return (uint)(4 + SerializationHelpers.GetEncodedStringSize(encodedString));
        }

        /// <summary>
        /// Converts a string representation to a <see cref="CompilableDefinitionName"/>.
        /// </summary>
        /// <param name="value">The string representation.</param>
        public static CompilableDefinitionName ToCompilableDefinitionName(this String value)
        {
            return CompilableDefinitionNameExtensions.ParseDfirRootNameFromRuntimeString(value);
        }
    }
}
