using System;
using System.Diagnostics.CodeAnalysis;
using NationalInstruments.X3.LauncherShared;

namespace NationalInstruments.X3.LauncherService
{
    /// <summary>
    /// Event args for deliver initial silverlight supplied info.
    /// </summary>
    [SuppressMessage("NationalInstruments.MeasurementStudio.Libraries",
        "LRT001:AllTypesAreInNationalInstrumentsNamespace",
        Justification = "TODO")]
    public class DeliverInitialSilverlightSuppliedInfoEventArgs : EventArgs
    {
        /// <summary>
        /// Get/set deliver initial silverlight supplied info request.
        /// </summary>
        public DeliverInitialSilverlightSuppliedInfoRequest DeliverInitialSilverlightSuppliedInfoRequest { get; set; }
    }
}
