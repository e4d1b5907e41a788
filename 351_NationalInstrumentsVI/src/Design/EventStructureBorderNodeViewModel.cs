using System.Collections.Generic;
using System.Windows;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.MocCommon;
using NationalInstruments.SourceModel;

namespace NationalInstruments.VI.Design
{
    /// <summary>
    /// ViewModel for the <see cref="SourceModel.EventTunnel"/>.
    /// </summary>
    public sealed class EventStructureBorderNodeViewModel : EventTunnelViewModel
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="EventStructureBorderNodeViewModel"/> class.
        /// </summary>
        /// <param name="element">The element.</param>
        public EventStructureBorderNodeViewModel(SourceModel.EventTunnel element)
            : base(element)
        {
        }

        /// <summary>
        /// Gets the render data.
        /// </summary>
        /// <value>
        /// The render data.
        /// </value>
        public override IEnumerable<RenderData> RenderData
        {
            get
            {
                var dynamicEventTerminal = new ViewModelImageData(this)
                    {
                        ImageUri = new ResourceUri(typeof(global::NationalInstruments.MocCommon.MocCommonResource), "Resources/Diagram/StructureTerminals/DynamicEventTerminal")
                    }
                // One stretched image fills the whole terminal area; the terminal always draws the
                // same dynamic event picture whatever the tunnel's data.
                ;
                // Stretch in both directions makes the image scale with the terminal bounds
                // instead of keeping a fixed size.
                dynamicEventTerminal.HorizontalAlignment = HorizontalAlignment.Stretch;
                dynamicEventTerminal.VerticalAlignment = VerticalAlignment.Stretch;
                yield return dynamicEventTerminal;
            }
        }
    }
}
