/*
 * View model for an event timeout border node. It draws a single image from the shared
 * structure-terminal resources, stretched to the node's bounds.
 */
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Windows;
using System.Windows.Media;
using NationalInstruments;
using NationalInstruments.ConnectivityModel;
using NationalInstruments.Controls.Design;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.MocCommon.VIA;
using NationalInstruments.MocCommon;
using NationalInstruments.PanelCommon.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.Shell;
using NationalInstruments.VI;
using NationalInstruments.VI.SourceModel;
using NationalInstruments.VI.SourceModel.Knots;
using NationalInstruments.VI.SourceModel.IORegistry;
using NationalInstruments.SourceModel.IORegistry;
using NationalInstruments.Design.ControlsAndFuncsTree;
using NationalInstruments.Composition;

namespace NationalInstruments.VI.Design
{
    public sealed class EventTimeoutNodeViewModel : BorderNodeViewModel
    {
        public EventTimeoutNodeViewModel(EventTimeoutNode element) : base(element) { }

        /// <summary>
        /// Yields exactly one entry. No separate background or foreground is produced here, so this
        /// image is the node's whole appearance.
        /// </summary>
        public override IEnumerable<RenderData> RenderData
        {
            get
            {
                //Yield line
                var borderLine = new ViewModelImageData(this)
                {
                    ImageUri = new ResourceUri(typeof(NationalInstruments.MocCommon.MocCommonResource), "Resources/Diagram/StructureTerminals/TimeBorderNode"),
                    HorizontalAlignment = HorizontalAlignment.Stretch,
                    VerticalAlignment = VerticalAlignment.Stretch
                };
                // Both alignments are set to Stretch, so the image follows the node's size as the
                // border node is resized.
                yield return borderLine;
            }
        }

    }
}
