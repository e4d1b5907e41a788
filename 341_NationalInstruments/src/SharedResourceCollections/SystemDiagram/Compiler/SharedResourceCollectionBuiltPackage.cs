using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using System.Security;
using System.Security.Permissions;
using NationalInstruments.Compiler;
using NationalInstruments.Core;
using NationalInstruments.ExecutionFramework;

namespace NationalInstruments.SharedResourceCollections.SystemDiagram.Compiler
{
    /// <summary>
    /// A built package that contains all the CompileSpecifications for a collection of shared resources.
    /// </summary>
    [Serializable]
    internal class SharedResourceCollectionBuiltPackage : EmptyBuiltPackage, IContainerBuiltPackage, IEquatable<SharedResourceCollectionBuiltPackage>
    {
        /// <summary>
        /// Members come only from this list; the base is given an empty sequence, so the contained
        /// specifications are held here and not in the base package.
        /// </summary>
        private readonly List<CompileSpecification> _resources;

        /// <summary>
        /// Initializes a new instance of the <see cref="SharedResourceCollectionBuiltPackage"/> class.
        /// </summary>
        public SharedResourceCollectionBuiltPackage(CompileSpecification runtimeEntityIdentity,
            QualifiedName targetIdentity,
            IEnumerable<CompileSpecification> resources,
            CompileMetadata metadata)
            : base(runtimeEntityIdentity, targetIdentity, Enumerable.Empty<CompileSpecification>(), metadata)
        {
            // Copied into a new list so later changes to the caller's sequence do not alter a
            // package that may already sit in the built-package cache.
            this._resources = new List<CompileSpecification>(resources);
        }

        /// <inheritdoc />
        public IEnumerable<CompileSpecification> Members => this._resources;

        /// <summary>
        /// Initializes a new instance of the <see cref="SharedResourceCollectionBuiltPackage"/> class.
        /// </summary>
        protected SharedResourceCollectionBuiltPackage(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
            // The key must match the one written in GetObjectData, or deserialization cannot find
            // the stored list.
            this._resources =
                (List<CompileSpecification>)info.GetValue("_resources", typeof(List<CompileSpecification>));
        }

        [SecurityPermission(SecurityAction.Demand, SerializationFormatter = true)]
        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);
            // The base data is written first so the base deserialization constructor can read its
            // own fields; the list is stored under its runtime type.
            info.AddValue("_resources", this._resources, this._resources.GetType());
        }

        /// <summary>
        /// Whether two objects are equivalent.
        /// </summary>
        /// <param name="other">The object to test against.</param>
        /// <returns>True if the objects are equivalent; false otherwise.</returns>
        public bool Equals(SharedResourceCollectionBuiltPackage other)
        {
            // Base equality is checked first; only packages that agree on the base fields go on to
            // compare their resources.
            if (!base.Equals(other))
            {
                return false;
            }

            // Order is ignored, so two packages with the same resources listed in a different
            // order are equal.
            if (!this._resources.UnorderedEquals(other._resources))
            {
                return false;
            }

            return true;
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

            if (obj is SharedResourceCollectionBuiltPackage collection)
            {
                return Equals(collection);
            }

            return false;
        }

        /// <inheritdoc />
        public override int GetHashCode()
        {
            // The hash is order-invariant so it matches the unordered equality above; an
            // order-sensitive hash would give equal packages different hashes.
            var hash = base.GetHashCode();
            hash = HashCodeHelper.CombineHashCodesOrderInvariant(hash, this._resources);
            return hash;
        }

        /// <summary>
        /// Returns true if the left object instance is equal to the right object instance.
        /// </summary>
        public static bool operator ==(SharedResourceCollectionBuiltPackage left,
            SharedResourceCollectionBuiltPackage right)
        {
            // This calls the static object.Equals, which handles null operands before reaching the
            // override, so two nulls compare equal.
            return Equals(left, right);
        }

        /// <summary>
        /// Returns true if the left object instance is not equal to the right object instance.
        /// </summary>
        public static bool operator !=(SharedResourceCollectionBuiltPackage left,
            SharedResourceCollectionBuiltPackage right)
        {
            return !Equals(left, right);
        }
    }
}
