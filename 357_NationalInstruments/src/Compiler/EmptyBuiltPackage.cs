/*
 * Represents the outcome of a compile that produced no binary. It stores the compiled entity's
 * compile specification, the target name, a list of dependency specifications, a token and compile
 * metadata. Instances are filled either by the public constructor or by the protected
 * serialization constructor, which reads back the same five keys that GetObjectData writes.
 * Equality and hashing combine all five parts. The == and != operators go through the static
 * object.Equals, so after its null checks they reach the virtual Equals(object) override.
 */
namespace NationalInstruments.Compiler
{
    using NationalInstruments;
    using NationalInstruments.Core;
    using NationalInstruments.ExecutionFramework;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Runtime.Serialization;
    
    /// <summary>
    /// Result of a synchronous compile
    /// </summary>
    [Serializable]
    public class EmptyBuiltPackage : IBuiltPackage, ISerializable, IEquatable<EmptyBuiltPackage>
    {
        /// <summary>
        /// The runtime entity identity.
        /// </summary>
        private readonly CompileSpecification _identity;

        /// <summary>
        /// The runtime dependencies.
        /// </summary>
        private readonly List<CompileSpecification> _dependencies = new List<CompileSpecification>();

        /// <summary>
        /// Constructor purely for serialization.  No other reason to create these outside of compiler core.
        /// </summary>
        /// <param name="identity"></param>
        /// <param name="targetIdentity"></param>
        /// <param name="dependencies"></param>
        /// <param name="metadata"></param>
        public EmptyBuiltPackage(CompileSpecification identity, QualifiedName targetIdentity, IEnumerable<CompileSpecification> dependencies, CompileMetadata metadata)
        {
            // Token is not a constructor argument; it is assigned later through its public setter.
            _identity = identity;
            TargetIdentity = targetIdentity;
            // The dependencies are copied into a new list, so later changes to the caller's
            // sequence do not reach this package; a null sequence makes the List constructor throw
            // ArgumentNullException.
            _dependencies = new List<CompileSpecification>(dependencies);
            Metadata = metadata;
        }

        /// <summary>
        /// Gets the binary of this built package; an empty package has none.
        /// </summary>
        public byte[] GetBinary()
        {
            // Every call throws, so callers must not ask an empty package for its binary.
            throw new NotSupportedException();
        }

        /// <summary>
        /// Gets the dependencies.
        /// </summary>
        public IEnumerable<IRuntimeEntityIdentity> GetDependencies()
        {
            // Each stored specification is returned typed as IRuntimeEntityIdentity, in the order
            // it was supplied.
            return _dependencies.Cast<IRuntimeEntityIdentity>();
        }

        /// <inheritdoc />
        public BuiltPackageToken Token { get; set; }

        /// <summary>
        /// Gets the target identity.
        /// </summary>
        public QualifiedName TargetIdentity { get; private set; }
        
        /// <summary>
        /// Gets the runtime entity identity.
        /// </summary>
        public IRuntimeEntityIdentity RuntimeEntityIdentity
        {
            get
            {
                return _identity;
            }
        }
         
        /// <summary>
        /// Flag to determine if a built package is valid.
        /// </summary>
        public virtual bool IsPackageValid
        {
            get
            {
                // The value here is always true; a subclass can override it to report otherwise.
                return true;
            }
        }
        
        
        /// <summary>
        /// Gets the Compile Metadata for this <see cref="EmptyBuiltPackage"/> object.
        /// </summary>
        public CompileMetadata Metadata
        {
            get;
        }
        
        /// <summary>
        /// Creates the <see cref="EmptyBuiltPackage"/> from serialization
        /// </summary>
        /// <param name="info"><see cref="SerializationInfo"/></param>
        /// <param name="context"><see cref="StreamingContext"/></param>
        protected EmptyBuiltPackage(SerializationInfo info, StreamingContext context)
        {
            // Each key read here must match the key written in GetObjectData, or GetValue throws a
            // SerializationException; the dependency list is used as deserialized rather than
            // copied.
            _identity = (CompileSpecification)info.GetValue("_identity", typeof(CompileSpecification));
            _dependencies = (List<CompileSpecification>)info.GetValue("_dependencies", typeof(List<CompileSpecification>));
            Token = (BuiltPackageToken)info.GetValue("Token", typeof(BuiltPackageToken));
            TargetIdentity = (QualifiedName)info.GetValue("TargetIdentity", typeof(QualifiedName));
            Metadata = (CompileMetadata)info.GetValue("Metadata", typeof(CompileMetadata));
        }
        
        /// <inheritdoc />
        public virtual void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            // Writes the five values under the names the serialization constructor reads; the
            // container subclass calls this first and then adds its own entry.
            info.AddValue("_identity", _identity);
            info.AddValue("_dependencies", _dependencies);
            info.AddValue("Token", Token);
            info.AddValue("TargetIdentity", TargetIdentity);
            info.AddValue("Metadata", Metadata);
        }
        
        /// <inheritdoc />
        public bool Equals(EmptyBuiltPackage other)
        {
            if (ReferenceEquals(other, null))
            {
                return false;
            }
            
            if (ReferenceEquals(this, other))
            {
                return true;
            }
            
            // Identity, token, target and metadata use their own Equals. Dependencies match if
            // both calls return the same object or both sequences hold equal items in the same
            // order, so [A, B] and [B, A] are unequal.
            return RuntimeEntityIdentity.Equals(other.RuntimeEntityIdentity) 
                   && (ReferenceEquals(GetDependencies(), other.GetDependencies())
                       || (GetDependencies() != null && other.GetDependencies() != null && GetDependencies().SequenceEqual(other.GetDependencies())))
                   && Token.Equals(other.Token)
                   && TargetIdentity.Equals(other.TargetIdentity)
                   && Metadata.Equals(other.Metadata);
        }
        
        /// <inheritdoc />
        public override bool Equals(object obj)
        {
            if (obj == null)
            {
                return false;
            }
            
            if (ReferenceEquals(this, obj))
            {
                return true;
            }
            
            // The runtime types must match exactly, so through this override an EmptyBuiltPackage
            // never equals an EmptyContainerBuiltPackage, even when their base fields are the
            // same.
            return obj.GetType() == GetType() && Equals((EmptyBuiltPackage)obj);
        }
        
        /// <inheritdoc />
        public override int GetHashCode()
        {
            // Starts from the identity hash and folds in each dependency with the order-invariant
            // combiner, then the token, target and metadata with the ordered combiner. Equal
            // packages share all of these values, so they yield the same hash.
            int hashCode = _identity.GetHashCode();
            if (_dependencies != null)
            {
                foreach(var dep in _dependencies)
                {
                    hashCode = HashCodeHelper.CombineHashCodesOrderInvariant(hashCode, dep.GetHashCode());
                }
            }
            hashCode = HashCodeHelper.CombineHashCodes(hashCode, Token.GetHashCode());
            hashCode = HashCodeHelper.CombineHashCodes(hashCode, TargetIdentity.GetHashCode());
            hashCode = HashCodeHelper.CombineHashCodes(hashCode, Metadata.GetHashCode());
            
            return hashCode;
        }
        
        /// <inheritdoc />
        public static bool operator ==(EmptyBuiltPackage left, EmptyBuiltPackage right) 
        {
            // The static object.Equals returns true for two nulls and false for one null.
            // Otherwise it calls the virtual Equals(object) override of left.
            return Equals(left, right);
        }
        
        /// <inheritdoc />
        public static bool operator !=(EmptyBuiltPackage left, EmptyBuiltPackage right)
        {
            return !Equals(left, right);
        }
    }
}
