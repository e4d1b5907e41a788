#region
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using NationalInstruments.DataInfrastructure;
using NationalInstruments.DataInfrastructure.Descriptors;
using NationalInstruments.DataInfrastructure.Primitives;
using NationalInstruments.DataValues;
#endregion

namespace NationalInstruments.Restricted.Core.DataValues
{
    /// <summary>
    /// Provides descriptor info on a <see cref="ClusterFieldCollection"/>
    /// </summary>
    public struct ClusterFieldCollectionDescriptor : IOpMultiSample<ClusterFieldCollection>
    {
        /// <summary>
        /// Template for the generic field decomposer; Make later closes it over each field type.
        /// </summary>
        private static readonly IGenericMaker<Func<ClusterFieldCollection, int, IBuffer>> _decomposeClusterFieldCollectionMaker =
            GenericMemberUtility.CreateMethodMaker<ClusterFieldCollection, int, IBuffer>(
                () => DecomposeClusterFieldCollection<object>(null, 0));

        /// <summary>
        /// Gets default value of <see cref="ClusterFieldCollection"/>
        /// </summary>
        /// <returns>Empty cluster field collection</returns>
        public ClusterFieldCollection GetDefaultValue()
        {
            return new ClusterFieldCollection(0);
        }

        /// <summary>
        /// Gets dimension data types
        /// </summary>
        /// <param name="value">Value to get the dimension data types of</param>
        /// <param name="decomposeOption">Trait for which to get the dimension data types</param>
        /// <returns><see cref="ReadOnlyCollection{T}"/> of <see cref="Type"/></returns>
        public ReadOnlyCollection<Type> GetDimensionDataTypes(ClusterFieldCollection value, Trait decomposeOption)
        {
            if (value == null)
            {
                // A null value has no dimensions.
                return Type.EmptyTypes.ToReadOnlyCollection();
            }

            Type[] returnValue = new Type[value.FieldCount];

            for (int i = 0; i < value.FieldCount; i++)
            {
                returnValue[i] = value.GetFieldType(i);
            }

            // For polar data with two fields the first two types swap places, so the angle type
            // comes first.
            if (TraitGroup.Contains(decomposeOption, CoordinateSystemTrait.Polar)
                && returnValue.Length == 2)
            {
                var rType = returnValue[0];
                var aType = returnValue[1];

                returnValue[0] = aType;
                returnValue[1] = rType;
            }

            return returnValue.ToReadOnlyCollection();
        }

        /// <summary>
        /// Decomposes the <see cref="ClusterFieldCollection"/>
        /// </summary>
        /// <param name="value">Value to decompose</param>
        /// <param name="decomposeOption">Trait for which to decompose the value</param>
        /// <returns>Returns <see cref="IList{T}"/> of <see cref="IBuffer"/></returns>
        /// <remarks>
        /// We don't currently know much info about the <see cref="ClusterFieldCollection"/>.  It may be point data or not.
        /// <para/>
        /// The descriptor can't take that into account cause it is static.  So we just ask if it is point data and take action
        /// or return a different value.
        /// </remarks>
        public IList<IBuffer> Decompose(ClusterFieldCollection value, Trait decomposeOption)
        {
            var types = GetDimensionDataTypes(value, decomposeOption);
            IList<IBuffer> returnValue = new List<IBuffer>();

            bool isPolar = TraitGroup.Contains(decomposeOption, CoordinateSystemTrait.Polar);

            // Point data becomes one buffer per field; anything else becomes an index buffer plus
            // one buffer holding the whole collection.
            if (IsPointData(value))
            {
                for (int i = 0; i < types.Count; ++i)
                {
                    // Calling this passing a type is creating a generic method at runtime to handle the type
                    // these are cached so it should be cheaper after the first type is used.
                    var decomposeClusterFieldCollection = _decomposeClusterFieldCollectionMaker.Make(types[i]);

                    // Matches the swapped polar type order: for two fields, i = 0 reads field 1
                    // and i = 1 reads field 0.
                    int fieldIndex = isPolar && types.Count == 2 ? 1 - i : i;
                    returnValue.Add(decomposeClusterFieldCollection(value, fieldIndex));
                }
            }
            else if (value != null)
            {
                // The index buffer has ClusterCount entries and is marked as the index dimension.
                returnValue.Add(SequenceBufferPool.CreateIntervalBuffer(value.ClusterCount, Unit.None, 0, 1));
                returnValue[0].Traits.Add(IndexBufferTrait.Instance);
                returnValue.Add(BufferPool.Default.GetBuffer(value, Unit.None));
            }

            return returnValue;
        }

        /// <summary>
        /// Composing a <see cref="ClusterFieldCollection"/> is not supported
        /// </summary>
        /// <param name="dimensionValues"><see cref="IList{T}"/> of <see cref="IBuffer"/></param>
        /// <param name="composeOption">Trait to compose option</param>
        /// <returns>Never returns</returns>
        public ClusterFieldCollection Compose(IList<IBuffer> dimensionValues, Trait composeOption)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// Null collections or null fields give an empty buffer of the field type instead of
        /// throwing.
        /// </summary>
        private static IBuffer DecomposeClusterFieldCollection<TField>(ClusterFieldCollection values, int fieldIndex)
        {
            if (values == null || values.GetField(fieldIndex) == null)
            {
                return BufferPool.GetEmptyBuffer<TField>();
            }

            // The cast assumes the field stores an IList of TField; a different storage type
            // throws InvalidCastException.
            var dataStore = new ClusterFieldCollectionDataStore<TField>((IList<TField>)values.GetField(fieldIndex));
            return ClusterFieldCollectionBufferPool.CreateClusterFieldCollectionBuffer(dataStore);
        }

        /// <summary>
        /// Point data means exactly two fields, each a non-null scalar numeric type.
        /// </summary>
        private static bool IsPointData(ClusterFieldCollection value)
        {
            if (value == null || value.FieldCount != 2)
            {
                return false;
            }

            var type0 = value.GetFieldType(0);
            var type1 = value.GetFieldType(1);
            return type0 != null && IsScalarNumericType(type0)
                && type1 != null && IsScalarNumericType(type1);
        }

        /// <summary>
        /// Scalar here means not enumerable and not complex; any other type, including non-numeric
        /// ones like bool, passes.
        /// </summary>
        private static bool IsScalarNumericType(Type type)
        {
            return
                !typeof(System.Collections.IEnumerable).IsAssignableFrom(type) &&
                type != typeof(ComplexDouble) &&
                type != typeof(ComplexSingle);
        }
    }
}
