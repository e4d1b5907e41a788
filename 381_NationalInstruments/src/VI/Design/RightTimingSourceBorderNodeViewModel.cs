/*
 * Draws a timed loop's right timing source border node by adding one image, centered on both axes,
 * to what the base view model renders. The image is looked up among the resources of
 * VIResourceKey, and each read of RenderData builds a new image entry.
 */
using System.Collections.Generic;
using System.Windows;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.Internal;
using NationalInstruments.SourceModel;
using NationalInstruments.VI.SourceModel;

namespace NationalInstruments.VI.Design
{
    /// <summary>
    /// View model for RightTimingSourceBorderNode instances.
    /// </summary>
    public sealed class RightTimingSourceBorderNodeViewModel : TimedLoopBuiltInViewModel
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="RightTimingSourceBorderNodeViewModel" /> class.
        /// </summary>
        /// <param name="element">The RightTimingSourceBorderNode model.</param>
        public RightTimingSourceBorderNodeViewModel(RightTimingSourceBorderNode element)
            : base(element)
        {
        }

        /// <inheritdoc/>
        public override IEnumerable<RenderData> RenderData
        {
            get
            {
                var imageRenderData = new ViewModelImageData(this)
                {
                    ImageUri = new ResourceUri(typeof(VIResourceKey), "Design/ViewModel/Resources/TimingSourceBorderNode"),
                    HorizontalAlignment = System.Windows.HorizontalAlignment.Center,
                    VerticalAlignment = VerticalAlignment.Center
                };

                // In the returned sequence the base entries come first and the timing source image
                // comes last.
                return base.RenderData.Append(imageRenderData);
            }
        }
    }
}
