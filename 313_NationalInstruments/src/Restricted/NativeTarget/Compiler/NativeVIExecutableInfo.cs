/*
 * Keeps a built VI package's front panel, its map from data item name to index and its data item
 * storage array, next to the base name and the VirtualInstrument object type. GetObjectData and
 * the private constructor must use the same nameof keys and value types, or reading fails.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using System.Text;
using NationalInstruments.NativeTarget;
using NationalInstruments.NativeTarget.Compiler;
using NationalInstruments.NativeTarget.Runtime;

namespace NationalInstruments.Restricted.NativeTarget.Compiler
{
    [Serializable]
    public sealed class NativeVIExecutableInfo : NativeExecutableInfoBase, INativeVIExecutableInfo
    {
        public string FrontPanel { get; }

        public Dictionary<string, int> DataItemNameToIndexMaps { get; }

        public INativeDataItemStorage[] DataItemStorageArray { get; }

        public NativeVIExecutableInfo(NativeVIBuiltPackage sourceBuiltPackage) :
            base(
                sourceBuiltPackage.RuntimeEntityIdentity.EditorName, 
                NationalInstruments.NativeTarget.ObjectTypeInExecutionSystem.VirtualInstrument)
        {
            FrontPanel = sourceBuiltPackage.FrontPanel;
            // The dictionary and array are the package's own instances, not copies, so later
            // changes to them show here.
            DataItemNameToIndexMaps = sourceBuiltPackage.DataItemNameToIndexMaps;
            DataItemStorageArray = sourceBuiltPackage.DataItemStorageArray;
        }

        private NativeVIExecutableInfo(
            SerializationInfo info,
            StreamingContext context) 
            : base(info, context)
        {
            FrontPanel = info.GetString(nameof(FrontPanel));
            var pairs = (KeyValuePair<string, int>[])info.GetValue(
                nameof(DataItemNameToIndexMaps), typeof(KeyValuePair<string, int>[]));
            // The map is rebuilt from the stored pairs with the default string comparer, whatever
            // comparer the written dictionary had.
            DataItemNameToIndexMaps = pairs.ToDictionary(pair => pair.Key, pair => pair.Value);
            DataItemStorageArray = (INativeDataItemStorage[])info.GetValue(
                nameof(DataItemStorageArray), typeof(INativeDataItemStorage[]));
        }

        public override void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            base.GetObjectData(info, context);
            info.AddValue(nameof(FrontPanel), FrontPanel);
            // The map is written as a pair array, because the reading constructor expects that
            // array type.
            info.AddValue(nameof(DataItemNameToIndexMaps), DataItemNameToIndexMaps.ToArray());
            info.AddValue(nameof(DataItemStorageArray), DataItemStorageArray);
        }
    }
}
