using System.Linq;
using NationalInstruments.Composition;

using System.Windows;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Documents;
using NationalInstruments.Core;
using NationalInstruments.Controls;
using NationalInstruments.ShellControls;
using NationalInstruments.Controls.Primitives;
using System.Diagnostics.CodeAnalysis;
using VisualCollection = System.Windows.Media.VisualCollection;

namespace NationalInstruments.SourceModel.Designer
{
    /// <summary>
    /// This class draws the small hand icon to the right/bottom of the mouse
    /// when the user is panning the diagram using the scroll bar (any wheel button).
    /// </summary>
    [SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRT007:InternalTypesAreInInternalNamespace", Justification = "TODO")]
    [SuppressMessage("NationalInstruments.MeasurementStudio.Libraries", "LRT007:InternalTypesAreInInternalNamespace", Justification = "TODO")]
    internal class PanAdorner : Adorner
    {
        /// <summary>
        /// Constructor - creates a new PanAdorner with the given <paramref name="adornedElement"/>
        /// using the given position in the adorned element's space for the location of the hand.
        /// </summary>
        /// <param name="adornedElement">The element to attach the adorner to.</param>
        /// <param name="position">The position (in the adorned element's space).</param>
        public PanAdorner(FrameworkElement adornedElement, Point position) : base(adornedElement)
        {
            // The children visual collection is where our visual children are stored
            _children = new VisualCollection(this);

            // Don't let this adorner receive mouse events
            IsHitTestVisible = false;

            // Set the position of this adorner
            _adornerPosition = position;

            // Load our bitmap
            _panImage = ResourceHelpers.LoadBitmapImage(this, "Designer/Resources/panning_42x42.png");

            // Create the image that will be the main visual of this Adorner and add it to our visuals collection.
            Image img = new Image();
            // Must match the 42x42 size used in MeasureOverride and ArrangeOverride and the
            // bitmap's own size.
            img.Width = img.Height = 42;
            img.Source = _panImage;
            _children.Add(img);
        }

        private Point _adornerPosition;
        private BitmapImage _panImage;
        private VisualCollection _children;

        /// <summary>
        /// This gets the tranformation to apply for our adorner.
        /// </summary>
        /// <param name="transform">
        /// Transformation object that can be edited to specify the customized placement logic.
        /// This has been obtained from base class implementation of AdornedElementPlaceholder.GetDesiredTransform()
        /// </param>
        /// <returns>Updated transformation object.</returns>
        public override GeneralTransform GetDesiredTransform(GeneralTransform transform)
        {
            // An identity translate discards the incoming transform, so zoom and pan never scale
            // or shift the hand; ArrangeOverride does all the positioning.
            TranslateTransform newTransform = new TranslateTransform();

            // IMPORTANT NOTE:  The desired transform returned here _DOES NOT_ take into the account the transform you receive as a parameter.
            // The Sketch designer takes care of updating the location of the hand when things are scrolling or panning or zooming. We
            // don't want to transform our input transform, otherwise the hand will get garbled up in the zoom/pan, and we don't want 
            // that to happen.

            return newTransform;
        }

        /// <summary>
        /// All 'children' for this adorner need to be measured in this method.
        /// </summary>
        /// <param name="constraint">Overall size to layout single adorner element.</param>
        /// <returns>Size of the adorner within the specified constraints.</returns>
        protected override Size MeasureOverride(Size constraint)
        {
            // Measure the child - our logic is completely contained in ArrangeOverride
            ((Image)_children[0]).Measure(constraint);

            // The icon is 42x42 - that's our preffered size
            return new Size(42, 42);
        }

        /// <summary>
        /// Invoked to prepare all 'children' of the adorner.
        /// </summary>
        /// <param name="finalSize">
        /// This is the size computed by layout logic for overall adorner to accommodate all children.
        /// It is typically previosly computed in MeasureOverride() method.
        /// </param>
        /// <returns>Size of adorner</returns>
        protected override Size ArrangeOverride(Size finalSize)
        {
            // Maps the stored position from the adorned element's space into the adorner's space
            // on every arrange, so the hand follows scrolling and zooming.
            GeneralTransform transform = DesignerNodeHelpers.GetAdornerTransform(this, this.AdornedElement);
            // Transform the adornerPosition to the space of the AdornedElement
            Point desiredPosition = transform.Transform(_adornerPosition);
            // Create a rectangle, that describes where we want the hand to be drawn:
            // set the origin to be available to move the hand left and up a little, so the 
            // user doesn't see it directly under the mouse - and can see the
            // diagram under the actual mouse location.
            double adornerRadius = 21;
            // Offsets by half the icon size so the hand is centred on the point; for a point at
            // (100, 80) the rectangle starts at (79, 59) and spans 42x42.
            Rect desiredLocation = new Rect(new Point(desiredPosition.X - adornerRadius, desiredPosition.Y - adornerRadius), new Size(42, 42));

            // Arrange into that rectangle specified above
            ((Image)_children[0]).Arrange(desiredLocation);
            // The icon is 42x42 - that's our prefered size
            return new Size(42, 42);
        }

        /// <summary>
        /// Gets the number of visual children.
        /// </summary>
        protected override int VisualChildrenCount
        {
            // Only one image is ever added, so this is 1; MeasureOverride and ArrangeOverride
            // depend on index 0 existing.
            get { return _children.Count; }
        }

        /// <summary>
        /// Returns a specified visual child.
        /// </summary>
        /// <param name="index">Specifies an index of the child to return.</param>
        /// <returns>The visual child of this element.</returns>
        protected override Visual GetVisualChild(int index)
        {
            return _children[index];
        }
    }
}
