using System;
using System.Diagnostics.CodeAnalysis;
using NationalInstruments.Compiler;
using NationalInstruments.Core;
using NationalInstruments.ExecutionFramework;
using NationalInstruments.Linking;

namespace NationalInstruments.Dfir
{
    /// <summary>
    /// Class that represents a dependency name.
    /// </summary>
    [Serializable]
    public sealed class DfirDependencyName : IEquatable<DfirDependencyName>
    {
        /// <summary>
        /// Equality, hashing and every exposed property are derived from this one compile
        /// specification.
        /// </summary>
        private readonly CompileSpecification _compileSpecification;

        /// <summary>
        /// Creates a <see cref="DfirDependencyName"/> for the given args.
        /// </summary>
        /// <param name="qualifiedName">The qualified name used for the definition name.</param>
        /// <param name="buildSpec">The build spec to use for the <see cref="DfirDependencyName"/>.</param>
        /// <param name="owningComponentRuntimeName">required owning component runtime name for this dependency name.</param>
        /// <returns>A <see cref="DfirDependencyName"/> in the context of the given source.</returns>
        public static DfirDependencyName CreateDefinitionName(QualifiedName qualifiedName, [AllowNull] BuildSpec buildSpec, string owningComponentRuntimeName) => new DfirDependencyName(qualifiedName, null, buildSpec, owningComponentRuntimeName);

        /// <summary>
        /// Creates a <see cref="DfirDependencyName"/> for the given args that identifies part of a larger dependency.
        /// </summary>
        /// <param name="qualifiedName">The qualified name used for the definition name.</param>
        /// <param name="subScope">The sub-scope to use when defining the <see cref="DfirDependencyName"/>.</param>
        /// <param name="buildSpec">The <see cref="BuildSpec"/> to use for the <see cref="DfirDependencyName"/>.</param>
        /// <param name="owningComponentRuntimeName">required owning component runtime name for this dependency name.</param>
        /// <returns>A <see cref="DfirDependencyName"/> in the context of the given source.</returns>
        public static DfirDependencyName CreateSubDefinitionName(QualifiedName qualifiedName, string subScope, [AllowNull] BuildSpec buildSpec, string owningComponentRuntimeName) => new DfirDependencyName(qualifiedName, subScope, buildSpec, owningComponentRuntimeName);

        /// <summary>
        /// Creates a <see cref="DfirDependencyName"/> from an <see cref="ExtendedQualifiedName"/> and a <see cref="BuildSpec"/>.
        /// </summary>
        /// <param name="name">The extended qualified name.</param>
        /// <param name="buildSpec">The build spec to use for the <see cref="DfirDependencyName"/>.</param>
        /// <returns>A <see cref="DfirDependencyName"/> in the context of the given source.</returns>
        public static DfirDependencyName CreateFromExtendedQualifiedName(ExtendedQualifiedName name, [AllowNull] BuildSpec buildSpec) => new DfirDependencyName(name, buildSpec);

        /// <summary>
        /// Creates a <see cref="DfirDependencyName"/> from an <see cref="CompilableDefinitionName"/> and a <see cref="BuildSpec"/>.
        /// </summary>
        /// <param name="name">The extended qualified name.</param>
        /// <param name="buildSpec">The build spec to use for the <see cref="DfirDependencyName"/>.</param>
        /// <returns>A <see cref="DfirDependencyName"/> in the context of the given source.</returns>
        public static DfirDependencyName CreateFromCompilableDefinitionName(CompilableDefinitionName name, [AllowNull] BuildSpec buildSpec) => new DfirDependencyName(name, buildSpec);

        /// <summary>
        /// Creates a <see cref="DfirDependencyName"/> from a <see cref="CompileSpecification"/>
        /// </summary>
        /// <param name="compileSpecification">compileSpecification</param>
        /// <returns>A <see cref="DfirDependencyName"/> in the context of the given source.</returns>
        public static DfirDependencyName CreateFromCompileSpecification(CompileSpecification compileSpecification) => new DfirDependencyName(compileSpecification);

        /// <summary>
        /// Creates a DfirDependencyName from this DfirDependencyName but with a new BuildSpec
        /// </summary>
        /// <param name="newBuildSpec">The build spec for the new name.</param>
        /// <returns>A <see cref="DfirDependencyName"/> with a new BuildSpec</returns>
        public DfirDependencyName CloneWithNewBuildSpec(BuildSpec newBuildSpec) => new DfirDependencyName(CompilableDefinitionName, newBuildSpec);

        /// <summary>
        /// The subscope and owning component runtime name are folded into the extended qualified
        /// name before it is converted to a compilable definition name.
        /// </summary>
        private DfirDependencyName(QualifiedName qualifiedName, string subScope, BuildSpec buildSpec, string owningComponentRuntimeName)
            : this(ExtendedQualifiedName.CreateSubDefinitionName(qualifiedName, owningComponentRuntimeName, subScope), buildSpec) { }

        private DfirDependencyName(ExtendedQualifiedName name, BuildSpec buildSpec)
        {
            // The extended name is converted first, so two names built from equivalent extended
            // and compilable names compare equal.
            _compileSpecification = new CompileSpecification(name.CreateCompilableDefinitionName(), buildSpec);
        }

        private DfirDependencyName(CompilableDefinitionName name, BuildSpec buildSpec)
            => _compileSpecification = new CompileSpecification(name, buildSpec);

        private DfirDependencyName(CompileSpecification name)
            => _compileSpecification = name;

        /// <summary>
        /// Gets the name of the definition (major-prefix + major-name)
        /// </summary>
        public QualifiedName QualifiedName => _compileSpecification.EnvoyName.QualifiedName;

        /// <summary>
        /// Gets a second qualifier for the definition. Multiple <see cref="DfirDependencyName"/>s may have the same
        /// <see cref="QualifiedName"/> if the <see cref="Subscope"/> is different.
        /// </summary>
        public string Subscope => _compileSpecification.Name.Subscope;

        /// <summary>
        /// Indicates whether this name has subscope.
        /// </summary>
        public bool HasSubscope => _compileSpecification.Name.HasSubscope;

        /// <summary>
        /// Gets the owning component's unique runtime identifier.
        /// </summary>
        internal string OwningComponentRuntimeName => _compileSpecification.Name.OwningComponentRuntimeName;

        /// <summary>
        /// Gets the <see cref="CompilableDefinitionName"/> for this <see cref="DfirDependencyName"/>
        /// </summary>
        internal CompilableDefinitionName CompilableDefinitionName => _compileSpecification.Name;

        /// <summary>
        /// Gets the <see cref="Compiler.CompileSpecification"/> for this <see cref="DfirDependencyName"/>
        /// </summary>
        internal CompileSpecification CompileSpecification => _compileSpecification;

        /// <summary>
        /// Get the build spec (file collection name) used to compile this dependency
        /// </summary>
        public BuildSpec BuildSpec => _compileSpecification.BuildSpec;

        /// <summary>
        /// Determines if this DependencyName and the given DependencyName are the same. This means that
        /// they have the same compile specification.
        /// </summary>
        /// <param name="other">The other DependencyName to check.</param>
        /// <returns>true if they are the same, otherwise false.</returns>
        public bool Equals(DfirDependencyName other) => object.Equals(_compileSpecification, other?._compileSpecification);

        /// <inheritdoc/>
        public override bool Equals(object obj) => obj is DfirDependencyName other && object.Equals(_compileSpecification, other?._compileSpecification);

        /// <inheritdoc/>
        public override int GetHashCode() => _compileSpecification.GetHashCode();

        /// <inheritdoc/>
        public override string ToString() => _compileSpecification.ToString();

        /// <summary>
        /// Equals operator overload.
        /// </summary>
        public static bool operator ==(DfirDependencyName left, DfirDependencyName right) => object.Equals(left, right);

        /// <summary>
        /// Not-Equals operator overload.
        /// </summary>
        public static bool operator !=(DfirDependencyName left, DfirDependencyName right) => !object.Equals(left, right);
    }
}
