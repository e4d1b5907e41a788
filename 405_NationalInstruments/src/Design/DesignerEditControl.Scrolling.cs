using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using NationalInstruments.Core;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Design
{
    // Written new: the scroll viewer of the designer and its scroll to an offset (the visual definition edit control
    // saves and restores them), and the move of the designer's view that brings a point of an element under a position, which part
    // 318's panel edit control uses to keep an empty panel in sight after a zoom to fit.
    public partial class DesignerEditControl
    {
        /// <summary>Gets the scroll viewer that shows the designer's content (its content when it is one), or null.</summary>
        public ScrollViewer ScrollViewer => Content as ScrollViewer;

        /// <summary>
        /// Gets the size of the part of the content the designer shows: its scroll viewer's viewport, else its own size
        /// (the hierarchy viewer centers its top nodes in it).
        /// </summary>
        public Size ViewportContentSize => ScrollViewer != null ? new Size(ScrollViewer.ViewportWidth, ScrollViewer.ViewportHeight) : new Size(ActualWidth, ActualHeight);

        /// <summary>Scrolls the designer's content to an offset; nothing scrolls without a scroll viewer.</summary>
        /// <param name="horizontalOffset">The horizontal offset.</param>
        /// <param name="verticalOffset">The vertical offset.</param>
        public void ScrollToOffset(double horizontalOffset, double verticalOffset)
        {
            ScrollViewer?.ScrollToHorizontalOffset(horizontalOffset);
            ScrollViewer?.ScrollToVerticalOffset(verticalOffset);
        }

        /// <summary>
        /// Scrolls the designer's content so that a rectangle shows; nothing scrolls without a scroll viewer or when the
        /// rectangle's visual isn't in the designer.
        /// </summary>
        /// <param name="rectangle">The rectangle, with the visual its coordinates are relative to.</param>
        public void BringIntoView(UIRectangle rectangle)
        {
            var content = ScrollViewer?.Content as FrameworkElement;
            var rect = content != null ? rectangle.GetRepositionedRect(new PlatformVisual(content)) : SMRect.InvalidSMRect;
            if (!rect.IsInvalid)
            {
                content.BringIntoView(rect);
            }
        }

        /// <summary>
        /// Scrolls the designer's content so that the view of a view model shows (267's text-code document brings a found
        /// element into view so); nothing scrolls when the view model or its view is missing.
        /// </summary>
        /// <param name="viewModel">The view model.</param>
        public void BringIntoView(IViewElementViewModel viewModel)
        {
            var element = viewModel?.Element;
            if (element == null || ViewModel == null)
            {
                return;
            }
            var visual = ViewModel.TryGetVisualForModel(element);
            if (!visual.IsEmpty)
            {
                BringIntoView(new UIRectangle(visual));
            }
        }

        /// <summary>
        /// Moves the designer's panel (<see cref="EditPanel"/>) so that a point of an element, in the element's
        /// coordinates, lies at a position; nothing moves while the element or the panel has no view.
        /// </summary>
        /// <param name="modelPoint">The point, in the coordinates of the element's view.</param>
        /// <param name="element">The element.</param>
        /// <param name="position">Where the point is to lie.</param>
        public void MoveModelPositionToUIPosition(Point modelPoint, Element element, UIPosition position)
        {
            var panel = EditPanel.AsUIElement;
            var view = ViewModel?.TryGetVisualForModel(element).AsUIElement ?? (DesignerNodeHelpers.GetModelForVisual(EditPanel.AsFrameworkElement) == element ? panel : null);
            if (panel == null || view == null || !IsAncestorOf(view))
            {
                return;
            }
            Point current = view.TranslatePoint(modelPoint, this);
            Point target = position.GetPosition(new PlatformVisual(this));
            var translate = panel.RenderTransform as TranslateTransform;
            if (translate == null)
            {
                translate = new TranslateTransform();
                panel.RenderTransform = translate;
            }
            translate.X += target.X - current.X;
            translate.Y += target.Y - current.Y;
        }
    }
}
