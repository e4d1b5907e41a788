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
    /// View model for the FlatSequence diagram.
    /// </summary>
    public class FlatSequenceDiagramViewModel : SequenceStructureDiagramViewModel
    {
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="diagram">The model element for which this viewmodel is being created.</param>
        public FlatSequenceDiagramViewModel(FlatSequenceDiagram diagram)
            : base(diagram)
        {
        }

        /// <summary>
        /// Builds a path as type name + position + optional "_holes"; a Left frame yields
        /// "Design/Resources/FlatSequenceDiagram_left" when the element is a FlatSequenceDiagram.
        /// </summary>
        private string GetUriPath(bool forFrame)
        {
            // The path uses the runtime type name of the element, so a derived diagram type needs
            // its own images.
            string resourceUri = "Design/Resources/" + Element.GetType().Name;
            string diagramPositionString = string.Empty;
            switch (Position)
            {
                case DiagramPosition.Left:
                    diagramPositionString = "_left";
                    break;
                case DiagramPosition.Right:
                    diagramPositionString = "_right";
                    break;
                case DiagramPosition.Middle:
                    diagramPositionString = "_middle";
                    break;
                case DiagramPosition.Only:
                // Only and any unknown position share the "_only" image.
                default:
                    diagramPositionString = "_only";
                    break;
                    
            }

            string holesString = forFrame ? string.Empty : "_holes";

            return resourceUri + diagramPositionString + holesString;
        }

        /// <summary>
        /// Gets the render data needed to draw this diagram.
        /// </summary>
        public override IEnumerable<RenderData> RenderData
        {
            get
            {
                // We need to draw a second time only the holes in the render sequence. This will give the "draw behind"
                // effect to make all other frames appear behind the selected frame.
                var frame = new ViewModelImageData(this);
                // The URI is relative to the runtime type of this view model, so a subclass
                // resolves the image against its own assembly.
                frame.ImageUri = new ResourceUri(GetType(), GetUriPath(true));
                frame.Opacity = (double)ParentViewModel.BorderOpacity;
                frame.Slicing = GetSlicing();
                frame.HorizontalAlignment = HorizontalAlignment.Stretch;
                frame.VerticalAlignment = VerticalAlignment.Stretch;
                // The frame is filled and stretched with Stretch.Fill, while the holes below are
                // tiled so their pattern is not distorted.
                frame.Stretch = Stretch.Fill;
                
                yield return frame;

                // Holes are drawn after the frame, so they land on top of it.
                var holes = new ViewModelImageData(this);
                holes.ImageUri = new ResourceUri(GetType(), GetUriPath(false));
                holes.Opacity = (double)ParentViewModel.BorderOpacity;
                holes.Slicing = GetSlicing();
                holes.HorizontalAlignment = HorizontalAlignment.Stretch;
                holes.VerticalAlignment = VerticalAlignment.Stretch;
                // Tiling repeats the hole pattern along the stretched edges rather than scaling
                // it.
                holes.SlicingStretchMode = SlicingStretchMode.TiledTile;

                yield return holes;
            }
        }
    }   
}
