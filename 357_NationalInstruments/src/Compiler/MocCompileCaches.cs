using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;

using NationalInstruments.Core;
using NationalInstruments.ExecutionFramework;

namespace NationalInstruments.Compiler
{
	/// <summary>
	/// Defines the binary package produced by a compile, which is cached as an individual file in a
	/// <see cref="IObjectCache"/>, and can be linked to other such packages.
	/// </summary>
	/// <seealso cref="FileOnDiskBuiltPackage"/>
	[Serializable]
	public abstract class FileInCacheBuiltPackage : IBuiltPackage, ISerializable, IEquatable<FileInCacheBuiltPackage>
	{
        /// <summary>
		/// The binary package contents.
		/// </summary>
		private readonly byte[] _contents;

		/// <summary>
		/// Starts as an empty list so that GetDependencies and GetHashCode work before
		/// SetDependencies is ever called.
		/// </summary>
		private List<CompileSpecification> _dependencies = new List<CompileSpecification>();

		/// <summary>
		/// Initializes a new instance of the <see cref="FileInCacheBuiltPackage"/> class.
		/// </summary>
		/// <param name="runtimeEntityIdentity">The runtime entity represented by this package.</param>
		/// <param name="targetIdentity">The identity of the target on which the file is currently cached. </param>
		/// <param name="contents">The contents of the compiled code.</param>
		/// <param name="metadata">Metadata about the compilation resulting in this package.</param>
	    protected FileInCacheBuiltPackage(
			CompileSpecification runtimeEntityIdentity,
			QualifiedName targetIdentity,
			byte[] contents,
	        CompileMetadata metadata)
	    {
			// The parameter is a CompileSpecification but is stored as IRuntimeEntityIdentity; the
			// serialization constructor casts it back, so only a CompileSpecification can
			// round-trip.
			RuntimeEntityIdentity = runtimeEntityIdentity;
			TargetIdentity = targetIdentity;
			// The array is kept by reference, not copied, so GetBinary hands out the same buffer
			// and any caller writing to it changes this package and its hash code.
			_contents = contents;
            Metadata = metadata;
		}

		/// <summary>
		/// Gets the RuntimeEntityIdentity.
		/// </summary>
		public IRuntimeEntityIdentity RuntimeEntityIdentity { get; private set; }

		/// <summary>
		/// Gets or sets the hash of this package to check if it is still valid, i.e. its source
		/// is unchanged.
		/// </summary>
		public BuiltPackageToken Token { get; set; }

		/// <summary>
		/// Retrieves the identity of a deployment target.
		/// </summary>
		/// <remarks>
		/// In a MOC world, the identity of a deployment target contains all state on the target that the transforms we do
		/// on target depend on. For example, if we are doing on-target type resolution, the target identity would include
		/// the type name context.
		/// </remarks>
		public QualifiedName TargetIdentity { get; private set; }

		/// <summary>
		/// Returns an enumerable list of all dependencies that are required to be deployed on deployment.
		/// </summary>
		public IEnumerable<IRuntimeEntityIdentity> GetDependencies()
		{
			// This is a lazy view over the current list. A later SetDependencies swaps the list,
			// so a view taken before that still enumerates the old dependencies.
			return _dependencies.Cast<IRuntimeEntityIdentity>();
		}

		/// <summary>
		/// Add a list of dependencies to the built package.
		/// </summary>
		/// <param name="dependencies">The dependency list to merge.</param>
        public void SetDependencies(IEnumerable<CompileSpecification> dependencies)
		{
			// This replaces the existing dependencies rather than merging with them. The input is
			// copied here, so later changes to the caller's sequence are not seen.
			_dependencies = new List<CompileSpecification>(dependencies);
		}

		/// <summary>
		/// Retrieves all the binary data.
		/// </summary>
		public byte[] GetBinary()
		{
			// Returns the stored array itself; callers must not modify it.
			return _contents;
		}

		/// <summary>
		/// Gets a value indicating whether the cached package is valid.
		/// </summary>
		/// <remarks>
        /// The package is always considered valid.
        /// </remarks>
		public bool IsPackageValid => true;

	    /// <inheritdoc />
	    public CompileMetadata Metadata { get; }

		/// <summary>
		/// Initializes a new instance of the <see cref="FileInCacheBuiltPackage"/> class, and when implemented by a
		/// derived class, fills a <see cref="T:SerializationInfo"/> with the additional data needed to
		/// serialize the target object.
		/// </summary>
		/// <param name="info">
		/// The <see cref="SerializationInfo"/> to populate with serialized data.
		/// </param>
		/// <param name="context">
		/// The destination for this serialization.
		/// </param>
		protected FileInCacheBuiltPackage(
			SerializationInfo info,
			StreamingContext context)
		{
			// Every key read here must match a key written in GetObjectData, since both sides use
			// the same nameof strings. Renaming a member changes its key and breaks reading older
			// serialized data.
			RuntimeEntityIdentity = (CompileSpecification)info.GetValue(nameof(RuntimeEntityIdentity), typeof(CompileSpecification));
			TargetIdentity = (QualifiedName)info.GetValue(nameof(TargetIdentity), typeof(QualifiedName));
			Token = (BuiltPackageToken)info.GetValue(nameof(Token), typeof(BuiltPackageToken));
			// A null list is possible if one was serialized; Equals and GetHashCode allow for a
			// null dependency list.
			_dependencies = (List<CompileSpecification>)info.GetValue(nameof(_dependencies), typeof(List<CompileSpecification>));
			_contents = (byte[])info.GetValue(nameof(_contents), typeof(byte[]));
            Metadata = (CompileMetadata)info.GetValue(nameof(Metadata), typeof(CompileMetadata));
		}

		/// <summary>
		/// Populates a <see cref="T:System.Runtime.Serialization.SerializationInfo"/> with the data needed
		/// to serialize the target object.
		/// </summary>
		/// <param name="info">
		/// The <see cref="T:System.Runtime.Serialization.SerializationInfo"/> to populate with serialized data.
		/// </param>
		/// <param name="context">
		/// The destination for this serialization.
		/// </param>
		public virtual void GetObjectData(
			SerializationInfo info,
			StreamingContext context)
		{
			// Derived classes that override this must call the base method so these six values are
			// written for the protected serialization constructor.
			info.AddValue(nameof(RuntimeEntityIdentity), RuntimeEntityIdentity);
			info.AddValue(nameof(TargetIdentity), TargetIdentity);
			info.AddValue(nameof(Token), Token);
			info.AddValue(nameof(_dependencies), _dependencies);
			info.AddValue(nameof(_contents), _contents);
            info.AddValue(nameof(Metadata), Metadata);
		}

		#region Equality

		/// <summary>
		/// Determines whether the specified object is equal to the current object.
		/// </summary>
		/// <returns>
		/// true if the specified object  is equal to the current object; otherwise, false.
		/// </returns>
		/// <param name="other">The object to compare with the current object. </param>
		public bool Equals(FileInCacheBuiltPackage other)
		{
			if (other is null)
			{
				return false;
			}

			if (ReferenceEquals(this, other))
			{
				return true;
			}

			// Comparison order: identity, target, token, dependencies in order, byte contents
			// element by element, then metadata. A null Token or Metadata on this side throws here
			// rather than returning false.
			return RuntimeEntityIdentity.Equals(other.RuntimeEntityIdentity) &&
			TargetIdentity.Equals(other.TargetIdentity) &&
			Token.Equals(other.Token) &&
			(ReferenceEquals(GetDependencies(), other.GetDependencies()) || (GetDependencies() is not null && other.GetDependencies() is not null &&
			GetDependencies().SequenceEqual(other.GetDependencies()))) &&
			((GetBinary() == null && other.GetBinary() == null) || (GetBinary() != null && other.GetBinary() != null && Equals(GetBinary(), other.GetBinary()))) &&
			Metadata.Equals(other.Metadata);
		}

		/// <summary>Determines whether the current instance equals the specified object.</summary>
		/// <returns>true if the current instance equals the specified object; otherwise, false.</returns>
		/// <param name="obj">The object to compare with the current instance. </param>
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

			// The exact runtime type must match, so two different derived classes with identical
			// data are not equal.
			return obj.GetType() == GetType() && Equals((FileInCacheBuiltPackage)obj);
		}

		/// <summary>
		/// Returns the hash code for this object.
		/// </summary>
		/// <returns>The hash code for this object.</returns>
		public override int GetHashCode()
		{
			// Every field read by Equals feeds into this hash, so equal packages get equal hash
			// codes.
			var hashCode = RuntimeEntityIdentity.GetHashCode();

			if (null != _dependencies)
			{
				foreach (var identity in _dependencies)
				{
					// Dependencies are combined order-invariantly, so a reordered list gives the
					// same hash while Equals still treats it as different; that is allowed, since
					// it only causes a collision.
					hashCode = hashCode.CombineHashCodesOrderInvariant(identity.GetHashCode());
				}
			}

			hashCode = hashCode.CombineHashCodes(Token.GetHashCode());
			hashCode = hashCode.CombineHashCodes(TargetIdentity.GetHashCode());
			if (null != _contents)
			{
				// The contents are hashed byte by byte, matching the value comparison in Equals
				// instead of array reference identity.
				hashCode = HashCodeHelper.CombineHashCodes(hashCode, _contents);
			}

		    hashCode = hashCode.CombineHashCodes(Metadata.GetHashCode());
            return hashCode;
		}

		/// <summary>
		/// Determines whether the specified values are equal.
		/// </summary>
		/// <param name="left">The left.</param>
		/// <param name="right">The right.</param>
		/// <returns>
		/// true if the specified values are equal; otherwise, false.
		/// </returns>
		public static bool operator ==(FileInCacheBuiltPackage left, FileInCacheBuiltPackage right)
		{
            // This resolves to the static object.Equals, which handles null on either side and
            // then calls the virtual Equals(object).
            return Equals(left, right);
		}

		/// <summary>
		/// Determines whether the specified values are not equal.
		/// </summary>
		/// <param name="left">The left.</param>
		/// <param name="right">The right.</param>
		/// <returns>
		/// true if the specified values are not equal; otherwise, false.
		/// </returns>
		public static bool operator !=(FileInCacheBuiltPackage left, FileInCacheBuiltPackage right)
		{
            return !Equals(left, right);
		}

		private static bool Equals(byte[] array1, byte[] array2)
		{
            // This assumes neither array is null; callers must rule out the case where only one is
            // null.
            return array1.Length == array2.Length && !array1.Where((t, i) => t != array2[i]).Any();
		}
		#endregion
    }

    /// <summary>
    /// Defines the binary package produced by a compile that produced a file on disk.
    /// </summary>
    /// <seealso cref="FileInCacheBuiltPackage"/>
    [Serializable]
    public class FileOnDiskBuiltPackage : IBuiltPackage, ISerializable, IEquatable<FileOnDiskBuiltPackage>
    {
        /// <summary>
        /// Gets or sets the path where the source file was found.
        /// </summary>
        public string SourceFilePath { get; private set; }

        /// <summary>
        /// Gets or sets the path to where the target file was expected to be.
        /// </summary>
        public string TargetFilePath { get; private set; }

        /// <summary>
        /// Gets or sets the runtime entity this package represents.
        /// </summary>
        public IRuntimeEntityIdentity RuntimeEntityIdentity { get; private set; }

        /// <summary>
        /// Gets or sets the hash of this package which can be used to validate that the package is up to date.
        /// </summary>
        public BuiltPackageToken Token { get; set; }

        /// <summary>
        /// Gets or sets the identity of the target for which this package is.
        /// </summary>
        /// <remarks>
        /// In a MOC world, the identity of a deployment target contains all state on the target that the transforms we do
        /// on target depend on. For example, if we are doing on-target type resolution, the target identity would include
        /// the type name context.
        /// </remarks>
        public QualifiedName TargetIdentity { get; private set; }

        /// <summary>
        /// Starts as an empty list so that GetDependencies and GetHashCode work before
        /// SetDependencies is ever called.
        /// </summary>
        private List<CompileSpecification> _dependencies = new List<CompileSpecification>();

        /// <summary>
        /// Initializes a new instance of the <see cref="FileOnDiskBuiltPackage"/> class.
        /// </summary>
        /// <param name="runtimeEntityIdentity">The runtime entity represented by this package.</param>
        /// <param name="targetIdentity">The identity of the target on which the file is currently cached. </param>
        /// <param name="targetFilePath">The path of the target file.</param>
        /// <param name="sourceFilePath">The path of the source file.</param>
        /// <param name="metadata">Metadata about the compilation resulting in this package.</param>
        public FileOnDiskBuiltPackage(
            CompileSpecification runtimeEntityIdentity,
            QualifiedName targetIdentity,
            string targetFilePath,
            string sourceFilePath,
            CompileMetadata metadata)
        {
            RuntimeEntityIdentity = runtimeEntityIdentity;
            TargetIdentity = targetIdentity;
            TargetFilePath = targetFilePath;
            SourceFilePath = sourceFilePath;
            Metadata = metadata;
        }

        /// <summary>
        /// Returns an enumerable list of all dependencies that are required to be deployed on deployment.
        /// </summary>
        /// <returns></returns>
        public IEnumerable<IRuntimeEntityIdentity> GetDependencies()
        {
            return _dependencies.Cast<IRuntimeEntityIdentity>();
        }

        /// <summary>
        /// Add a list of dependencies to the built package.
        /// </summary>
        /// <param name="dependencies">The dependency list to merge.</param>
        public void SetDependencies(IEnumerable<CompileSpecification> dependencies)
        {
            // This replaces the existing dependencies rather than merging with them, and copies
            // the input.
            _dependencies = new List<CompileSpecification>(dependencies);
        }

        /// <summary>
        /// Returns null because this cache doesn't package compiled code as byte[]
        /// </summary>
        /// <returns></returns>
        public byte[] GetBinary()
        {
            // The compiled output lives at TargetFilePath, so no in-memory bytes exist. The binary
            // parts of Equals and GetHashCode therefore always see null.
            return null;
        }

        /// <summary>
        /// Can't get any more valid than this because it's sitting on disk here and will remain until after deployment.
        /// </summary>
        public bool IsPackageValid => true;

        /// <inheritdoc />
        public CompileMetadata Metadata { get; }

        /// <summary>
        /// Initializes a new instance of the <see cref="FileOnDiskBuiltPackage"/> class, and when implemented by a
        /// derived class, fills a <see cref="T:SerializationInfo"/> with the additional data needed to
        /// serialize the target object.
        /// </summary>
        /// <param name="info">
        /// The <see cref="SerializationInfo"/> to populate with serialized data.
        /// </param>
        /// <param name="context">
        /// The destination for this serialization.
        /// </param>
        protected FileOnDiskBuiltPackage(
            SerializationInfo info,
            StreamingContext context)
        {
            RuntimeEntityIdentity = (CompileSpecification)info.GetValue(nameof(RuntimeEntityIdentity), typeof(CompileSpecification));
            TargetIdentity = (QualifiedName)info.GetValue(nameof(TargetIdentity), typeof(QualifiedName));
            Token = (BuiltPackageToken)info.GetValue(nameof(Token), typeof(BuiltPackageToken));
            _dependencies = (List<CompileSpecification>)info.GetValue(nameof(_dependencies), typeof(List<CompileSpecification>));
            // The paths are stored as strings and may come back null if null was written.
            TargetFilePath = info.GetString(nameof(TargetFilePath));
            SourceFilePath = info.GetString(nameof(SourceFilePath));
            Metadata = (CompileMetadata)info.GetValue(nameof(Metadata), typeof(CompileMetadata));
        }

        /// <summary>
        /// Populates a <see cref="T:System.Runtime.Serialization.SerializationInfo"/> with the data needed
        /// to serialize the target object.
        /// </summary>
        /// <param name="info">
        /// The <see cref="T:System.Runtime.Serialization.SerializationInfo"/> to populate with serialized data.
        /// </param>
        /// <param name="context">
        /// The destination for this serialization.
        /// </param>
        public virtual void GetObjectData(
            SerializationInfo info,
            StreamingContext context)
        {
            info.AddValue(nameof(RuntimeEntityIdentity), RuntimeEntityIdentity);
            info.AddValue(nameof(TargetIdentity), TargetIdentity);
            info.AddValue(nameof(Token), Token);
            info.AddValue(nameof(_dependencies), _dependencies);
            info.AddValue(nameof(TargetFilePath), TargetFilePath);
            info.AddValue(nameof(SourceFilePath), SourceFilePath);
            info.AddValue(nameof(Metadata), Metadata);
        }

        #region Equality

        /// <summary>
        /// Determines whether the specified object is equal to the current object.
        /// </summary>
        /// <returns>
        /// true if the specified object  is equal to the current object; otherwise, false.
        /// </returns>
        /// <param name="other">The object to compare with the current object. </param>
        public bool Equals(FileOnDiskBuiltPackage other)
        {
            if (other is null)
            {
                return false;
            }

            if (ReferenceEquals(this, other))
            {
                return true;
            }

            // A null TargetFilePath or SourceFilePath on this side throws here, while GetHashCode
            // tolerates nulls by hashing them as 0.
            return TargetFilePath.Equals(other.TargetFilePath) &&
                   SourceFilePath.Equals(other.SourceFilePath) &&
                   RuntimeEntityIdentity.Equals(other.RuntimeEntityIdentity) &&
                   (ReferenceEquals(GetDependencies(), other.GetDependencies()) || (GetDependencies() is not null && other.GetDependencies() is not null && 
                   GetDependencies().SequenceEqual(other.GetDependencies()))) &&
                   Token.Equals(other.Token) &&
                   TargetIdentity.Equals(other.TargetIdentity) &&
                   ((GetBinary() == null && other.GetBinary() == null) || Equals(GetBinary(), other.GetBinary())) &&
                   Metadata.Equals(other.Metadata);
        }

        /// <summary>Determines whether the current instance equals the specified object.</summary>
        /// <returns>true if the current instance equals the specified object; otherwise, false.</returns>
        /// <param name="obj">The object to compare with the current instance. </param>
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

            return obj.GetType() == GetType() && Equals((FileOnDiskBuiltPackage)obj);
        }

        /// <summary>
        /// Returns the hash code for this object.
        /// </summary>
        /// <returns>The hash code for this object.</returns>
        public override int GetHashCode()
        {
            var hashCode = RuntimeEntityIdentity.GetHashCode();
            hashCode = hashCode.CombineHashCodes(TargetFilePath != null ? TargetFilePath.GetHashCode() : 0);
            hashCode = hashCode.CombineHashCodes(SourceFilePath != null ? SourceFilePath.GetHashCode() : 0);

            if (null != _dependencies)
            {
                foreach (var identity in _dependencies)
                {
                    hashCode = hashCode.CombineHashCodesOrderInvariant(identity.GetHashCode());
                }
            }

            hashCode = hashCode.CombineHashCodes(Token.GetHashCode());
            hashCode = hashCode.CombineHashCodes(TargetIdentity.GetHashCode());
            // GetBinary is always null here, so this step always combines 0.
            hashCode = hashCode.CombineHashCodes(GetBinary() != null ? GetBinary().GetHashCode() : 0);

            hashCode = hashCode.CombineHashCodes(Metadata.GetHashCode());

            return hashCode;
        }

        /// <summary>
        /// Determines whether the specified values are equal.
        /// </summary>
        /// <param name="left">The left.</param>
        /// <param name="right">The right.</param>
        /// <returns>
        /// true if the specified values are equal; otherwise, false.
        /// </returns>
        public static bool operator ==(FileOnDiskBuiltPackage left, FileOnDiskBuiltPackage right)
        {
            return Equals(left, right);
        }

        /// <summary>
        /// Determines whether the specified values are not equal.
        /// </summary>
        /// <param name="left">The left.</param>
        /// <param name="right">The right.</param>
        /// <returns>
        /// true if the specified values are not equal; otherwise, false.
        /// </returns>
        public static bool operator !=(FileOnDiskBuiltPackage left, FileOnDiskBuiltPackage right)
        {
            return !Equals(left, right);
        }

        private static bool Equals(byte[] array1, byte[] array2)
        {
            return array1.Length == array2.Length && !array1.Where((t, i) => t != array2[i]).Any();
        }
        #endregion
    }
}
