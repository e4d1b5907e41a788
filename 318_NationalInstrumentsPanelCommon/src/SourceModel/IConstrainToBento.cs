using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.PanelCommon.SourceModel;
using NationalInstruments.SourceModel;

namespace NationalInstruments.PanelCommon.SourceModel;

/// <summary>
/// Interface for controls that support is Bento constrained.
/// </summary>
public interface IConstrainToBento
{
    /// <summary>
    /// Gets whether the control wants to be filled.
    /// </summary>
    bool WantsAutoFill { get; }

    /// <summary>
    /// Gets or sets whether the control is filled.
    /// </summary>
    bool IsAutoFilled { get; set; }
}
