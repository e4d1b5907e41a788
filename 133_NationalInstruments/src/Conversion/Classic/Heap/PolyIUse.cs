using System;
using NationalInstruments.Restricted.LabVIEW.Conversion.Classic.Core;
using NationalInstruments.Conversion.Classic.Types;

namespace NationalInstruments.Conversion.Classic.Heap
{
    /// <summary>
    /// A subclass of alrirenUse, the object that binds an instrument to an instance.  The polyIUse is associated with
    /// a control or an indicator whose type is a cluster, the first of which is a polyviType. 
    /// </summary>
    [ClassID(ClassID.PolyIUse)]
    public class PolyIUse : InstrumentUse
    {
        // This class has a subclass called vSelector

        /// <summary>
        ///  Preferred Instance Index "1" based
        /// </summary>
        [HeapTagName(HeapTagName.PreferredInstIndex)]
        [TagDataType( TagDataType.Int32)]
        public int PreferredInstanceIndex { get; set; }

        /// <summary>
        /// InstanceSelector - a STR object name instrss used to dynamically specify instance
        /// </summary>
        [HeapTagName(HeapTagName.InstanceSelector)]
        [TagDataType( TagDataType.ScopedObject)]
        public BasicObject InstanceSelector { get; set; }

        /// <inheritdoc />
        internal override FunctionType GetFunctionType()
        {
            // The connector is expected to be a two-element cluster: a poly VI type followed by
            // the function type.
            var cluserType = ConnectorType as ClusterType;
            if (cluserType != null)
            {
                // Any other shape, including a non-cluster connector, yields null instead of a
                // guessed function type.
                if (cluserType.Elements.Count == 2 && cluserType.Elements[0] is PolyVIType && cluserType.Elements[1] is FunctionType)
                {
                    return cluserType.Elements[1] as FunctionType;
                }
            }

            return null;
        }
    }
}
