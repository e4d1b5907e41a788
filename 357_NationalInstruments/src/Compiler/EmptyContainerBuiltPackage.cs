/*
 * Extends the empty package result with a list of member compile specifications and carries that
 * list through construction, serialization, equality and hashing. The base fields are handled
 * first by the EmptyBuiltPackage constructors and GetObjectData. After that, the members are
 * stored, or written under the key "_members". Two container packages are equal when their base
 * fields match and EnumerableHelper.UnorderedEquals accepts their member lists.
 */
namespace NationalInstruments.Compiler
{
    using NationalInstruments.Core;
    using NationalInstruments.ExecutionFramework;
    using System;
    using System.Collections.Generic;
    using System.Runtime.Serialization;
    using System.Security.Permissions;
    
    /// <summary>
    /// Result of a synchronous compile.
    /// </summary>
    /// <seealso cref="T:NationalInstruments.ExecutionFramework.IBuiltPackage"/>    
    [Serializable]
    public class EmptyContainerBuiltPackage : EmptyBuiltPackage, IContainerBuiltPackage, IBuiltPackage, IEquatable<EmptyContainerBuiltPackage>
    {
        /// <summary>
        /// Set once in either constructor and never replaced afterwards.
        /// </summary>
        private readonly List<CompileSpecification> _members;

        /// <summary>
        /// Constructor purely for serialization.  No other reason to create these outside of compiler core.
        /// </summary>
        /// <param name="runtimeEntityIdentity"></param>
        /// <param name="targetIdentity"></param>
        /// <param name="dependencies"></param>
        /// <param name="members"></param>
        /// <param name="metadata"></param>
        public EmptyContainerBuiltPackage(CompileSpecification runtimeEntityIdentity, QualifiedName targetIdentity, IEnumerable<CompileSpecification> dependencies, IEnumerable<CompileSpecification> members, CompileMetadata metadata) 
            : base(runtimeEntityIdentity, targetIdentity, dependencies, metadata)
        {
            // Copied into a new list, so the caller's sequence can change afterwards without
            // altering the members.
            _members = new List<CompileSpecification>(members);
        }

        /// <summary>
        /// Gets the member built packages.
        /// </summary>
        public IEnumerable<CompileSpecification> Members
        {
            get
            {
                return _members;
            }
        }
        
        /// <summary>
        /// Creates the <see cref="EmptyContainerBuiltPackage"/> from serialization
        /// </summary>
        /// <param name="info"><see cref="SerializationInfo"/></param>
        /// <param name="context"><see cref="StreamingContext"/></param>
        protected EmptyContainerBuiltPackage(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
            // Runs after the base serialization constructor has restored the base fields, and
            // reads the key that GetObjectData writes.
            _members = (List<CompileSpecification>)info.GetValue("_members", typeof(List<CompileSpecification>));
        }

        /// <inheritdoc />
        public override void GetObjectData(SerializationInfo info, 
                                           StreamingContext context)
        {
            base.GetObjectData(info, context);
            // The base values are written first, then the members, stored with their runtime list
            // type under the key the serialization constructor reads.
            info.AddValue("_members", _members, _members.GetType());
        }

      /// <inheritdoc />
        public bool Equals(EmptyContainerBuiltPackage other)
        {
            // If other is null, base.Equals returns false and the && stops before other._members
            // is read.
            return base.Equals(other)
                   && EnumerableHelper.UnorderedEquals(_members, other._members);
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

            // Unlike the base override, which needs an exact type match, this accepts any object
            // that is an EmptyContainerBuiltPackage, including derived types.
            return obj is EmptyContainerBuiltPackage bp && Equals(bp);
        }
        
      /// <inheritdoc />
        public override int GetHashCode()
        {
            int hashCode = base.GetHashCode();
            HashCodeHelper.CombineHashCodesOrderInvariant(hashCode, _members);
            
            return hashCode;
        }
        
      /// <inheritdoc />
        public static bool operator ==(EmptyContainerBuiltPackage left, EmptyContainerBuiltPackage right) 
        {
            // Goes through object.Equals, which handles nulls and then calls the Equals(object)
            // override above.
            return Equals(left, right);
        }
        
      /// <inheritdoc />
        public static bool operator !=(EmptyContainerBuiltPackage left, EmptyContainerBuiltPackage right)
        {
            return !Equals(left, right);
        }
    }
}
