using System;
using NationalInstruments.SourceModel;
using static NationalInstruments.Core.HashCodeHelper;

namespace NationalInstruments.MocCommon.Components.Compiler
{
    /// <summary>
    /// A <see cref="NationalInstruments.SourceModel.MessageDescriptor"/> in the context of a file builder.
    /// </summary>
    [Serializable]
    public struct FileBuilderError
    {
        /// <summary>
        /// The message descriptor for this error.
        /// </summary>
        public MessageDescriptor Descriptor { get; }

        /// <summary>
        /// The file path that has the error, if any.
        /// </summary>
        public string ImpactedFilePath { get; }

        /// <summary>
        /// Constructor for <see cref="FileBuilderError"/>.
        /// </summary>
        public FileBuilderError(MessageDescriptor descriptor)
            : this(descriptor, string.Empty)
        {
        }

        /// <summary>
        /// Constructor for <see cref="FileBuilderError"/>.
        /// </summary>
        public FileBuilderError(MessageDescriptor descriptor, string impactedFilePath)
        {
            // The one-argument constructor passes string.Empty, so errors without a file compare
            // equal to errors built with an explicit empty path.
            Descriptor = descriptor;
            ImpactedFilePath = impactedFilePath;
        }

        /// <inheritdoc />
        public override bool Equals(object obj)
        {
            // Equality compares the descriptor and the impacted path by value, so two separately
            // built errors can be equal.
            return obj is FileBuilderError && Descriptor.Equals(((FileBuilderError)obj).Descriptor) && ImpactedFilePath.Equals(((FileBuilderError)obj).ImpactedFilePath);
        }

        /// <inheritdoc />
        public override int GetHashCode()
        {
            // This hashes the same two fields that Equals compares, so equal errors hash alike and
            // can be used as set or dictionary keys.
            return CombineHashCodes(Descriptor.GetHashCode(), ImpactedFilePath.GetHashCode());
        }

        /// <summary>
        /// An operator.
        /// </summary>
        public static bool operator ==(FileBuilderError left, FileBuilderError right) => left.Equals(right);

        /// <summary>
        /// An operator.
        /// </summary>
        public static bool operator !=(FileBuilderError left, FileBuilderError right) => !(left == right);
    }
}
