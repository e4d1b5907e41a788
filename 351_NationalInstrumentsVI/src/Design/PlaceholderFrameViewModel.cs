using System.Collections.Generic;
using System.Windows;
using System.Windows.Media;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.SourceModel;
using NationalInstruments.VI.SourceModel;

namespace NationalInstruments.VI.Design
{
    /// <summary>
    /// A placeholder frame viewmodel.
    /// </summary>
    public class PlaceholderFrameViewModel : SequenceStructureDiagramViewModel
    {
        /// <summary>Initializes a new instance of the <see cref="PlaceholderFrameViewModel" /> class.</summary>
        /// <param name="diagram">The model this instance will manage.</param>
        public PlaceholderFrameViewModel(PlaceholderFrame diagram)
            : base(diagram)
        {
        }

        /// <summary>Gets the URI of the placeholder image.</summary>
        private string GetUriPath()
        {
            // The image name comes from the runtime type, so a subclass needs its own resources
            // under its own type name.
            string uriPath = "Design/Resources/" + Element.GetType().Name;

            // Determine the position of this diagram in the structure and add an appropriate suffix.
            var positionSuffix = string.Empty;
            // For example, a Left frame of a placeholder frame model resolves to
            // "Design/Resources/PlaceholderFrame_left"; any position not listed uses "_only".
            switch (Position)
            {
                case DiagramPosition.Left:
                    positionSuffix = "_left";
                    break;
                case DiagramPosition.Right:
                    positionSuffix = "_right";
                    break;
                case DiagramPosition.Middle:
                    positionSuffix = "_middle";
                    break;
                default:
                    positionSuffix = "_only";
                    break;
            }
            return uriPath + positionSuffix;
        }

        /// <summary>Gets the augmented render data for the viewmodel.</summary>
        public override IEnumerable<RenderData> RenderData
        {
            // Both layers use the same sliced image: the border is filled to the full bounds, the
            // background uses best fit slicing.
            get
            {
                // Render inner border
                var innerBorder = new ViewModelImageData(this)
                {
                    ImageUri = new ResourceUri(GetType(), GetUriPath()),
                    Slicing = GetSlicing(),
                    HorizontalAlignment = HorizontalAlignment.Stretch,
                    VerticalAlignment = VerticalAlignment.Stretch,
                    Stretch = Stretch.Fill
                };

                // Render inner background
                var innerBackground = new ViewModelImageData(this)
                {
                    ImageUri = new ResourceUri(GetType(), GetUriPath()),
                    Slicing = GetSlicing(),
                    HorizontalAlignment = HorizontalAlignment.Stretch,
                    VerticalAlignment = VerticalAlignment.Stretch,
                    SlicingStretchMode = SlicingStretchMode.None
                };

                // The border is yielded before the background.
                yield return innerBorder;
                yield return innerBackground;
            }
        }
    }
}
