using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using NationalInstruments.Compiler.SemanticAnalysis;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.Dfir;
using NationalInstruments.ExecutionFramework;
using NationalInstruments.Linking;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using Node = NationalInstruments.Dfir.Node;
using Diagram = NationalInstruments.Dfir.Diagram;

namespace NationalInstruments.Compiler
{
    /// <summary>
    /// Helper methods to assist in using an IAnyMocCompiler
    /// </summary>
    public static class AnyMocCompilerHelper
    {
        /// <summary>
        /// Extension on IAnyMocCompiler that resolves a sub-function name from the caller's
        /// location, gets its closed generic signature and records the dependencies the caller
        /// needs on it.
        /// </summary>
        public static async Task<ClosedSemanticGenericSignature> GetSemanticAnalysisSignatureForClosedGenericDependencyAsync(this IAnyMocCompiler anyMocCompiler, QualifiedName subFunctionName, Node callingNodeOrDiagram,
            IList<ValriTor> inputTypes, IList<ValriTor> outputTypes, CompileCancellationToken cancelToken, ProgressToken progressToken)
        {
            var dfirRoot = callingNodeOrDiagram.DfirRoot;
            var blockDiagram = dfirRoot.BlockDiagram;
            // Walks up from the calling node to the nearest enclosing Diagram and stops at the
            // root, so a sub-function name is resolved relative to the innermost diagram rather
            // than the root block diagram.
            for (var parentNode = callingNodeOrDiagram; (object)parentNode != (object)dfirRoot; parentNode = parentNode.ParentNode)
            {
                if (parentNode is Diagram dia)
                {
                    blockDiagram = dia;
                    break;
                }
            }
            var fullName = ResolveUtilities.ResolveAbsoluteDependencyName(blockDiagram, subFunctionName);
            // An unresolved name yields an unset signature with no messages instead of creating a
            // child build spec for an empty name.
            if (fullName.IsEmpty)
            {
                return new ClosedSemanticGenericSignature(ValriTor.Unset, false, fullName, Enumerable.Empty<DfirNodeMessagePair>());
            }
            // The child build spec is derived from the caller's build spec, so the callee is
            // compiled for the same target as the caller.
            var childBuildSpec = dfirRoot.BuildSpec.TargetCompiler.CreateChildBuildSpec(dfirRoot.BuildSpec, fullName);

            var signature = await anyMocCompiler.GetSemanticAnalysisSignatureForClosedGenericAsync(
                new SpecAndQName(childBuildSpec, fullName),
                new SpecAndQName(dfirRoot.BuildSpec, dfirRoot.Name),
                inputTypes,
                outputTypes,
                cancelToken,
                progressToken
            );

            var dfirRootMethodType = signature.DfirRootMethodType;
            var breaksRecursiveCycle = signature.BreaksRecursiveCycle;

            // Skipped when the call closes a recursive cycle, so the root does not record a
            // dependency on code that is still being compiled as part of the same cycle.
            if (!breaksRecursiveCycle)
            {
                // the graph code dependency must exist even if a different specialization is already being compiled
                // this is so the EPR will find the newly deployed code
                dfirRoot.AddDependencies(dfirRoot, signature.GraphCodeDependency.ToEnumerable());
            }

            // Method call dependencies are only meaningful when the closed signature is a function
            // type; otherwise only the graph code dependency is recorded.
            if (dfirRootMethodType.IsFunction())
            {
                // the method call dependency must exist even if a different specialization is already being compiled
                // this is so the EPR will keep its traces up to date
                dfirRoot.AddDependencies(dfirRoot, MethodCall.EnumerateRequiredDependencies(signature.MethodName, dfirRootMethodType, dfirRootMethodType.GetBuildSpec()));
            }

            // The resolved full name is returned rather than the name passed in, so callers see
            // the absolute dependency name.
            return new ClosedSemanticGenericSignature(dfirRootMethodType, breaksRecursiveCycle, fullName, signature.AllNodeUserMessages);
        }
    }

    /// <summary>
    /// A struct that stores a <see cref="Envoy"/> and a <see cref="SpecAndQName"/>
    /// </summary>
    public struct EnvoyAndSpecAndQName : IEquatable<EnvoyAndSpecAndQName>
    {
        private readonly Envoy _envoy;
        private readonly SpecAndQName _specAndQName;

        /// <summary>
        /// Gets the <see cref="Envoy"/> associated with the <see cref="SpecAndQName"/>. 
        /// </summary>
        public Envoy Envoy => _envoy;

        /// <summary>
        /// Gets the <see cref="SpecAndQName"/> associated with the <see cref="Envoy"/>. 
        /// </summary>
        public SpecAndQName SpecAndQName => _specAndQName;

        /// <summary>
        /// Gets the <see cref="BuildSpec"/> from the <see cref="SpecAndQName"/>.
        /// </summary>
        public BuildSpec BuildSpec => SpecAndQName.BuildSpec;

        /// <summary>
        /// Constructor for an envoy and its corresponding SpecAndQName
        /// </summary>
        /// <param name="envoy">The envoy for this instance</param>
        /// <param name="specAndQName">SpecAndQName for this instance</param>
        public EnvoyAndSpecAndQName(Envoy envoy, SpecAndQName specAndQName)
        {
            // The envoy must not be null; the null check in GetHashCode only matters for a
            // default-constructed struct, whose envoy is null.
            Verifier.VerifyArgumentIsNotNull(envoy, "envoy");
            _envoy = envoy;
            _specAndQName = specAndQName;
        }

        /// <summary>
        /// Gets the hash code for this instance.
        /// </summary>
        /// <returns>Hash code for this instance</returns>
        public override int GetHashCode()
        {
            // Multiplying by 397 before the xor keeps swapped component hashes from cancelling
            // each other.
            return (_envoy != null ? _envoy.GetHashCode() : 0) * 397 ^ _specAndQName.GetHashCode();
        }

        /// <summary>
        /// Gets whether object is equal to this instance.
        /// </summary>
        /// <param name="obj">The object being compared withthis instance</param>
        /// <returns>True if this instance is equal to passed in object obj, false otherwise</returns>
        public override bool Equals(object obj)
        {
            if (obj == null)
            {
                return false;
            }

            // Unboxes and uses the typed overload so that both equality paths share one rule.
            return (obj is EnvoyAndSpecAndQName) && Equals((EnvoyAndSpecAndQName)obj);
        }

        /// <summary>
        /// Gets whether this instance is equal to the other EnvoyAndSpecAndQName.
        /// </summary>
        /// <param name="other">The other EnvoyAndSpecAndQName compared against this</param>
        /// <returns>True if this instance is equal to the other instance, false otherwise</returns>
        public bool Equals(EnvoyAndSpecAndQName other) =>
        Equals(_envoy, other._envoy) && Equals(_specAndQName, other._specAndQName);

        /// <summary>
        /// Returns the result of an equality operator comparing the two objects
        /// </summary>
        /// <param name="item1">first object.</param>
        /// <param name="item2">second object.</param>
        /// <returns>true if the objects are equal, false otherwise</returns>
        public static bool operator ==(EnvoyAndSpecAndQName item1, EnvoyAndSpecAndQName item2)
        {
            return item1.Equals(item2);
        }

        /// <summary>
        /// Returns the result of a not equal operator comparing the two objects
        /// </summary>
        /// <param name="item1">first object.</param>
        /// <param name="item2">second object.</param>
        /// <returns>true if the objects are not equal, false otherwise</returns>
        public static bool operator !=(EnvoyAndSpecAndQName item1, EnvoyAndSpecAndQName item2)
        {
            return !(item1 == item2);
        }

        /// <summary>
        /// Returns a string representation for the EnvoyAndSpecAndQName object
        /// </summary>
        /// <returns>String to represent this EnvoyAndSpecAndQName</returns>
        public override string ToString()
        {
            // For a default-constructed struct the envoy is null, so this throws.
            return Envoy.Name.Last;
        }
    }

    /// <summary>
    /// Helper class for working with a (target, qualified_name) pair that can be used in sets and dictionaries.
    /// </summary>
    [Serializable]
    [System.Diagnostics.DebuggerDisplay("SpecAndQName, Name = {Name}")]
    public sealed class SpecAndQName : IEquatable<SpecAndQName>, IRuntimeEntityIdentity, System.Runtime.Serialization.ISerializable
    {
        /// <summary>
        /// An empty SpecAndQName.
        /// </summary>
        public static readonly SpecAndQName Empty = new SpecAndQName(null, ExtendedQualifiedName.Empty);

        /// <summary>
        /// Gets the BuildSpec 
        /// </summary>
        public BuildSpec BuildSpec => _buildSpec;

        /// <summary>
        /// Gets the Qualified name.
        /// </summary>
        public ExtendedQualifiedName QualifiedName => _qualifiedName;

        private int _hashCode;
        private readonly BuildSpec _buildSpec;
        private readonly ExtendedQualifiedName _qualifiedName;

        /// <summary>
        /// Constructor for an empty SpecAndQName
        /// </summary>
        public SpecAndQName()
        {
            _buildSpec = null;
            _qualifiedName = ExtendedQualifiedName.Empty;
        }

        /// <summary>
        /// Constructor for SpecAndQName
        /// </summary>
        /// <param name="buildSpec">Build spec for this SpecAndQName</param>
        /// <param name="qualifiedName">Qualified name for this SpecAndQName</param>
        public SpecAndQName(BuildSpec buildSpec, ExtendedQualifiedName qualifiedName)
        {
            _buildSpec = buildSpec;
            _qualifiedName = qualifiedName;
        }

        /// <summary>
        /// Gets whether this instance is equal to the other SpecAndQName.
        /// </summary>
        public bool Equals(SpecAndQName other)
        {
            // Compared by reference rather than with ==, because the overloaded operator calls
            // back into Equals.
            if (other == null)
                return false;
            if (ReferenceEquals(this, other))
                return true;

            var isEmpty = IsEmpty;
            var otherIsEmpty = other.IsEmpty;

            // we want to return false if isEmpty == !otherIsEmpty
            if (isEmpty || otherIsEmpty)
                return isEmpty && otherIsEmpty;

            // Hash codes are cached, so this is a cheap early exit before comparing the qualified
            // name and build spec.
            if (GetHashCode() != other.GetHashCode())
                return false;

            return QualifiedName.Equals(other.QualifiedName)
                   && Equals(BuildSpec, other.BuildSpec);
        }

        /// <summary>
        /// Gets a string representation of the qualified name and target, should be used for debugging only
        /// </summary>
        public override string ToString()
        {
            // Shows the build spec as its hash code in hex, 0 when it is null, so it identifies an
            // instance only within one run.
            return $"{BuildSpec?.GetHashCode() ?? 0:X} {QualifiedName.ToUserVisibleString()}";
        }

        /// <summary>
        /// Gets whether object is equal to this instance.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj == null)
            {
                return false;
            }
            return (obj is SpecAndQName) && (Equals((SpecAndQName)obj));
        }

        /// <summary>
        /// Gets the hash code for this instance.
        /// </summary>
        public override int GetHashCode()
        {
            // A zero field means not yet computed; if the combined hash itself is zero it is
            // recomputed on every call, which is harmless since the inputs are readonly.
            if (_hashCode != 0)
                return _hashCode;

            _hashCode = HashCodeHelper.CombineHashCodes(_buildSpec?.GetHashCode() ?? 0, QualifiedName.GetHashCode());
            return _hashCode;
        }
        #region Serialization

        /// <summary>
        /// Constructor used for deserialization.
        /// </summary>
        /// <param name="info">The SerializationInfo being loaded</param>
        /// <param name="context">The StreamingContext to describe the source</param>
        private SpecAndQName(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
        {
            // The cached hash is not serialized, so it is reset here and recomputed lazily on
            // first use after deserialization.
            _hashCode = 0;
            _buildSpec = (BuildSpec)info.GetValue("_buildSpec", typeof(BuildSpec));
            _qualifiedName = (ExtendedQualifiedName)info.GetValue("_qualifiedName", typeof(ExtendedQualifiedName));
        }

        /// <summary>
        /// Performs the serialization step of ISerializable
        /// </summary>
        /// <param name="info">The SerializationInfo to fill with data</param>
        /// <param name="context">The StreamingContext to describe the source</param>
        [System.Security.Permissions.SecurityPermission(System.Security.Permissions.SecurityAction.Demand, SerializationFormatter = true)]
        public void GetObjectData(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
        {
            // Only the build spec and name are written; the cached hash is left out because it may
            // not be reproducible in another process.
            info.AddValue("_buildSpec", _buildSpec);
            info.AddValue("_qualifiedName", _qualifiedName);
        }
        #endregion

        /// <summary>
        /// equals operator
        /// </summary>
        /// <param name="left">Left SpecAndQName for comparison</param>
        /// <param name="right">Rightt SpecAndQName for comparison</param>
        public static bool operator ==(SpecAndQName left, SpecAndQName right)
        {
            // Casting to object avoids a recursive call into this operator.
            var leftIsNull = (object)left == null;
            var rightIsNull = (object)right == null;

            // we want to return false if leftIsNull == !rightIsNull
            if (leftIsNull || rightIsNull)
                return leftIsNull && rightIsNull;

            return left.Equals(right);
        }

        /// <summary>
        /// not equals operator
        /// </summary>
        /// <param name="left">Left SpecAndQName for comparison</param>
        /// <param name="right">Right SpecAndQName for comparison</param>
        public static bool operator !=(SpecAndQName left, SpecAndQName right)
        {
            return !(left == right);
        }

        /// <summary>
        /// Return Editor Name of the root from editor qualified name.
        /// </summary>
        public string EditorName => Name;

        /// <summary>
        /// Gets the editor name as the execution framework names compiled entities.
        /// </summary>
        CompilableDefinitionName IRuntimeEntityIdentity.EditorName => QualifiedName.CreateCompilableDefinitionName();

        /// <summary>
        /// Return runtime name of the root. This name, along qith the buildspec.TargetName can be used to load the root from executable.
        /// </summary>
        public string RuntimeName
        {
            get
            {
                // Without a build spec there is no target name to build a runtime name from, so an
                // empty string is returned.
                if (!(_buildSpec == null))
                    return ExtendedQualifiedNameHelper.DfirRootNameToRuntimeString(
                        ExtendedQualifiedNameHelper.EditorNameToRuntimeName(QualifiedName,
                            _buildSpec.TargetName));
                return string.Empty;
            }
        }

        /// <summary>
        /// Gets the name of the component that this function is defined in.
        /// </summary>
        public string ComponentName => _qualifiedName.ComponentName;

        /// <summary>
        /// Dfir root name (not including the target name).
        /// </summary>
        public string Name => ExtendedQualifiedNameHelper.DfirRootNameToRuntimeString(QualifiedName);

        /// <summary>
        /// Indicates if this name is empty, indicates whether the buildspec and qualified name are both empty
        /// </summary>
        public bool IsEmpty => QualifiedName.IsEmpty && (BuildSpec == null);
    }
}
