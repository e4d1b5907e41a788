using System;
using System.Collections.Generic;
using NationalInstruments.NativeTarget;
using NationalInstruments.NativeTarget.Runtime;
using NationalInstruments.NativeTarget.Serialization;
using NationalInstruments.Restricted.NativeTarget;
using NationalInstruments.Restricted.NativeTarget.Runtime;
using NationalInstruments.Restricted.RemoteNativeTarget.ConnectionManager;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.Restricted.RemoteNativeTarget.Compiler
{
    /// <summary>
    /// Represents the Type Map used for Remote updates.
    /// </summary>
    #pragma warning disable 659
    internal class VITDInfo : IDataItemTypeMap, ISignalTypeMap
    #pragma warning restore 659
    {
        /// <summary>
        /// Shared empty map; every lookup on it returns null.
        /// </summary>
        internal static readonly VITDInfo Empty = new VITDInfo();
        /// <summary>
        /// Four four-byte counts, one per section of the message, all zero for an empty map.
        /// </summary>
        internal const int SizeOfNullVITDInfo = 4 + 4 + 4 + 4; 

        /// <summary>
        /// Every other table holds indexes into this list, so it has to be read first.
        /// </summary>
        private readonly IList<TypeMapEntry> _dataspaceTypeMap = new List<TypeMapEntry>();
        private readonly IDictionary<DcoIndex, int> _dcoIndexToTypeMapIndex = new Dictionary<DcoIndex, int>();
        private readonly IDictionary<int, int> _signalIndexToTypeMapIndex = new Dictionary<int, int>();
        private readonly IDictionary<DcoIndex, List<NativeDataType>> _extraDcoInfo = new Dictionary<DcoIndex, List<NativeDataType>>();

        internal VITDInfo()
        {
            // Do nothing
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="VITDInfo"/> class.
        /// </summary>
        /// <param name="message">Represents the message serializer.</param>
        public VITDInfo(IMessageDeserializer message)
        {
            if (message == null)
            {
                throw new ArgumentNullException("message");
            }

            // Read and deserailize the data type information.
            var dataspaceTypeCount = message.ReadSigned32(ByteOrder.BigEndian);
            for (var i = 0; i < dataspaceTypeCount; i++)
            {
                _dataspaceTypeMap.Add(new TypeMapEntry(message));
            }

            // Read the item count of the dco index to type map information
            var dcoIndexToTypeMapIndexCount = message.ReadSigned32(ByteOrder.BigEndian);

            for (var i = 0; i < dcoIndexToTypeMapIndexCount; i++)
            {
                // DCO indexes are implied by position: the i-th value read is the type index for
                // DCO i.
                var dcoIndex = new DcoIndex(i);
                _dcoIndexToTypeMapIndex[dcoIndex] = message.ReadSigned32(ByteOrder.BigEndian);
            }

            var extraDcoInfoCount = message.ReadSigned32(ByteOrder.BigEndian);
            for (var i = 0; i < extraDcoInfoCount; i++)
            {
                var dcoIndex = new DcoIndex(message.ReadSigned32(ByteOrder.BigEndian));
                var typeList = new List<NativeDataType>();
                var extraTypesSize = message.ReadSigned32(ByteOrder.BigEndian);
                for (int j = 0; j < extraTypesSize; j++)
                {
                    var typeIndex = message.ReadSigned32(ByteOrder.BigEndian);
                    // Each index is checked while parsing and an out-of-range one fails the whole
                    // parse, unlike the DCO and signal maps, which are checked only at lookup.
                    if (typeIndex < 0 || typeIndex >= _dataspaceTypeMap.Count)
                    {
                        throw new InvalidParseException("Bad type map index");
                    }
                    var nativeDataType = _dataspaceTypeMap[typeIndex].NativeType;
                    typeList.Add(nativeDataType);
                }
                // A repeated DCO index in the message replaces the earlier list.
                _extraDcoInfo[dcoIndex] = typeList;
            }

            // Read the signal dataspace map information
            var signalTypeMapCount = message.ReadSigned32(ByteOrder.BigEndian);

            for (var i = 0; i < signalTypeMapCount; i++)
            {
                // Signal indexes are also positional, from 0 to the count minus 1.
                _signalIndexToTypeMapIndex[i] = message.ReadSigned32(ByteOrder.BigEndian);
            }
        }

        /// <summary>
        /// Represents the data type of the data item (i.e. DCO) on the execution system.
        /// </summary>
        /// <param name="index">Represents the index of the dco.</param>
        /// <returns>Native Data Type if data type information is available else null</returns>
        public virtual NativeDataType GetDataItemNativeDataType(DcoIndex index)
        {
            // Unknown DCOs and out-of-range type indexes both return null instead of throwing.
            if (_dcoIndexToTypeMapIndex.ContainsKey(index))
            {
                var typeIndex = _dcoIndexToTypeMapIndex[index];
                if (typeIndex >= 0 && typeIndex < _dataspaceTypeMap.Count)
                {
                    return _dataspaceTypeMap[typeIndex].NativeType;
                }
            }
            return null;
        }

        /// <summary>
        /// Gets the native chart historical data type on the execution system
        /// </summary>
        /// <param name="index">The index of the dco for which the type is to be returned.</param>
        /// <returns>The list of native data types of the chart historical data</returns>
        public virtual IReadOnlyList<NativeDataType> GetChartHistoricalDataType(DcoIndex index)
        {
            // Returns the shared stored list, so callers must not change it.
            if (_extraDcoInfo.ContainsKey(index))
            {
                return _extraDcoInfo[index];
            }
            return null;
        }

        /// <summary>
        /// Represents the data type of the signal.
        /// </summary>
        /// <param name="signalIndex">Represents the index of the signal for which the type is to be returned.</param>
        /// <returns>Native Data Type if data type information is available else null</returns>
        public virtual NativeDataType GetSignalNativeDataType(SignalIndex signalIndex)
        {
            if (_signalIndexToTypeMapIndex.ContainsKey(signalIndex.Value))
            {
                var typeIndex = _signalIndexToTypeMapIndex[signalIndex.Value];
                if (typeIndex >= 0 && typeIndex < _dataspaceTypeMap.Count)
                {
                    var dataspaceType = _dataspaceTypeMap[typeIndex].NativeType;
                    if (dataspaceType == null)
                    {
                        return null;
                    }

                    // An array signal reports its element type and a string signal reports a plain
                    // string type; other types pass through unchanged.
                    if (dataspaceType.NativeTypeCode == NativeTypeCode.arrayCode)
                    {
                        return dataspaceType.InternalArrayType;
                    }
                    else if (dataspaceType.NativeTypeCode == NativeTypeCode.stringCode)
                    {
                        return NativeDataTypeFactory.FromValriTorForExecution(NationalInstruments.DataTypes.SolvaNia.String, JsonTypeSerialization.Default);
                    }
                    else
                    {
                        return dataspaceType;
                    }
                }
            }
            return null;
        }
    }
}
