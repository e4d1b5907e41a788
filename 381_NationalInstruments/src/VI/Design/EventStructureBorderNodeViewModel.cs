using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.MocCommon;
using NationalInstruments.SourceModel;
using NationalInstruments.VI.SourceModel;
using System.Collections.Generic;
using System.Windows;

namespace NationalInstruments.VI.Design
{
    /// <summary>
    /// The view model for an event structure border node.
    /// </summary>
    public sealed class EventStructureBorderNodeViewModel : EventTunnelViewModel
    {
        /// <summary>
        /// Creates an instance of EventStructureBorderNodeViewModel.
        /// </summary>
        /// <param name="element">The source model element for this view model.</param>
        public EventStructureBorderNodeViewModel(EventTunnel element)
            : base(element)
        {
        }

        /// <summary>
        /// Gets the RenderData to render the view model.
        /// </summary>
        public override IEnumerable<RenderData> RenderData
        {
            // The diagram control draws this node itself; this image only gives the layout a
            // stretched placeholder so the case border gets its size.
            get
            {
                // This is now rendered in the VisualStructureControl for display automation reasons.
                // To work around this, we still need to return an image as a part of our render data
                // which only serves as a placehoder to judge the caseBoder's size.
                var rd = new ViewModelImageData(this)
                {
                    HorizontalAlignment = HorizontalAlignment.Stretch, 
                    VerticalAlignment = VerticalAlignment.Stretch, 
                    ImageUri = new ResourceUri(typeof(MocCommonResource), @"Resources/Diagram/StructureTerminals/DynamicEventTerminal")
                };
                // Exactly one render item is yielded, and stretching it makes its size follow the
                // border rather than the image.
                yield return rd;
            }
        }
    }
}
