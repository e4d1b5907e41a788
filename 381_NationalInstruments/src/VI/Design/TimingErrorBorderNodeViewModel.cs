using System.Collections.Generic;
using NationalInstruments.Design;
using NationalInstruments.VI.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.Core;

namespace NationalInstruments.VI.Design
{
    /// <summary>
    /// The view model for the <see cref="TimingErrorBorderNode"/>.
    /// </summary>
    public sealed class TimingErrorBorderNodeViewModel : TimedLoopBuiltInViewModel
    {
        /// <summary>Initializes a new instance of the <see cref="TimingErrorBorderNodeViewModel" /> class.</summary>
        /// <param name="element">The element.</param>
        public TimingErrorBorderNodeViewModel(LeftTimingErrorBorderNode element)
            : base(element)
        {
        }

        /// <summary>Initializes a new instance of the <see cref="TimingErrorBorderNodeViewModel" /> class.</summary>
        /// <param name="element">The element.</param>
        public TimingErrorBorderNodeViewModel(RightTimingErrorBorderNode element)
            : base(element)
        {
        }

        /// <summary>
        /// Gets the description of the node's color box glyph that should be displayed in the diagram.
        /// </summary>
        public override System.Collections.Generic.IEnumerable<RenderData> RenderData
        {
            get
            {
                // The timing-error image is added on top of the base glyphs, centred in the node.
                return base.RenderData.Append(new ViewModelImageData(this)
                    {
                        ImageUri = new ResourceUri(typeof (VIResourceKey), "Design/ViewModel/Resources/TimingErrorBorderNode"),
                        HorizontalAlignment = System.Windows.HorizontalAlignment.Center,
                        VerticalAlignment = System.Windows.VerticalAlignment.Center
                    });
            }
        }
    }
}
