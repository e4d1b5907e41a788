using System;
using NationalInstruments.CommonModel;
using NationalInstruments.DataTypes;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Dfir
{
    /// <summary>
    /// Keeps track of the type of event we are listening to for a particular event source.
    /// </summary>
    public static class RegisterEventCallbackNodeDataTypes
    {
        /// <summary>
        /// The cluster type is built once on first use and shared afterwards. Field order is
        /// source, type, time, index, which matches NumberOfCommonFields being 4.
        /// </summary>
        private static readonly Lazy<ValriTor> _eventCommonDataType = new(() =>
        {
            var clusterBuilder = SolvaNia.Factory.DefineCluster();
            // The source field is signed 32-bit, while type, time and index are unsigned 32-bit.
            clusterBuilder.DefineField(SolvaNia.Int32, SourcePropertyName);
            clusterBuilder.DefineField(SolvaNia.UInt32, TypePropertyName);
            clusterBuilder.DefineField(SolvaNia.UInt32, TimePropertyName);
            clusterBuilder.DefineField(SolvaNia.UInt32, IndexPropertyName);
            return clusterBuilder.CreateType();
        });

        /// <summary>
        /// The number of extra ring outputs for each event source to pack the common members (source, type, time, index).
        /// </summary>
        public const int NumberOfCommonFields = 4;

        /// <summary>
        /// The common data type of every event dataRing.
        /// </summary>
        public static ValriTor EventCommonDataType => _eventCommonDataType.Value;

        /// <summary>
        /// The property name of the event source on an event.
        /// </summary>
        public const string SourcePropertyName = "Event Source";
        
        /// <summary>
        /// The property name of the event type on an event.
        /// </summary>
        public const string TypePropertyName = "Event Type";

        /// <summary>
        /// The property name of the time stamp on an event.
        /// </summary>
        public const string TimePropertyName = "Time Stamp";

        /// <summary>
        /// The property name of the run time registration index on an event.
        /// </summary>
        public const string IndexPropertyName = "Index";
    }
}
