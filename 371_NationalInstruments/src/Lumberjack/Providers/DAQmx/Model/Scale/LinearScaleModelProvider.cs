/*
 * Maps the Linear scale type to the factory for LinearScaleModel, so code that picks a scale by
 * ScaleType gets the slope and y-intercept model.
 */
namespace NationalInstruments.Lumberjack.Providers.DAQmx.Model.Scale;

using System.ComponentModel.Composition;
using NationalInstruments.Hmi.Core.SystemReflection;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Internal;
using NationalInstruments.Lumberjack.Providers.DAQmx.Resources;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;

/// <summary>
/// Exported through MEF under IScaleModelProvider, so importers find it without a direct reference.
/// </summary>
[Export(typeof(IScaleModelProvider))]
internal sealed class LinearScaleModelProvider : IScaleModelProvider
{
    /// <inheritdoc/>
    public ScaleType ScaleType => ScaleType.Linear;

    /// <inheritdoc/>
    public ScaleModel CreateModel(IElementCreateInfo info)
    {
        // Each call returns a new model, initialized from the given info.
        return LinearScaleModel.Create(info);
    }
}
