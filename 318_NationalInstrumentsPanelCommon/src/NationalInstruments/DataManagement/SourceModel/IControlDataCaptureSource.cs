using System.Collections.Generic;
using NationalInstruments.SourceModel;

namespace NationalInstruments.DataManagement.SourceModel;

/// <summary>
/// Provides the controls whose data can be captured.
/// </summary>
public interface IControlDataCaptureSource
{
    /// <summary>
    /// Gets the controls available for data capture.
    /// </summary>
    IEnumerable<VisualModel> ControlsForCapture { get; }
}
