/*
 * Presents a PathType node on the diagram as a fixed icon, layered over the stock primitive
 * triangle background when one is available; RenderData builds that layering from ForegroundUri.
 */
using System.Collections.Generic;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.Restricted;
using NationalInstruments.SourceModel;
using NationalInstruments.VI.Design;
using NationalInstruments.VI.Resources;
using NationalInstruments.VI.SourceModel;

namespace NationalInstruments.VI.Design
{
    /// <summary>
    /// ViewModel for <see cref="PathType"/> elements.
    /// </summary>
    public sealed class PathTypeViewModel : NodeViewModel
    {
        /// <summary>
        /// View model.
        /// </summary>
        /// <param name="element">VI source model element this view model represents.</param>
        public PathTypeViewModel(PathType element)
            : base(element)
        {
        }

        /// <inheritdoc />
        protected override ResourceUri ForegroundUri
        {
            // The icon is constant, so every PathType node shows the same image whatever its
            // terminals or data types.
            get { return new ResourceUri(typeof(VIModelResources), "Design/Resources/PathType"); }
        }

        /// <inheritdoc />
        public override IEnumerable<RenderData> RenderData
        {
            get
            {
                // May be null, in which case only the foreground image is rendered.
                NineGridData background = StockAssets.GetPrimitiveTriangle(this);
                // Reusing ForegroundUri keeps the rendered image in step with the icon override
                // above.
                var foreGround = new ViewModelImageData(this) { ImageUri = ForegroundUri };

                // When present, the background comes first in the returned sequence, ahead of the
                // icon.
                return background != null
                           ? new RenderData[] { background, foreGround }
                           : new[] { foreGround };
            }
        }
    }
}
