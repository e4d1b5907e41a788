using System.Windows;
using System.Windows.Media;

namespace NationalInstruments.Design
{
    // Written new: the canvas of a document's top diagram, held by the designer edit control (341's system diagram
    // canvas derives from it and keeps the grid visibility the user chose).

    /// <summary>
    /// The canvas of a document's top diagram.
    /// </summary>
    public class RootDiagramCanvas : DiagramCanvas
    {
        /// <summary>Gets the designer edit control that holds the canvas (its nearest ancestor of that type), or null.</summary>
        public DesignerEditControl DesignerEditControl
        {
            get
            {
                DependencyObject current = this;
                while (current != null && !(current is DesignerEditControl))
                {
                    current = current is Visual ? VisualTreeHelper.GetParent(current) : LogicalTreeHelper.GetParent(current);
                }
                return current as DesignerEditControl;
            }
        }

        /// <summary>
        /// Shows the diagram again after its grid settings changed.
        /// </summary>
        public virtual void UpdateGridVisibility()
        {
            InvalidateVisual();
        }

        /// <summary>Gets the translation from the diagram's coordinates to the canvas's view (the view shows the model point
        /// p at p + ModelOffset); none at first.</summary>
        public Point ModelOffset { get; private set; }

        /// <summary>Gets the union of the children's bounds in the diagram's coordinates, as last computed
        /// (<see cref="RecomputeExtents"/>); empty when there are no children.</summary>
        public NationalInstruments.Core.SMRect ChildrenExtent { get; private set; } = NationalInstruments.Core.SMRect.EmptySMRect;

        /// <summary>Gets or sets the margin added on each side of <see cref="ChildrenExtent"/> when it is computed; none by
        /// default (351's test panel diagram sets it).</summary>
        public double RecomputeExtentInflateAmount { get; set; }

        /// <summary>Computes the extents (<see cref="RecomputeExtents"/>) once the canvas's pending layout has run.</summary>
        public void StartLazyRecomputeExtents()
        {
            Dispatcher.BeginInvoke(new System.Action(RecomputeExtents), System.Windows.Threading.DispatcherPriority.Loaded);
        }

        /// <summary>Computes <see cref="ChildrenExtent"/> from the children's places and sizes, widened by
        /// <see cref="RecomputeExtentInflateAmount"/>.</summary>
        public void RecomputeExtents()
        {
            var extent = NationalInstruments.Core.SMRect.EmptySMRect;
            foreach (UIElement child in Children)
            {
                var left = GetLeft(child);
                var top = GetTop(child);
                var size = child.RenderSize;
                extent.Union(new NationalInstruments.Core.SMRect(double.IsNaN(left) ? 0 : left, double.IsNaN(top) ? 0 : top, size.Width, size.Height));
            }
            ChildrenExtent = extent.IsEmpty ? extent : extent.Inflated((float)RecomputeExtentInflateAmount, (float)RecomputeExtentInflateAmount);
        }

        /// <summary>Scrolls the view: the offset moves back by the translation (341's stacked layout keeps its nodes in
        /// view with it).</summary>
        /// <param name="translation">The translation.</param>
        public void OffsetTranslate(Point translation)
        {
            ModelOffset = new Point(ModelOffset.X - translation.X, ModelOffset.Y - translation.Y);
            RenderTransform = new TranslateTransform(ModelOffset.X, ModelOffset.Y);
        }
    }
}
