using NationalInstruments.Core;
using NationalInstruments.Core.IO;
using NationalInstruments.ExecutionFramework;
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace NationalInstruments.Compiler
{
    /// <summary>
    /// BuiltPackage for an external file. See EmptyBuiltPackage for more fields / functionality. We capture the
    /// externalFilePath in this object to allow the EQName to flatten down.
    /// </summary>
    [Serializable]
    public class ExternalFileBuiltPackage : EmptyBuiltPackage, IEquatable<ExternalFileBuiltPackage>
    {
        /// <summary>
        /// Create an external file built package.
        /// </summary>
        /// <param name="runtimeEntityIdentity">The <see cref="CompileSpecification"/> for the resource.</param>
        /// <param name="targetIdentity">The <see cref="QualifiedName"/> for the target.</param>
        /// <param name="dependencies">The collection of <see cref="CompilableDefinitionName"/>'s that this package depends on.</param>
        /// <param name="metadata">Extra data that is used by the compile driver.</param>
        /// <param name="pathRelativeToComponentRoot">Path to the external file, relative to the root component.</param>
        public ExternalFileBuiltPackage(CompileSpecification runtimeEntityIdentity, QualifiedName targetIdentity, IEnumerable<CompileSpecification> dependencies, CompileMetadata metadata, string pathRelativeToComponentRoot) : base(runtimeEntityIdentity, targetIdentity, dependencies, metadata)
        {
            // Stored as given; it may be null, which GetHashCode tolerates.
            PathRelativeToComponentRoot = pathRelativeToComponentRoot;
        }

        /// <summary>
        /// The external files relative path to the component in which it is used.
        /// </summary>
        public string PathRelativeToComponentRoot { get; private set; }
            
        /// <summary>
        /// Create an external file builtpackage. Called during serialization.
        /// </summary>
        protected ExternalFileBuiltPackage(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
            // The key must match the one written in GetObjectData; older streams without it would
            // throw here.
            PathRelativeToComponentRoot = info.GetString("PathRelativeToComponentRoot");          
        }

        /// <inheritdoc/>
        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);
            info.AddValue("PathRelativeToComponentRoot", PathRelativeToComponentRoot);
        }

        /// <inheritdoc/>
        public bool Equals(ExternalFileBuiltPackage other)
        {
            // Paths are compared with LongPath.PathNameEquals rather than ordinally. A null other
            // is passed to base.Equals before being dereferenced.
            return base.Equals(other)
                && LongPath.PathNameEquals(PathRelativeToComponentRoot, other.PathRelativeToComponentRoot);
        }

        /// <inheritdoc/>
        public override bool Equals(object obj)
        {
            if (obj is null)
            {
                return false;
            }

            if (ReferenceEquals(this, obj))
            {
                return true;
            }

            return obj is ExternalFileBuiltPackage other && Equals(other);
        }

        /// <inheritdoc/>
        public override int GetHashCode()
        {
            // The path is hashed by the comparer of LongPath.PathNameEquals, so the hash stays
            // consistent with the path-aware Equals.
            return HashCodeHelper.CombineHashCodes(base.GetHashCode(), LongPath.PathEqualityComparer.GetHashCode(PathRelativeToComponentRoot));
        }

        /// <summary>
        /// Are two instances of <see cref="ExternalFileBuiltPackage"/> equal.
        /// </summary>
        /// <param name="left">The first instance to compare.</param>
        /// <param name="right">The second instance to compare.</param>
        /// <returns>
        /// <c>true</c> if the specified objects are equal; otherwise, <c>false</c>.
        /// </returns>
        public static bool operator ==(ExternalFileBuiltPackage left, ExternalFileBuiltPackage right)
        {
            // Uses the static object.Equals, which handles null operands before calling the
            // virtual Equals.
            return Equals(left, right);
        }

        /// <summary>
        /// Are two instances of <see cref="ExternalFileBuiltPackage"/> different.
        /// </summary>
        /// <param name="left">The first instance to compare.</param>
        /// <param name="right">The second instance to compare.</param>
        /// <returns>
        /// <c> true</c> if the specified objects are different; otherwise, <c>false</c>. 
        /// </returns>
        public static bool operator !=(ExternalFileBuiltPackage left, ExternalFileBuiltPackage right)
        {
            return !Equals(left, right);
        }
    }
}
