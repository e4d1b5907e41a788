using NationalInstruments.Core;
using NationalInstruments.SourceModel;
using System;

namespace NationalInstruments.SystemManagement
{
    /// <summary>
    /// Attaches hardware detection metadata to an exported class.
    /// </summary>
    [StableApi]
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public sealed class WithHardwareDetectionMetadataAttribute : BaseExportMetadataAttribute
    {
        /// <summary>
        /// Creates the attribute with the given hardware detection.
        /// </summary>
        /// <param name="hardwareDetection">The hardware detection to record.</param>
        public WithHardwareDetectionMetadataAttribute(HardwareDetection hardwareDetection)
        {
            // The attribute allows multiple uses, so one class can carry several detections under
            // the same metadata key.
            AddMetadataValue<HardwareDetection>(HardwareDetectionMetadataKeys.HardwareDetection, hardwareDetection);
        }
    }
}
