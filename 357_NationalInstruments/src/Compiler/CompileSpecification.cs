using System;
using System.Diagnostics;
using System.Runtime.Serialization;
using NationalInstruments.Dfir;
using NationalInstruments.ExecutionFramework;

namespace NationalInstruments.Compiler
{
    /// <summary>
    /// The data structure to use for passing compile requests.
    /// </summary>
    [Serializable]
    [DebuggerDisplay("CompileSpecification, Name = {Name}")]
    public sealed class CompileSpecification : IEquatable<CompileSpecification>, IRuntimeEntityIdentity, ISerializable
    {
        /// <summary>
        /// The hash is cached on first use. This holds because Name and BuildSpec are get-only and
        /// never change after construction.
        /// </summary>
        private int? _hashCode;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="name">The name of the Compilable Definition in the Envoy</param>
        /// <param name="buildSpec">The build spec for the compile request</param>
        public CompileSpecification(CompilableDefinitionName name, BuildSpec buildSpec)
        {
            this.Name = name;
            this.BuildSpec = buildSpec;
        }

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="name">The name of the Compilable Envoy</param>
        /// <param name="buildSpec">The build spec for the compile request</param>
        public CompileSpecification(CompilableEnvoyName name, BuildSpec buildSpec)
            : this(name.AsCompilableDefinitionName, buildSpec)
        {
        }

        /// <summary>
        /// Gets the name of the Compilable Definition in the Envoy
        /// </summary>
        public CompilableDefinitionName Name { get; }

        /// <summary>
        /// Gets the name of the Compilable Entity in the Envoy
        /// </summary>
        /// <remarks>This methods strips the subscope if present in the name</remarks>
        public CompilableEnvoyName EnvoyName
        {
            // This is derived on every call, so two specifications that differ only in subscope
            // share the same envoy name.
            get { return Name.GetCompilableEnvoyName(); }
        }

        /// <summary>
        /// Gets the BuildSpec to the compile.
        /// </summary>
        public BuildSpec BuildSpec { get; }

        /// <summary>
        /// Gets the name to display in the editor.
        /// </summary>
        public CompilableDefinitionName EditorName
        {
            get { return this.Name; }
        }

        /// <summary>
        /// Gets the dependency name associated with this compile specification.
        /// </summary>
        public DfirDependencyName AsDependencyName
        {
            // This is built fresh on each access rather than cached.
            get { return DfirDependencyName.CreateFromCompileSpecification(this); }
        }

        /// <summary>
        /// Gets the runtime name of the compilable subvi.
        /// </summary>
        public string RuntimeName =>
            (BuildSpec == null)
                ? String.Empty
                : Name.ConvertToEncodedRuntimeName(BuildSpec.TargetName);

        /// <summary>
        /// Construct a new <see cref="CompileSpecification"/> with the same compilable definition name and a new <see cref="BuildSpec"/>.
        /// </summary>
        public CompileSpecification CloneWithNewBuildSpec(BuildSpec newBuildSpec)
        {
            return new CompileSpecification(Name, newBuildSpec);
        }

        /// <summary>
        /// creates another compileSpecification like this one but with the new subDefinitionName name inserted into the subscopeList.
        /// used in cases of class compiles
        /// </summary>
        internal CompileSpecification CreateSubDefinitionCompileSpecification(string subDefinitionName)
        {
            // An empty sub-definition name is rejected before any name or build spec is derived.
            Verifier.VerifyArgumentIsNotNullOrEmpty(subDefinitionName, "subDefinitionName");

            CompilableDefinitionName childCompDefName = Name.CreateSubDefinitionName(subDefinitionName);
            // The child build spec is derived from the new child name, so the child is not simply
            // paired with the parent's BuildSpec.
            var buildSpec = BuildSpec.CreateChildBuildSpec(childCompDefName);
            return new CompileSpecification(childCompDefName, buildSpec);
        }

        #region Equality Comparison Methods

        /// <summary>
        /// Determines if this object is equal to another
        /// </summary>
        /// <param name="other">Other object</param>
        public bool Equals(CompileSpecification other)
        {
            // Reference equality is checked first, so an instance equals itself even when
            // BuildSpec is null.
            if (ReferenceEquals(other, this))
                return true;

            if (other is null)
                return false;

            // object.Equals compares BuildSpec, so two null BuildSpecs count as equal.
            return this.Name.Equals(other.Name)
                && object.Equals(this.BuildSpec, other.BuildSpec);
        }

        /// <summary>
        /// Determines if this object is equal to another item
        /// </summary>
        public override bool Equals(object obj)
        {
            // A non-null object of another type becomes null through the as cast and then compares
            // unequal.
            if (obj is null)
                return false;
            return this.Equals(obj as CompileSpecification);
        }

        /// <summary>
        /// Gets the hashcode for this object
        /// </summary>
        public override int GetHashCode()
        {
            if (!_hashCode.HasValue)
            {
                // A null BuildSpec passes a null hash part, matching Equals, which treats null
                // BuildSpecs as equal.
                _hashCode = Core.HashCodeHelper.CombineHashCodes(Name.GetHashCode(), BuildSpec?.GetHashCode());
            }

            return _hashCode.Value;
        }

        /// <inheritdoc/>
        public override string ToString()
        {
            // The hash is shown in hex in front of the display name, so specifications that differ
            // only in build spec can be told apart in logs. For example, a hash of 255 prints as
            // FF.
            int buildSpecHashCode = BuildSpec?.GetHashCode() ?? 0;
            return $"{buildSpecHashCode:X} {Name.ToNameDisplayString()}";
        }

        /// <summary>
        /// Determines if two objects are equal.
        /// </summary>
        /// <param name="left">Object to the left.</param>
        /// <param name="right">Object to the right.</param>
        public static bool operator ==(CompileSpecification left, CompileSpecification right)
        {
            // object.Equals handles a null on either side before calling the overridden Equals.
            return object.Equals(left, right);
        }

        /// <summary>
        /// Determines if two objects are not equal.
        /// </summary>
        /// <param name="left">Object to the left.</param>
        /// <param name="right">Object to the right.</param>
        public static bool operator !=(CompileSpecification left, CompileSpecification right)
        {
            return !object.Equals(left, right);
        }

        #endregion

        #region ISerializable Members

        private NationalInstruments.Linking.ExtendedQualifiedName ExtendedQualifiedName
        {
            get
            {
                return Name.CreateExtendedQualifiedName();
            }
        }

        void ISerializable.GetObjectData(SerializationInfo info, StreamingContext context)
        {
            // Name is serialized as an extended qualified name and rebuilt from it on
            // deserialization. The key strings must stay the same on both sides.
            info.AddValue("ExtendedQualifiedName", ExtendedQualifiedName);
            info.AddValue("BuildSpec", BuildSpec);
        }

        /// <summary>
        /// This constructor leaves _hashCode unset, so the hash is recomputed from the restored
        /// fields.
        /// </summary>
        private CompileSpecification(SerializationInfo serializationInfo, StreamingContext streamingContext)
        {
            NationalInstruments.Linking.ExtendedQualifiedName eqn = (NationalInstruments.Linking.ExtendedQualifiedName)serializationInfo.GetValue("ExtendedQualifiedName", typeof(NationalInstruments.Linking.ExtendedQualifiedName));
            Name = eqn.CreateCompilableDefinitionName();

            BuildSpec = (BuildSpec)serializationInfo.GetValue("BuildSpec", typeof(BuildSpec));
        }

        #endregion
    }

    /// <summary>
    /// Helper struct used internally by IG to wrap a <see cref="CompileSpecification"/>.
    /// </summary>
    readonly struct CompileSpecificationWrapper
    {
        public CompileSpecificationWrapper(CompileSpecification value)
        {
            Value = value;
        }

        public CompileSpecification Value { get; }
    }

    /// <summary>
    /// Helper struct used internally by IG to identify unique graph context paired with phase.
    /// It is stored in the result table from the compile dispatcher.
    /// </summary>
    readonly struct CompileSpecificationAndPhase : IEquatable<CompileSpecificationAndPhase>
    {
        public CompilePhase Phase { get; }

        public CompileSpecification CompileSpecification { get; }

        public CompileSpecificationAndPhase(CompileSpecification name, CompilePhase phase)
        {
            Phase = phase;
            CompileSpecification = name;
        }

        public bool Equals(CompileSpecificationAndPhase other)
        {
            // CompileSpecification is not null-checked, so a default instance of this struct
            // throws here.
            return Phase.Equals(other.Phase)
                && CompileSpecification.Equals(other.CompileSpecification);
        }

        public override bool Equals(object obj)
        {
            if (obj is null)
                return false;
            // A boxed struct of another type is rejected by the pattern match.
            return obj is CompileSpecificationAndPhase specificationAndPhase && Equals(specificationAndPhase);
        }

        public override int GetHashCode() =>
                Core.HashCodeHelper.CombineHashCodes(
                    Phase.GetHashCode(),
                    CompileSpecification.GetHashCode());

        public static bool operator ==(CompileSpecificationAndPhase left, CompileSpecificationAndPhase right) => left.Equals(right);

        public static bool operator !=(CompileSpecificationAndPhase left, CompileSpecificationAndPhase right) => !left.Equals(right);
    }

    /// <summary>
    /// CompileSpecification Extension methods are for the CompileSpecification type.
    /// </summary>
    public static class CompileSpecificationExtensions
    {
        /// <summary>
        /// Returns a new <see cref="CompileSpecification"/>, that has the <see cref="CompileSpecification.Name"/>
        /// <see cref="CompilableDefinitionName.Subscope"/> list reset to empty, while using the same other compile spec
        /// attributes.
        /// </summary>
        /// <param name="compileSpecification"> The compile specification to strip out the name extra info from (ie: subscope list).</param>
        /// <returns>
        /// A new <see cref="CompileSpecification"/>, that has the <see cref="CompileSpecification.Name"/>
        /// <see cref="CompilableDefinitionName.Subscope"/> list reset to empty, while using the same other compile spec
        /// attributes.
        /// </returns>
        public static CompileSpecification StripNameExtraInfo(this CompileSpecification compileSpecification)
        {
            Verifier.VerifyArgumentIsNotNull(compileSpecification, nameof(compileSpecification));
            // Without a subscope the same instance is returned, not a copy.
            if (!compileSpecification.Name.HasSubscope)
            {
                return compileSpecification;
            }

            CompilableDefinitionName newName = compileSpecification.Name.StripSubscope();
            // The build spec is rebuilt for the stripped name rather than reused, in the same way
            // as for sub-definitions.
            BuildSpec newBuildSpec = compileSpecification.BuildSpec.CreateChildBuildSpec(newName);
            return new CompileSpecification(newName, newBuildSpec);
        }
    }
}
