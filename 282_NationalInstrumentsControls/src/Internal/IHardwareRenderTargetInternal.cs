// Written new: declared nowhere in the tree; AsynchronousDirect3DRenderTarget implements it.
using System;
using NationalInstruments.Controls.Data;
using NationalInstruments.Controls.Rendering;
using NationalInstruments.DataInfrastructure;

namespace NationalInstruments.Controls.Internal
{
    /// <summary>
    /// A render target that draws through the graphics hardware when it is there.
    /// </summary>
    internal interface IHardwareRenderTargetInternal
    {
        event EventHandler IsHardwareAvailableChanged;

        bool IsHardwareAvailable { get; }

        bool DrawBars(RenderTargetOptions options, Buffer<double> xValues, Buffer<double> yValues, double baselineConstant, double barWidth, RelativeInterval relativeInterval, DataMapperCollection rawDataMappers = null);

        bool DrawIntensityUniformTexture(object key, IBuffer pixelBuffer, int stride, IColorScale colorScale, HardwareIntensityRect bounds, object context);
    }
}
