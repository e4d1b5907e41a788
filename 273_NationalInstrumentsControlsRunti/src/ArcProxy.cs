using NationalInstruments.Core;
using NationalInstruments.Composition;
using NationalInstruments.DataTypes;
using NationalInstruments.PanelRuntime;

namespace NationalInstruments.Controls.Runtime
{
/// <summary>
/// Provides proxy support for the Arc control.
/// </summary>
[HasLocalizableResources(nameof(NIRuntimeControlsResources.ArcProxy))]
public class ArcProxy : ShapeProxy
{
}
}
