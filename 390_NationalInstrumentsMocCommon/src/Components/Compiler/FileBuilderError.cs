using NationalInstruments.Core;
using NationalInstruments.CommonModel;
using NationalInstruments.SourceModel;
using System;

namespace NationalInstruments.MocCommon.Components.Compiler
{
    /// <summary>
    /// Describes an error or code analysis issue that occurred while generating code.
    /// </summary>
    [Serializable]
    public struct FileBuilderError
    {
        /// <summary>
        /// Gets the descriptor for the build error
        /// </summary>
        public MessageDescriptor Descriptor { get; }

        /// <summary>
        /// Gets the file that was impacted by this error, if applicable.
        /// </summary>
        public string ImpactedFilePath { get; }

        /// <summary>
        /// Initializes a new instance of the <see cref="FileBuilderError"/> structure.
        /// </summary>
        /// <param name="descriptor">The descriptor of the error</param>
        public FileBuilderError(MessageDescriptor descriptor)
            : this(descriptor, string.Empty)
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="FileBuilderError" /> structure.
        /// </summary>
        /// <param name="descriptor">The descriptor of the error</param>
        /// <param name="impactedFilePath">The impacted file path</param>
        public FileBuilderError(MessageDescriptor descriptor, string impactedFilePath)
        {
            // The one-argument constructor passes an empty string rather than null, so an error
            // without an impacted file still has a defined path value.
            Descriptor = descriptor;
            ImpactedFilePath = impactedFilePath;
        }

        /// <inheritdoc />
        public override bool Equals(object obj)
        {
            // Both fields must match, and the path comparison is ordinal and case-sensitive, so
            // "C:\a.c" and "c:\a.c" count as different errors.
            return obj is FileBuilderError err
                && Descriptor.Equals(err.Descriptor)
                && string.Equals(ImpactedFilePath, err.ImpactedFilePath);
        }

        /// <inheritdoc />
        public override int GetHashCode()
        {
            // Hashes the same two fields that Equals compares, so equal errors always hash alike
            // when used as dictionary or set keys.
            return HashCodeHelper.CombineHashCodes(Descriptor.GetHashCode(), ImpactedFilePath?.GetHashCode() ?? 0);
        }

        /// <summary>
        /// Indicates whether the values of two specified <see cref="FileBuilderError" /> objects 
        /// are equal.
        /// </summary>
        /// <param name="left">A <see cref="FileBuilderError" /> object for comparison.</param>
        /// <param name="right">A <see cref="FileBuilderError" /> object for comparison.</param>
        /// <returns>True if the left value equals the right value, otherwise false.</returns>
        public static bool operator ==(FileBuilderError left, FileBuilderError right)
        {
            // Delegates to Equals so the operator and the method cannot disagree; the right
            // operand is boxed for the object overload.
            return left.Equals(right);
        }

        /// <summary>
        /// Indicates whether the values of two specified <see cref="FileBuilderError" /> objects 
        /// are not equal.
        /// </summary>
        /// <param name="left">A <see cref="FileBuilderError" /> object for comparison.</param>
        /// <param name="right">A <see cref="FileBuilderError" /> object for comparison.</param>
        /// <returns>True if the left value does not equal the right value, otherwise false.</returns>
        public static bool operator !=(FileBuilderError left, FileBuilderError right)
        {
            // Defined as the negation of == so the two operators always stay consistent.
            return !(left == right);
        }
    }
}
