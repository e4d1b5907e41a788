using NationalInstruments.Compiler;
using NationalInstruments.Core;
using NationalInstruments.ExecutionFramework;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;

namespace NationalInstruments.NativeTarget.Compiler
{
    /// <summary>
    /// Represents an built external library, which is referenced by the .NET, DLL or System Exec node
    /// </summary>
    [Serializable]
    public abstract class ExternalLibraryBuiltPackage : INativeBuiltPackage, ISerializable, IEquatable<ExternalLibraryBuiltPackage>
    {
        /// <summary>
        /// The entry points are copied into a List so that Members is never the caller's sequence,
        /// and serialization can store it as List&lt;CompileSpecification&gt;.
        /// </summary>
        protected ExternalLibraryBuiltPackage(
            CompileSpecification runtimeEntityIdentity,
            QualifiedName targetIdentity,
            uint compilerVersion,
            IEnumerable<CompileSpecification> entryPointIdentities,
            CompileMetadata metadata)
        {
            RuntimeEntityIdentity = runtimeEntityIdentity;
            TargetIdentity = targetIdentity;
            CompilerVersion = compilerVersion;

            var internalMembers = new List<CompileSpecification>();
            internalMembers.AddRange(entryPointIdentities);
            Members = internalMembers;

            Metadata = metadata;
        }

        /// <summary>
        /// Gets the binary representation of this package. It includes all the code necessary to run on the execution system.
        /// </summary>
        public byte[] GetBinary()
        {
            // Calling this throws every time.
            throw new NotImplementedException();
        }

        /// <summary>
        /// Gets the dependencies of this package. The dependencies are the identities of the other packages referenced
        /// by this package.
        /// </summary>
        public IEnumerable<IRuntimeEntityIdentity> GetDependencies()
        {
            // Packages of this kind always report no dependencies.
            return Enumerable.Empty<IRuntimeEntityIdentity>();
        }

        /// <summary>
        /// Main identity of this BuiltPackage
        /// </summary>
        public IRuntimeEntityIdentity RuntimeEntityIdentity { get; }

        /// <summary>
        /// Gets or sets the token for this built package.
        /// </summary>
        public BuiltPackageToken Token { get; set; }

        /// <summary>
        /// The component that created this runtime entity identity
        /// </summary>
        public QualifiedName TargetIdentity { get; }

        /// <summary>
        /// Version of the compiler that generated this
        /// </summary>
        public uint CompilerVersion { get; }

        /// <summary>
        /// Is the package connector pane valid for this.
        /// </summary>
        public bool IsPackageValid
        {
            // Always true, regardless of content.
            get { return true; }
        }

        /// <summary>
        /// CompileMetadata for the package
        /// </summary>
        public CompileMetadata Metadata { get; }

        /// <summary>
        /// Members of this package
        /// </summary>
        public IEnumerable<CompileSpecification> Members { get; }

        /// <summary>
        /// object type for the OBC timing system.
        /// </summary>
        public virtual ObjectTypeInExecutionSystem ObjType { get; }

		#region ISerializable Members
		/// <summary>
		/// The keys and types must match GetObjectData exactly. ObjType is not stored, so derived
		/// types must restore it themselves.
		/// </summary>
		protected ExternalLibraryBuiltPackage(SerializationInfo info, StreamingContext context)
		{
			this.RuntimeEntityIdentity = (CompileSpecification)info.GetValue("RuntimeEntityIdentity", typeof(CompileSpecification));
			this.Token = (BuiltPackageToken)info.GetValue("Token", typeof(BuiltPackageToken));
			this.TargetIdentity = (QualifiedName)info.GetValue("TargetIdentity", typeof(QualifiedName));
			this.CompilerVersion = info.GetUInt32("CompilerVersion");
			// The cast needs the stored value to be a List, which GetObjectData ensures by
			// declaring that type.
			this.Members = (List<CompileSpecification>)info.GetValue("Members", typeof(List<CompileSpecification>));
			this.Metadata = (CompileMetadata)info.GetValue("Metadata", typeof(CompileMetadata));
		}

		/// <summary>
		/// Virtual so that derived types can add their own fields; overrides should call this
		/// method to keep the base fields.
		/// </summary>
		public virtual void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			info.AddValue("RuntimeEntityIdentity", this.RuntimeEntityIdentity);
			info.AddValue("Token", this.Token);
			info.AddValue("TargetIdentity", this.TargetIdentity);
			info.AddValue("CompilerVersion", this.CompilerVersion);
			info.AddValue("Members", this.Members, typeof(List<CompileSpecification>));
			info.AddValue("Metadata", this.Metadata);
		}
		#endregion

		#region IEquatable<ExternalLibraryBuiltPackage> Members
		/// <summary>
		/// Determines whether the specified package is equal to this one.
		/// </summary>
		/// <param name="other">package to compare with this</param>
		public bool Equals(ExternalLibraryBuiltPackage other)
        {
            // The == operator goes through object.Equals, so this null check does not recurse into
            // the overload.
            if (other == null)
            {
                return false;
            }
            if (ReferenceEquals(this, other))
            {
                return true;
            }

            // Members are compared without regard to order, so packages whose entry points are
            // listed in a different order are equal. A null Token or Metadata on this side throws.
            if (RuntimeEntityIdentity.Equals(other.RuntimeEntityIdentity) &&
                Token.Equals(other.Token) &&
                TargetIdentity.Equals(other.TargetIdentity) &&
                CompilerVersion.Equals(other.CompilerVersion) &&
                ObjType.Equals(other.ObjType) &&
                EnumerableHelper.UnorderedEquals(Members, other.Members) &&
                Metadata.Equals(other.Metadata))
            {
                return true;
            }

            return false;
        }
        #endregion IEquatable Members

        #region Object Overrides

        /// <summary>
        /// Determines whether the specified object is an equal package.
        /// </summary>
        /// <param name="obj">object to compare with this</param>
		public override bool Equals(object obj)
        {
            // Null and reference checks
            if (ReferenceEquals(null, obj))
            {
                return false;
            }
            if (ReferenceEquals(this, obj))
            {
                return true;
            }
            ExternalLibraryBuiltPackage externalLib = obj as ExternalLibraryBuiltPackage;
            return externalLib != null ? Equals(externalLib) : false;
        }

        /// <summary>
        /// ==
        /// </summary>
        public static bool operator ==(ExternalLibraryBuiltPackage left, ExternalLibraryBuiltPackage right)
        {
            // object.Equals treats two nulls as equal and one null as unequal before calling the
            // virtual Equals.
            return object.Equals(left, right);
        }

        /// <summary>
        /// !=
        /// </summary>
        public static bool operator !=(ExternalLibraryBuiltPackage left, ExternalLibraryBuiltPackage right)
        {
            return !object.Equals(left, right);
        }

        /// <summary>
        /// Returns the hash code.
        /// </summary>
        public override int GetHashCode()
        {
            // This must stay consistent with Equals: Members are hashed order-invariantly because
            // Equals ignores their order.
            return
                HashCodeHelper.CombineHashCodesOrderInvariant(
                RuntimeEntityIdentity.GetHashCode()
                    .CombineHashCodes(Token.GetHashCode())
                    .CombineHashCodes(TargetIdentity.GetHashCode())
                    .CombineHashCodes(CompilerVersion.GetHashCode())
                    .CombineHashCodes(ObjType.GetHashCode()),
                    Members)
                    .CombineHashCodes(Metadata.GetHashCode());
        }
        #endregion Object Overrides
    }
}
