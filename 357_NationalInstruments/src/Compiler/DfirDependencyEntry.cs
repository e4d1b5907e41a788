using System;
using System.Diagnostics;
using NationalInstruments.Core;
using NationalInstruments.Dfir;
using NationalInstruments.ExecutionFramework;

namespace NationalInstruments.Compiler
{
    /// <summary>
    ///  Associates a <see cref="DfirDependency"/> with a particular <see cref="BuildSpec"/>
    /// </summary>
    [DebuggerDisplay("{Dependency.DependencyType} {Name} {Dependency.Signature}")]
    public struct DfirDependencyEntry : IEquatable<DfirDependencyEntry>
    {
        /// <summary>
        /// As a struct, a default instance has these fields null, and Equals or GetHashCode on it
        /// would throw.
        /// </summary>
        private readonly DfirDependency m_dependency;
        private readonly CompileSpecification m_compileSpecification;

        private readonly DependencyStatus _dependencyStatus;

        /// <summary>
        /// Constructs an instance of <see cref="DfirDependencyEntry"/>
        /// </summary>
        /// <param name="dependency">The dependency in question.</param>
        /// <param name="dependencyStatus">The dependency's status</param>
        public DfirDependencyEntry(DfirDependency dependency, DependencyStatus dependencyStatus)
            : this(DfirDependencyNameStagingUtilities.ConvertToCompileSpecificationDuringMigration(dependency.DependeeName), dependency, dependencyStatus)
        { }

        /// <summary>
        /// Both public constructors derive the compile specification from the dependency's dependee
        /// name and forward here.
        /// </summary>
        private DfirDependencyEntry(CompileSpecification compileSpecification, DfirDependency dependency, DependencyStatus dependencyStatus)
        {
            m_compileSpecification = compileSpecification;
            m_dependency = dependency;
            _dependencyStatus = dependencyStatus;
        }

        /// <summary>
        /// Constructs an instance of <see cref="DfirDependencyEntry"/>
        /// </summary>
        /// <param name="dependency">The dependency in question.</param>
        public DfirDependencyEntry(DfirDependency dependency)
            : this(DfirDependencyNameStagingUtilities.ConvertToCompileSpecificationDuringMigration(dependency.DependeeName), dependency, DependencyStatus.Enabled)
        { }

        /// <summary>
        /// Gets the dependency associated with the build target.
        /// </summary>
        public DfirDependency Dependency { get { return m_dependency; } }

        /// <summary>
        /// Gets the build target in question.
        /// </summary>
        public CompileSpecification CompileSpecification { get { return m_compileSpecification; } }

        /// <summary>
        /// Gets the Name of this DfirDependencyEntry.
        /// </summary>
        public CompilableDefinitionName Name => CompileSpecification.Name;

        /// <summary>
        /// Gets the BuildSpec of this DfirDependencyEntry.
        /// </summary>
        public BuildSpec BuildSpec => CompileSpecification.BuildSpec;

        /// <summary>
        /// Gets the dependency's status. Defaults to enabled.
        /// </summary>
        public DependencyStatus DependencyStatus { get { return _dependencyStatus; } }

        /// <summary>
        /// Indicates whether the current instance of DfirDependencyEntry is equal to another.
        /// </summary>
        public bool Equals(DfirDependencyEntry other)
        {
            // The compile specification is left out of equality, since it is derived from the
            // dependency; two entries with the same dependency and status are equal.
            return this.Dependency.Equals(other.Dependency) && this.DependencyStatus.Equals(other.DependencyStatus);
        }

        /// <summary>
        /// Indicates whether the current instance of DfirDependencyEntry is equal to another object.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj == null)
            {
                return false;
            }

            return obj is DfirDependencyEntry && Equals((DfirDependencyEntry)obj);
        }

        /// <summary>
        /// Gets the hash code for this instance of DfirDependencyEntry.
        /// </summary>
        public override int GetHashCode()
        {
            // Hashes the same two fields Equals compares, keeping hash and equality consistent.
            return HashCodeHelper.CombineHashCodes(
                this.Dependency.GetHashCode(),
                this.DependencyStatus.GetHashCode());
        }

        /// <summary>
        /// Indicates whether a specified DfirDependencyEntry is equal to another specified DfirDependencyEntry.
        /// </summary>
        public static bool operator ==(DfirDependencyEntry left, DfirDependencyEntry right)
        {
            return left.Equals(right);
        }

        /// <summary>
        /// Defined with == since C# requires the pair to be declared together.
        /// </summary>
        public static bool operator !=(DfirDependencyEntry left, DfirDependencyEntry right)
        {
            return !(left == right);
        }
    }
}
