using System;
using System.Diagnostics.CodeAnalysis;

namespace NationalInstruments.LabVIEW.ExecutionFramework.Interfaces
{
    /// <summary>
    /// VIExecutionState is an enumeration which describes the current state of a VI.
    /// </summary>
    [SuppressMessage("Microsoft.Naming", "CA1714:FlagsEnumsShouldHavePluralNames", Justification = "TODO")]
    [SuppressMessage("Microsoft.Design", "CA1008:EnumsShouldHaveZeroValue", Justification = "TBD")]
    [Flags]
    public enum VIExecutionState
    {
        /// <summary>
        /// The default meaningful state for mode 0.
        /// </summary>
        None = 0,
        /// <summary>
        /// Indicates a VI is in an unknown state due to a bad event or communication error.
        /// This is the default state for new classes.  This means that in this state the states
        /// of the VI cannot be determined.
        /// </summary>
        [SuppressMessage("Microsoft.Naming", "CA1709:IdentifiersShouldBeCasedCorrectly", MessageId = "vi", Justification = "TODO")]
        [SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRF001:ConstFieldsShouldBePascalCased", Justification = "TODO")]
        viBad = 0,
        /// <summary>
        /// Indicates a VI is available/idle
        /// </summary>
        [SuppressMessage("Microsoft.Naming", "CA1709:IdentifiersShouldBeCasedCorrectly", MessageId = "vi", Justification = "TODO")]
        [SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRF001:ConstFieldsShouldBePascalCased", Justification = "TODO")]
        viIdle = 1,
        /// <summary>
        /// Indicates a VI is on and configured.  Logging may be occuring.
        /// </summary>
        [SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRF001:ConstFieldsShouldBePascalCased", Justification = "TODO")]
        [SuppressMessage("Microsoft.Naming", "CA1709:IdentifiersShouldBeCasedCorrectly", MessageId = "vi", Justification = "TODO")]
        viActive = 2,
        /// <summary>
        /// Reserved for future use
        /// </summary>
        [SuppressMessage("Microsoft.Naming", "CA1700:DoNotNameEnumValuesReserved", Justification = "TBD")]
        [SuppressMessage("Microsoft.Naming", "CA1709:IdentifiersShouldBeCasedCorrectly", MessageId = "vi", Justification = "TODO")]
        [SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRF001:ConstFieldsShouldBePascalCased", Justification = "TODO")]
        viReserved = 4,
        /// <summary>
        /// Indicates an operation is occuring regardless of the VI state.
        /// </summary>
        [SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRF001:ConstFieldsShouldBePascalCased", Justification = "TODO")]
        [SuppressMessage("Microsoft.Naming", "CA1709:IdentifiersShouldBeCasedCorrectly", MessageId = "vi", Justification = "TODO")]
        viRunning = 8,
        /// <summary>
        /// reserved, use only in the VI modal.
        /// </summary>
        [SuppressMessage("Microsoft.Naming", "CA1709:IdentifiersShouldBeCasedCorrectly", MessageId = "vi", Justification = "TODO")]
        [SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRF001:ConstFieldsShouldBePascalCased", Justification = "TODO")]
        [SuppressMessage("Microsoft.Naming", "CA1700:DoNotNameEnumValuesReserved", Justification = "TBD")]
        viIdleReserved = 5,
        /// <summary>
        /// reserved, use only in the VI modal.
        /// </summary>
        [SuppressMessage("Microsoft.Naming", "CA1700:DoNotNameEnumValuesReserved", Justification = "TBD")]
        [SuppressMessage("Microsoft.Naming", "CA1709:IdentifiersShouldBeCasedCorrectly", MessageId = "vi", Justification = "TODO")]
        [SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRF001:ConstFieldsShouldBePascalCased", Justification = "TODO")]
        viActiveReserved = 6,
        /// <summary>
        /// reserved, use only in the VI modal.
        /// </summary>
        [SuppressMessage("Microsoft.Naming", "CA1709:IdentifiersShouldBeCasedCorrectly", MessageId = "vi", Justification = "TODO")]
        [SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRF001:ConstFieldsShouldBePascalCased", Justification = "TODO")]
        [SuppressMessage("Microsoft.Naming", "CA1700:DoNotNameEnumValuesReserved", Justification = "TBD")]
        viIdleRunningReserved = 9,
        /// <summary>
        /// reserved, use only in the VI modal.
        /// </summary>
        [SuppressMessage("Microsoft.Naming", "CA1700:DoNotNameEnumValuesReserved", Justification = "TBD")]
        [SuppressMessage("Microsoft.Naming", "CA1709:IdentifiersShouldBeCasedCorrectly", MessageId = "vi", Justification = "TODO")]
        [SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRF001:ConstFieldsShouldBePascalCased", Justification = "TODO")]
        viActiveRunningReserved = 14,
        /// <summary>
        /// Indicates a VI is waiting on the threshold, has not been activated yet, and may be armed.
        /// </summary>
        [SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRF001:ConstFieldsShouldBePascalCased", Justification = "TODO")]
        [SuppressMessage("Microsoft.Naming", "CA1709:IdentifiersShouldBeCasedCorrectly", MessageId = "vi", Justification = "TODO")]
        viSuspended = 7,
        /// <summary>
        /// Indicates the device is CONFIGURED waiting on the given trigger.
        /// This also implies that the device is waiting on the threshold
        /// and time constraints as well.
        /// </summary>
        [SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRF001:ConstFieldsShouldBePascalCased", Justification = "TODO")]
        [SuppressMessage("Microsoft.Naming", "CA1709:IdentifiersShouldBeCasedCorrectly", MessageId = "vi", Justification = "TODO")]
        viRetrying = 9
    }
}
