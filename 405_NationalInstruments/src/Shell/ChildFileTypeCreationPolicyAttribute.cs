using System;
using System.ComponentModel.Composition;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.Shell
{
    // Written new (declared in no part): 309's class type definition and 259's component document types give with it how
    // files of other types are made under theirs; the MEF caches of their assemblies record the metadata
    // (ChildFileTypeCreationPolicy = a FileTypeCreationPolicy).

    /// <summary>
    /// Gives a document type's policy for making files of other types under its files, under the export's metadata
    /// ChildFileTypeCreationPolicy.
    /// </summary>
    [MetadataAttribute]
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = false)]
    public sealed class ChildFileTypeCreationPolicyAttribute : Attribute
    {
        /// <summary>Initializes a new instance of the <see cref="ChildFileTypeCreationPolicyAttribute"/> class.</summary>
        /// <param name="childFileTypeCreationPolicy">The policy.</param>
        public ChildFileTypeCreationPolicyAttribute(FileTypeCreationPolicy childFileTypeCreationPolicy)
        {
            ChildFileTypeCreationPolicy = childFileTypeCreationPolicy;
        }

        /// <summary>Gets the policy.</summary>
        public FileTypeCreationPolicy ChildFileTypeCreationPolicy { get; }
    }
}
