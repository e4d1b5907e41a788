/*
 * Draws Mux nodes, which can be resized only downward. The layers are a stretched background that
 * appears once the node has grown, a fixed 20 by 20 background, and the inherited foreground image
 * when one exists.
 */
using System.Collections.Generic;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.Restricted.MultirateDiagram.Base.ViewModel;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Restricted.MultirateDiagram.Editor.ViewModel
{
    /// <summary>
    /// Represents a view model for Mux nodes.
    /// </summary>
    public class MuxViewModel : GrowNodeViewModel
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="MuxViewModel"/> class.
        /// </summary>
        /// <param name="node">The node of the view model.</param>
        public MuxViewModel(Node node)
            : base(node)
        {
        }

        /// <inheritdoc/>
        public override ResizeDirections ResizeDirections
        {
            get { return ResizeDirections.Bottom; }
        }

        /// <inheritdoc/>
        public override IEnumerable<RenderData> RenderData
        {
            get
            {
                // The 0.1 tolerance keeps rounding noise at minimum height from adding the
                // stretched layer; it appears only when the node is really taller than its
                // minimum.
                if (Bounds.Height > (MinimumSize.Height + 0.1))
                {
                    var bgImageData = ViewModelUtilities.LoadStretchedImage(this, typeof(DspDiagramResourceLocator), "Editor/NodeResources/MuxGrowableBackground");    
                    // Slicing keeps the 2-unit side and top edges and the 9-unit bottom edge from
                    // stretching, and the 9-unit top margin shifts the layer down.
                    bgImageData.Slicing = new System.Windows.Thickness(2, 2, 2, 9);
                    bgImageData.Margin = new System.Windows.Thickness(0, 9, 0, 0);
                    yield return bgImageData;
                }

                var bgImageData2 = ViewModelUtilities.LoadAlignedImage(this, typeof(DspDiagramResourceLocator), "Editor/NodeResources/MuxFixedBackground");
                bgImageData2.Width = 20;
                bgImageData2.Height = 20;
                yield return bgImageData2;

                // The foreground is optional; when it is null, only the background layers are
                // returned.
                if (ForegroundImageData != null)
                {
                    yield return ForegroundImageData;
                }
            }
        }
    }
}
