/*
 * Exported through MEF as an IScaleModelProvider that reports ScaleType.Strain and produces models
 * by calling StrainScaleModel.Create with the given create info. It keeps no state of its own.
 */
using System.ComponentModel.Composition;
using NationalInstruments.SourceModel;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Internal;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.Model.Scale
{
    /// <summary>
    /// StrainScaleModelProvider class.
    /// </summary>
    [Export(typeof(IScaleModelProvider))]
    internal sealed class StrainScaleModelProvider : IScaleModelProvider
    {
        /// <inheritdoc />
        public ScaleType ScaleType => ScaleType.Strain;

        /// <inheritdoc />
        public ScaleModel CreateModel(IElementCreateInfo info)
        {
            return StrainScaleModel.Create(info);
        }
    }
}
