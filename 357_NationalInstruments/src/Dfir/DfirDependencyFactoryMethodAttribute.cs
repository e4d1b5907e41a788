using System;
using System.ComponentModel.Composition;
using Foundation;

namespace NationalInstruments.Dfir
{
    /// <summary>
    /// Attribute for indicating a method is an export for a <see cref="DfirDependency"/>. Export methods
    /// must accept a single argument: a <see cref="Compiler.DfirDependencyCreationArguments"/> object
    /// </summary>
    [MetadataAttribute, AttributeUsage(AttributeTargets.Method)]
    [Preserve(AllMembers = true)]
    public sealed class DfirDependencyFactoryMethodAttribute : ExportAttribute, IDfirDependencyFactoryMetadata
    {
        /// <summary>
        /// The name of this contract as defined by the ExportAttribute constructor.
        /// </summary>
        public static readonly string Contract = typeof(DfirDependencyFactoryMethod).FullName;

        #region Constructor
        /// <summary>
        /// Constructor for an identity export
        /// </summary>
        /// <param name="dependencyType">The dependency type of the factory method.</param>
        public DfirDependencyFactoryMethodAttribute(string dependencyType)
            : base(Contract)
        {
            // This string becomes the key in the factory map, so it must equal the dependency type
            // name recorded in saved data for the dependency to be rebuilt.
            DependencyType = dependencyType;
        }
        #endregion

        /// <inheritdoc/>
        public string DependencyType { get; }
    }
}
