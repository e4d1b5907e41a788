using System;

namespace NationalInstruments.DataManagement.SourceModel
{
    /// <summary>
    /// Defines the per-object capture settings metadata.
    /// </summary>
    public interface ICaptureSettingsMetadata
    {
        /// <summary>
        /// Function that indicates if the object can be captured.
        /// </summary>
        Func<bool> CanBeCaptured { get; set; }

        /// <summary>
        /// Indicates if the object should be included in captures.
        /// </summary>
        bool IncludeInCapture { get; set; }
    }
}
