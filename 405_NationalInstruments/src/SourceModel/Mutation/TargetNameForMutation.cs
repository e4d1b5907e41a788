using System;

namespace NationalInstruments.SourceModel.Mutation
{
    /// <summary>
    /// A target (a type definition) named in a mutation: its library namespace, its file name, and the file name as a
    /// regular expression that matches it in an absolute target name.
    /// </summary>
    public sealed class TargetNameForMutation : IEquatable<TargetNameForMutation>
    {
        /// <summary>
        /// Creates the target name.
        /// </summary>
        /// <param name="libraryNamespace">The library namespace.</param>
        /// <param name="fileName">The file name.</param>
        /// <param name="fileNamePattern">The file name as an escaped regular expression.</param>
        public TargetNameForMutation(string libraryNamespace, string fileName, string fileNamePattern)
        {
            LibraryNamespace = libraryNamespace;
            FileName = fileName;
            FileNamePattern = fileNamePattern;
        }

        /// <summary>Gets the library namespace.</summary>
        public string LibraryNamespace { get; }

        /// <summary>Gets the file name.</summary>
        public string FileName { get; }

        /// <summary>Gets the file name as an escaped regular expression.</summary>
        public string FileNamePattern { get; }

        /// <inheritdoc />
        public bool Equals(TargetNameForMutation other)
        {
            return other != null && LibraryNamespace == other.LibraryNamespace && FileName == other.FileName;
        }

        /// <inheritdoc />
        public override bool Equals(object obj)
        {
            return Equals(obj as TargetNameForMutation);
        }

        /// <inheritdoc />
        public override int GetHashCode()
        {
            return (LibraryNamespace ?? string.Empty).GetHashCode() ^ (FileName ?? string.Empty).GetHashCode();
        }
    }
}
