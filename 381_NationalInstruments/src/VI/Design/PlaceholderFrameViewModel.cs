/*
 * Supplies the look of a placeholder frame. It builds an image resource path from the element's
 * runtime type name plus a suffix for the frame's position in the sequence. It then yields two
 * image layers that both use that path and the base class's slicing. The layers differ only in how
 * they stretch to fill the frame's bounds.
 */
using System.Windows;
using System.Windows.Media;
using NationalInstruments.Controls;
using NationalInstruments.Core;
using NationalInstruments.Description;
using NationalInstruments.Design;
using NationalInstruments.Design.Properties;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.VI.SourceModel;
using NationalInstruments.Controls.LabVIEW.Design;
using NationalInstruments.Core.Design;

namespace NationalInstruments.VI.Design
{
    public class PlaceholderFrameViewModel : SequenceStructureDiagramViewModel
    {
        /// <summary>
        /// FrameViewModel constructor
        /// </summary>
        /// <param name="diagram"></param>
        public PlaceholderFrameViewModel(PlaceholderFrame diagram) : base(diagram)
        {
        }

        /// <summary>
        /// The result is "Design/Resources/" plus the type name plus a position suffix. For
        /// example, an element of type PlaceholderFrame in the Left position gives
        /// "Design/Resources/PlaceholderFrame_left".
        /// </summary>
        private string GetUriPath()
        {
            string endPath = "Design/Resources/" + Element.GetType().Name;

            string diagramPosition = string.Empty;
            switch (Position)
            {
                case DiagramPosition.Left:
                    diagramPosition = "_left";
                    break;
                case DiagramPosition.Right:
                    diagramPosition = "_right";
                    break;
                case DiagramPosition.Middle:
                    diagramPosition = "_middle";
                    break;
                // Any position other than Left, Right or Middle maps to "_only". A newly added
                // position value would therefore also pick the "_only" image.
                default:
                    diagramPosition = "_only";
                    break;
            }
            return (endPath + diagramPosition);
        }

        public override System.Collections.Generic.IEnumerable<RenderData> RenderData
        {
            get
            {
                // The first layer stretches the whole image over the full bounds with Fill.
                // Because the getter is an iterator, both layers are rebuilt on each enumeration.
                yield return new ViewModelImageData(this)
                {
                    ImageUri = new ResourceUri(GetType(), GetUriPath()),
                    Slicing = GetSlicing(),
                    HorizontalAlignment = HorizontalAlignment.Stretch,
                    VerticalAlignment = VerticalAlignment.Stretch,
                    Stretch = System.Windows.Media.Stretch.Fill
                };
                // The second layer uses the same image and slicing. It keeps the exterior corners
                // at their size and stretches the rest.
                yield return new ViewModelImageData(this)
                {                   
                    ImageUri = new ResourceUri(GetType(), GetUriPath()),
                    Slicing = GetSlicing(),                    
                    HorizontalAlignment = HorizontalAlignment.Stretch,
                    VerticalAlignment = VerticalAlignment.Stretch,
                    SlicingStretchMode = SlicingStretchMode.PreserveExteriorCornersAndStretch,
                };
            }
        }
    }
}
