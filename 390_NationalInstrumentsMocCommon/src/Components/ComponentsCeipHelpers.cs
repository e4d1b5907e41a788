/*
 * Declares usage-logging message types for component build, creation, build-cycle and
 * loose-dependency events, and reports them through CoreEventSource in two ways: LogMessage sends
 * a value under the type's key and unique id with fixed metadata, while RecordUsageCount only
 * bumps a counter for the key.
 */
using NationalInstruments.Core;
using NationalInstruments.UsageDataLogging;

namespace NationalInstruments.MocCommon.Components
{
    internal static class ComponentsCeipHelpers
    {
        public static CeipMessageType ComponentBuilt { get; } =
            new CeipMessageType("NG_COMPONENT_BUILT", "]NM^TZ^UO][LdPVc");

        public static CeipMessageType ComponentCreated { get; } =
            new CeipMessageType("NG_COMPONENT_CREATED", "]NM^TZ^UO][MaLKcLN");

        /// <summary>
        /// These two pass the shared RuntimeUxCeipHelpers string as their second argument instead
        /// of a string of their own.
        /// </summary>
        public static CeipMessageType BuildCycle { get; } =
            new CeipMessageType("NG_BUILD_CYCLE", RuntimeUxCeipHelpers.EncryptionString);

        public static CeipMessageType LooseDependenciesError { get; } =
            new CeipMessageType("NG_NO_LOOSE_DEPENDENCIES_ERROR", RuntimeUxCeipHelpers.EncryptionString);

        public static void LogMessage(CeipMessageType messageType, string value)
        {
            // Every message sent here is tagged deployment frequency and small size, whatever its
            // type.
            var metadata = UsageLogMetadata.CreateMetadata(
                LogMessageFrequency.Deployment, LogMessageSize.SmallMessage);
            CoreEventSource.Log.LogUsage(messageType.Key, value, messageType.UniqueId, metadata);
        }

        public static void RecordUsageCount(CeipMessageType messageType)
        {
            // Only the key is used, so the type's unique id plays no part in counts.
            CoreEventSource.Log.RecordUsageCount(messageType.Key);
        }
    }
}
