using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using NationalInstruments.Core;
using NationalInstruments.ExecutionFramework;

namespace NationalInstruments.Compiler
{
    /// <summary>
    /// Immutable container for a list of <see cref="CompileSpecification"/>s that represents a dynamic API across all <see cref="CompileSignature"/>s.
    /// </summary>
    /// <remarks>
    /// This class is equatable on both <see cref="DynamicApiInformation.Parent"/> and <see cref="DynamicApiInformation.DynamicApis"/> (if present).
    /// The dynamic APIs are compared using an unordered comparison.
    /// </remarks>
    [Serializable]
    public struct DynamicApiInformation : IEquatable<DynamicApiInformation>, ISerializable
    {
        /// <summary>
        /// Creates a DynamicApiInformation instance that contains the given parent and the enumeration of all Dynamic APIs as a read only list.
        /// </summary>
        public DynamicApiInformation(CompileSpecification parent, IEnumerable<CompileSpecification> dynamicApi)
        {
            Verifier.VerifyArgumentIsNotNull(dynamicApi, nameof(dynamicApi));

            Parent = parent;
            // Copied into a list so later changes to the caller's sequence do not reach this
            // instance; the parent may be null.
            DynamicApis = dynamicApi.ToList();
        }

        /// <summary>
        /// For a dynamic dispatch on VI, this would be the VI compile specification and embedders. For a generated dynamic API, this would be null.
        /// </summary>
        public CompileSpecification Parent { get; }

        /// <summary>
        /// All of the specifications for the dynamic APIs in this DFIR.
        /// For a dynamic dispatch on VI, this would be the overrides of VI_dynamicDispatch. For a generated dynamic API, this would be the generated dynamic APIs.
        /// </summary>
        public IEnumerable<CompileSpecification> DynamicApis { get; }

        /// <summary>
        /// Returns the instance of DynamicApiInformation whose Parent is null and whose DynamicApis are empty.
        /// </summary>
        public static readonly DynamicApiInformation None = new DynamicApiInformation(null, Enumerable.Empty<CompileSpecification>());

        /// <summary>
        /// Returns whether this instance is equal to another instance.
        /// </summary>
        public bool Equals(DynamicApiInformation other)
        {
            // Order of DynamicApis does not matter; Parent is compared with ==. A default instance
            // has null DynamicApis and would throw here.
            return Parent == other.Parent && DynamicApis.UnorderedEquals(other.DynamicApis);
        }

        /// <summary>
        /// Returns true if <paramref name="left"/> is equal to <paramref name="right"/>.
        /// </summary>
        public static bool operator ==(DynamicApiInformation left, DynamicApiInformation right)
        {
            return left.Equals(right);
        }

        /// <summary>
        /// Returns true if <paramref name="left"/> is not equal to <paramref name="right"/>.
        /// </summary>
        public static bool operator !=(DynamicApiInformation left, DynamicApiInformation right)
        {
            return !(left == right);
        }

        /// <summary>
        /// Returns true if <paramref name="obj"/> is equal to this instance.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (ReferenceEquals(null, obj))
            {
                return false;
            }

            return obj is DynamicApiInformation && Equals((DynamicApiInformation)obj);
        }

        /// <summary>
        /// Returns a hash code for this instance.
        /// </summary>
        public override int GetHashCode()
        {
            // Order-invariant, matching the unordered comparison in Equals; a null Parent adds 0.
            return HashCodeHelper.CombineHashCodesOrderInvariant(Parent?.GetHashCode() ?? 0, DynamicApis);
        }

        #region Serialization Constructor and Methods

        private DynamicApiInformation(SerializationInfo info, StreamingContext context)
        {
            Parent = (CompileSpecification)info.GetValue("Parent", typeof(CompileSpecification));
            // Cast to List because GetObjectData always writes a List.
            DynamicApis = (List<CompileSpecification>)info.GetValue("DynamicApis", typeof(List<CompileSpecification>));
        }

        /// <summary>
        /// Populates the serialization data <see cref="ISerializable"/>
        /// </summary>
        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            info.AddValue("Parent", Parent);
            // ToList keeps the stored value a concrete List for the cast in the deserializing
            // constructor.
            info.AddValue("DynamicApis", DynamicApis.ToList());
        }

        #endregion
    }
}
