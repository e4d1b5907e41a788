using System.Collections.Generic;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.SourceModel;

namespace NationalInstruments.VI.Design
{
    /// <summary>
    /// Provides the view model for the <see cref="NationalInstruments.VI.SourceModel.PathType"/> model class.
    /// </summary>
    public sealed class PathTypeViewModel : NationalInstruments.Design.NodeViewModel
    {
        /// <summary>Initializes a new instance of the PathTypeViewModel class. </summary>
        /// <param name="element"> The primary source element for this view model.</param>
        public PathTypeViewModel(NationalInstruments.VI.SourceModel.PathType element)
           : base(element)
        {
        }

        /// <inheritdoc/>
        protected override ResourceUri ForegroundUri
        {
            get
            {
                return new ResourceUri(typeof(Resources.VIModelResources), "Design/Resources/PathType");
            }
        }

        /// <inheritdoc/>
        public override IEnumerable<RenderData> RenderData
        {
            get
            {
                // The stock triangle may be null for this view model, so the render list is built
                // either with or without it.
                var primitiveTriangle = StockAssets.GetPrimitiveTriangle(this);
                var imgData = new ViewModelImageData(this)
                {
                    ImageUri = ForegroundUri
                };
                // The triangle comes first so it is drawn before the icon image; without a
                // triangle only the image is returned.
                return primitiveTriangle != null ? new RenderData[] { primitiveTriangle, imgData } : new ViewModelImageData[] { imgData };
            }
        }
    }
}
