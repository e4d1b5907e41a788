/*
 * Shows a RefToSession node on the diagram, drawn as a single stock primitive rectangle built from
 * this view model.
 */
using System.Collections.Generic;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.VI.SourceModel;

namespace NationalInstruments.VI.Design
{
    internal class RefToSessionViewModel : NodeViewModel
    {
        public RefToSessionViewModel(RefToSession model) : base(model)
        {
        }

        public override IEnumerable<RenderData> RenderData => new[] { StockAssets.GetPrimitiveRectangle(this) };
    }
}
