using NationalInstruments.Core;
using NationalInstruments.SourceModel;

namespace NationalInstruments.SystemModel
{
    /// <summary>
    /// Defines the essential information for a <see cref="IProcess"/> of kind <see cref="DeviceKind"/> that represents a device.
    /// </summary>
    [StableApi]
    [ExportKind(typeof(DeviceKind))]
    public class DeviceKind : HardwareKind
    {
        /// <summary>
        /// Defines the qualified name of the <see cref="DeviceKind"/>.
        /// </summary>
        public static readonly KindName Name = KindName.Get("Process.Device", SystemModelNamespaceSchema.XmlNamespace);
    }
}
