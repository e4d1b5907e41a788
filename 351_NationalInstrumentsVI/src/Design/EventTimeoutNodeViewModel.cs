/*
 * Supplies the diagram rendering for an event timeout border node. Its render data is a single
 * image, the time border node resource from the MocCommon resources, stretched in both directions
 * to fill the node's bounds.
 */
using System.Collections.Generic;
using System.Windows;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.SourceModel;
using NationalInstruments.VI.SourceModel;
using NationalInstruments.MocCommon;
namespace NationalInstruments.VI.Design
{
    public sealed class EventTimeoutNodeViewModel : BorderNodeViewModel
    {
        public EventTimeoutNodeViewModel(EventTimeoutNode element)
            : base(element)
        { }
        public override IEnumerable<RenderData> RenderData
        {
            get
            {
                ViewModelImageData timeBorderNodeImageData = new ViewModelImageData(this)
                {
                    ImageUri = new ResourceUri(typeof(MocCommonResource), "Resources/Diagram/StructureTerminals/TimeBorderNode"),
                    HorizontalAlignment = HorizontalAlignment.Stretch,
                    VerticalAlignment = VerticalAlignment.Stretch,
                };
                // The sequence holds just this one item, so this property draws no other layer.
                yield return timeBorderNodeImageData;
            }
        }
    }
}
