/*
 * Describes usage-logging message types as a key plus an optional unique id, and sends them to the
 * core event source. CeipMessageType compares by both Key and UniqueId, and its hash code and
 * operators follow the same rule, so two instances built from the same strings are
 * interchangeable. ComponentsCeipHelpers exposes fixed message types as static properties.
 * LogMessage sends the key, a value and the unique id as usage data, while RecordUsageCount sends
 * only the key as a counter.
 */
using System;
using NationalInstruments.Core;
using NationalInstruments.UsageDataLogging;

namespace NationalInstruments.ComponentEditor
{
    /// <exclude/>
    public struct CeipMessageType
    {
        /// <exclude/>
        public CeipMessageType(string key, string uniqueId = "")
        {
            Key = key;
            UniqueId = uniqueId;
        }

        /// <exclude/>
        public string Key { get; }
        /// <exclude/>
        public string UniqueId { get; }

        /// <exclude/>
        public override bool Equals(object obj)
        {
            // A null obj or any other type fails this test and falls through to return false.
            if (obj is CeipMessageType)
            {
                var type = (CeipMessageType) obj;
                // Both parts must match: a type left with the default empty UniqueId never equals
                // one with a non-empty id, even when their keys agree.
                return Key == type.Key && UniqueId == type.UniqueId;
            }
            return false;
        }

        /// <exclude/>
        public override int GetHashCode() => HashCodeHelper.CombineHashCodes(Key.GetHashCode(), UniqueId.GetHashCode());

        /// <exclude/>
        public static bool operator ==(CeipMessageType left, CeipMessageType right) => left.Equals(right);
        /// <exclude/>
        public static bool operator !=(CeipMessageType left, CeipMessageType right) => !(left == right);
    }

    /// <exclude/>
    public static class ComponentsCeipHelpers
    {
        /// <exclude/>
        public static void LogMessage(CeipMessageType messageType, string value)
        {
            var metaData = UsageLogMetadata.CreateMetadata(LogMessageFrequency.Often, LogMessageSize.Small);
            CoreEventSource.Log.LogUsage(messageType.Key, value, messageType.UniqueId, metaData);
        }
      /// <exclude/>
        public static void RecordUsageCount(CeipMessageType messageType)
        {
            // Only the key is passed here, so types that share a key but differ in UniqueId add to
            // the same count.
            CoreEventSource.Log.RecordUsageCount(messageType.Key);
        }

        /// <exclude/>
        public static CeipMessageType ComponentBuilt { get; } = new CeipMessageType("NG_COMPONENT_BUILT", "]NM^TZ^UO][LdPVc");
        /// <exclude/>
        public static CeipMessageType ComponentCreated { get; } = new CeipMessageType("NG_COMPONENT_CREATED", "]NM^TZ^UO][MaLKcLN");
        /// <exclude/>
        public static CeipMessageType LooseVIDraggedToSdTarget { get; } = new CeipMessageType("NG_LOOSE_VI_DRAGGED_TO_SD_TARGET");
        /// <exclude/>
        public static CeipMessageType BuildCycle { get; } = new CeipMessageType("NG_BUILD_CYCLE");
        /// <exclude/>
        public static CeipMessageType LooseDependenciesError { get; } = new CeipMessageType("NG_NO_LOOSE_DEPENDENCIES_ERROR");
        /// <exclude/>
        public static CeipMessageType BuildWebApplication { get; } = new CeipMessageType("NG_BUILD_WEB_APPLICATION");
        /// <exclude/>
        public static CeipMessageType BinaryComponentBuildCount { get; } = new CeipMessageType("NG_BINARY_COMPONENT_BUILD_COUNT");
    }
}
