using System.Collections.Generic;
using System.Linq;
using System.Windows;
using NationalInstruments.Composition;
using NationalInstruments.ControlModel;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.Dfir;
using NationalInstruments.Linking;
using NationalInstruments.Shell;
using NationalInstruments.Shell.Overlays;
using NationalInstruments.SourceModel;
using NationalInstruments.VI.SourceModel;

namespace NationalInstruments.VI.Design
{
    #region Border Node View Models

    /// <summary>
    /// Implementation of the View Model for the timing statistics border node.
    /// </summary>
    public sealed class TimingStatisticsBorderNodeViewModel : TimedLoopBuiltInViewModel
    {
        /// <summary>
        /// Constructor for <see cref="TimingStatisticsBorderNodeViewModel"/>.
        /// </summary>
        /// <param name="element">The model for this view model.</param>
        public TimingStatisticsBorderNodeViewModel(LeftTimingStatisticsBorderNode element) : base(element)
        {
        }

        /// <summary>
        /// Gets the bitmap display.
        /// </summary>
        public override IEnumerable<RenderData> RenderData
        {
            get
            {
                var timingStatsImageData = new ViewModelImageData(this)
                {
                    ImageUri = new ResourceUri(typeof(VIResourceKey), @"Design/ViewModel/Resources/TimingStatisticsBorderNode"),
                    HorizontalAlignment = System.Windows.HorizontalAlignment.Center,
                    VerticalAlignment = System.Windows.VerticalAlignment.Center
                };
                // Centered glyph is appended so it draws over the base rendering.
                return base.RenderData.Append(timingStatsImageData);
            }
        }
    }

    #endregion
}
