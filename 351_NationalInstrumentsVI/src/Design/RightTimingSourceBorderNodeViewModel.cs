using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.MocCommon.Design;
using NationalInstruments.SourceModel;
using NationalInstruments.VI.SourceModel;

namespace NationalInstruments.VI.Design
{
    /// <summary>
    /// ViewModel for the right timing source border of a timed loop.
    /// </summary>
    public sealed class RightTimingSourceBorderNodeViewModel : TimedLoopBuiltInViewModel
    {
        /// <summary>
        /// Constructs an instance of the <see cref="RightTimingSourceBorderNodeViewModel"/> class.
        /// </summary>
        /// <param name="element">Backing model element.</param>
        public RightTimingSourceBorderNodeViewModel(RightTimingSourceBorderNode element)
            : base(element)
        {
        }

        /// <inheritdoc />
        public override IEnumerable<RenderData> RenderData
        {
            get
            {
                var rightTimingSource = new ViewModelImageData(this)
                {
                    ImageUri = new ResourceUri(typeof(VIResourceKey), "Design/Resources/TimingSourceBorderNode"),
                    HorizontalAlignment = System.Windows.HorizontalAlignment.Center,
                    VerticalAlignment = System.Windows.VerticalAlignment.Center,
                };
                // The timing source image is added after the base render layers, so it is drawn on
                // top, centered.
                return base.RenderData.Append(rightTimingSource);
            }
        }
    }
}
