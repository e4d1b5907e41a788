using System;
using System.Diagnostics.CodeAnalysis;
using NationalInstruments.X3.LauncherShared;

namespace NationalInstruments.X3.LauncherService
{
    /// <summary>
    /// BatchUpdateMenuItemEventArgs
    /// </summary>
    [SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRT001:AllTypesAreInNationalInstrumentsNamespace", Justification = "TODO")]
    public class BatchUpdateMenuItemEventArgs : EventArgs
    {
        /// <summary>
        /// Get/set batch update menu item request.
        /// </summary>
        public BatchUpdateMenuItemRequest BatchUpdateMenuItemRequest { get; set; }
    }
}
