/*
 * Positions the insertion line shown while dragging an element into a list box. UpdatePositions
 * reads the pointer and edit control of the first reparenting entry, asks the model which item
 * lies under that point, and sets Position in list box coordinates.
 */
using NationalInstruments.Controls.LabVIEW.Design.Modeling;
using System.Windows.Controls;
using System.Windows;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Core;
using NationalInstruments.SourceModel.Designer;

namespace NationalInstruments.Controls.LabVIEW.Design.Adorners
{
    public class ListBoxDragLineAdorner : DragLineAdorner, IDesignerParentAdorner
    {
        public ListBoxDragLineAdorner(ListBox listBox)
            : base(listBox)
        {
        }

        public ListBox ListBox
        {
            get { return AdornedElement as ListBox; }
        }

        public ListBoxModelElement Model
        {
            get { return DesignerNodeHelpers.GetModelForVisual(ListBox) as ListBoxModelElement; }
        }

        public void UpdatePositions(IEnumerable<ReparentingInformation> infos)
        {
            ListBox lb = ListBox;
            
            UIHelpers.GetVisualBoundingRect(lb, lb);

            //Set the dragline because it's currently where the ghost el is.
            var lBpoint = infos.First().NewPoint.GetPosition(lb);
            // The line always starts at the list box's left edge.
            lBpoint.X = 0;
            FrameworkElement item = Model.ItemFromPosition(infos.First().NewPoint, infos.First().EditControl);
            if (item != null)
            {
                var rect = UIHelpers.GetVisualBoundingRect(item, lb);
                // Below the hit item's bottom, the line goes at that bottom; otherwise it goes at
                // the item's top, marking an insert before it.
                if (lBpoint.Y > rect.Bottom)
                {
                    lBpoint.Y = rect.Bottom;
                    item = null;
                }
                else
                {
                    lBpoint.Y = rect.Top;
                }
            }
            else if (lb.Items.Count == 0)
            {
                // An empty list gets the line at a fixed offset of 4 units from the top.
                lBpoint.Y = 4;
            }
            else
            {
                //if no item, it's at the end.
                FrameworkElement lastItem = (FrameworkElement)lb.Items[lb.Items.Count - 1];

                lBpoint.Y = UIHelpers.GetVisualBoundingRect(lastItem, lb).Bottom;
            }
            Position = new UIPosition(lb, lBpoint);
        }
    }
}
