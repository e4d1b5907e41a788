using NationalInstruments.RealTime.SystemModel;
using NationalInstruments.SystemModel;

namespace NationalInstruments.Restricted.RealTime.SystemModel
{
    /// <summary>
    /// The system model namespaces that the real-time target's process service builders are associated with.
    /// </summary>
    internal static class TargetDeviceTypeIdentifiers
    {
        /// <summary>
        /// The real-time target's own system model namespace.
        /// </summary>
        public const string RealTime = RealTimeConstants.RealTimeNamespace;

        /// <summary>
        /// The system designer's system model namespace, where the hardware that hosts a target stands.
        /// </summary>
        public const string SystemDesigner = SystemModelConstants.NamespaceUri;
    }
}
