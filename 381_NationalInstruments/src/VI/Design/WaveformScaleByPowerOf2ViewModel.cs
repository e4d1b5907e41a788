/*
 * Gives the diagram node for scaling a waveform by a power of two its look, as two stacked images
 * supplied through RenderData. The constructor only passes the model to NodeViewModel.
 */
using NationalInstruments.Design;
using NationalInstruments.MocCommon;
using NationalInstruments.PlatformFramework;
using NationalInstruments.SourceModel;
using NationalInstruments.VI.SourceModel.Copying;
using System.Collections.Generic;
using System.Windows;
using NationalInstruments.Core;
using NationalInstruments.VI.SourceModel;

namespace NationalInstruments.VI.Design
{
    /// <summary>
    /// Class that derives from NodeViewModel for WaveformScaleByPowerOf2
    /// </summary>
    internal class WaveformScaleByPowerOf2ViewModel : NodeViewModel
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="WaveformScaleByPowerOf2ViewModel"/> class.
        /// </summary>
        /// <param name="model">Reference to the model.</param>
        public WaveformScaleByPowerOf2ViewModel(WaveformScaleByPowerOf2 model)
            : base(model)
        {
        }

        /// <inheritdoc />
        public override IEnumerable<RenderData> RenderData
        {
            // Each read of RenderData runs this iterator again and builds new image data objects.
            get
            {
                // The stock primitive triangle comes from the platform framework resources and is
                // yielded first.
                yield return new ViewModelImageData(this)
                {
                    ImageUri = new ResourceUri(typeof(PlatformFrameworkResourceKey), "Resources/Diagram/Stock_Primitive_Triangle")
                };
                // The operation glyph comes from the MocCommon resources and is yielded second.
                yield return new ViewModelImageData(this)
                {
                    ImageUri = new ResourceUri(typeof(MocCommonResource), "Resources/Diagram/Nodes/ScaleByPowerOf2")
                };
            }
        }

    }
}
