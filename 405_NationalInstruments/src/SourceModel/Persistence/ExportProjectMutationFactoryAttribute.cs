using System;
using System.ComponentModel.Composition;

namespace NationalInstruments.SourceModel.Persistence
{
    /// <summary>
    /// Exports a project mutation factory for the files of an XML namespace saved before a version (written new from the
    /// factories; the metadata names are those 206's composition cache imports the factories with).
    /// </summary>
    [MetadataAttribute]
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = false)]
    public sealed class ExportProjectMutationFactoryAttribute : ExportAttribute
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="ExportProjectMutationFactoryAttribute"/> class.
        /// </summary>
        /// <param name="namespaceName">The XML namespace of the files the mutation applies to.</param>
        /// <param name="version">The version from which on files need no mutation.</param>
        public ExportProjectMutationFactoryAttribute(string namespaceName, string version)
            : base(typeof(IProjectMutationFactory))
        {
            NamespaceName = namespaceName;
            Version = version;
        }

        /// <summary>Gets the XML namespace of the files the mutation applies to.</summary>
        public string NamespaceName { get; }

        /// <summary>Gets the version from which on files need no mutation.</summary>
        public string Version { get; }
    }
}
