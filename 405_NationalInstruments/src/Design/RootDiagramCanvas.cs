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
    }
}
