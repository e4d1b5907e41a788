/*
 * Places the children of an icon panel only through each child's Margin and its horizontal and
 * vertical alignment, measured against the panel's own Width and Height. The SetChild methods turn
 * a requested left, top, width or height into margins for the child's alignment and write an
 * explicit size only when needed. GetChildPosition reverses that conversion, so a position that is
 * written and then read back with an unchanged size gives the same value. When a child has no
 * usable explicit size, its size is read after a forced layout pass.
 */
using System;
using System.Collections.Generic;
using NationalInstruments.SourceModel.Designer;
using NationalInstruments.SourceModel.Modeling;
using NationalInstruments.SourceModel.Modeling.Proxy;
using NationalInstruments.SourceModel.PropertyEditing;
using System.Windows;
using NationalInstruments.SourceModel;
using System.Windows.Controls;
using System.Windows.Shapes;
using System.Windows.Media;

namespace NationalInstruments.LabVIEW.VI.SourceModel
{
    [ExportXamlElement("NationalInstruments.LabVIEW.VI.Design.IconPanel")]
    public class IconPanelModelElement : PanelModelElement
    {
        /// <summary>
        /// Row and column definitions are cleared from the source before base initialization; the
        /// placement code below aligns every child within the panel's full Width and Height.
        /// </summary>
        public override void InitializeFromXamlElement(XamlElement source)
        {
            source.ClearValueProperty(new PropertyIdentifier("ColumnDefinitions"));
            source.ClearValueProperty(new PropertyIdentifier("RowDefinitions"));
            base.InitializeFromXamlElement(source);
        }

        /// <summary>
        /// Moves pass NaN as the size, which makes placement keep the child's current height and
        /// change only its vertical position.
        /// </summary>
        public override void SetChildTopPosition(Element child, double topPosition)
        {
            UIElementModel model = child as UIElementModel;
            HandleVerticalPlacement(model, topPosition, double.NaN);
        }

        public override void SetChildLeftPosition(Element child, double leftPosition)
        {
            UIElementModel model = child as UIElementModel;
            HandleHorizontalPlacement(model, leftPosition, double.NaN);
        }

        /// <summary>
        /// Inverts the margin mapping for each alignment, treating a missing Margin as zero and a
        /// missing alignment as Stretch; Center and Stretch share one formula. Example: panel width
        /// 100, child width 20, and Center margins of -30 and 30 give (100 - 20 - 30 - 30) / 2 =
        /// 10.
        /// </summary>
        public override Point GetChildPosition(Element child)
        {
            UIElementModel model = child as UIElementModel;

            Thickness margin;
            if (!model.TryGetValueProperty(_marginIdentifier, out margin))
            {
                margin = new Thickness();
            }

            double horizontalPos = 0.0;
            double verticalPos = 0.0;

            HorizontalAlignment horizontalAlignment;
            if (!model.TryGetValueProperty(_horizontalAlignmentIdentifier, out horizontalAlignment))
            {
                horizontalAlignment = HorizontalAlignment.Stretch;
            }
            VerticalAlignment verticalAlignment;
            if (!model.TryGetValueProperty(_verticalAlignmentIdentifier, out verticalAlignment))
            {
                verticalAlignment = VerticalAlignment.Stretch;
            }

            switch (horizontalAlignment)
            {
                case HorizontalAlignment.Left:
                    horizontalPos = margin.Left;
                    break;
                case HorizontalAlignment.Right:
                    horizontalPos = this.Width - margin.Right - model.Width;
                    break;
                case HorizontalAlignment.Center:
                case HorizontalAlignment.Stretch:
                    horizontalPos = (this.Width - model.Width + margin.Left - margin.Right) / 2;
                    break;
            }

            switch (verticalAlignment)
            {
                case VerticalAlignment.Top:
                    verticalPos = margin.Top;
                    break;
                case VerticalAlignment.Bottom:
                    verticalPos = this.Height - margin.Bottom - model.Height;
                    break;
                case VerticalAlignment.Center:
                case VerticalAlignment.Stretch:
                    verticalPos = (this.Height - model.Height + margin.Top - margin.Bottom) / 2;
                    break;
            }

            return new Point(horizontalPos, verticalPos);
        }


        /// <summary>
        /// A size change keeps the model's current Top, or Left for a width change, and rebuilds
        /// the margins for the new size.
        /// </summary>
        public override void SetChildHeight(Element child, double height)
        {
            UIElementModel model = child as UIElementModel;
            HandleVerticalPlacement(model, model.Top, height);
        }

        public override void SetChildWidth(Element child, double width)
        {
            UIElementModel model = child as UIElementModel;
            HandleHorizontalPlacement(model, model.Left, width);
        }

        /// <summary>
        /// Only the top and bottom margins are replaced; the existing Margin is copied out,
        /// changed, and written back as a whole, so its left and right values are kept.
        /// </summary>
        private void HandleVerticalPlacement(UIElementModel model, double top, double height)
        {
            double uiHeight = GetChildCurrentHeight(model);

            //the user didn't move at all, so the child probably hasn't been sized yet.
            //this will cause issues for when the user resizes to 0
            if (double.IsNaN(height))
            {
                height = uiHeight;
            }

            VerticalAlignment alignment;
            if (!model.TryGetValueProperty(_verticalAlignmentIdentifier, out alignment))
            {
                alignment = VerticalAlignment.Stretch;
            }

            double topMargin, bottomMargin;

            HandleVerticalPlacement(alignment, top, height, out topMargin, out bottomMargin);

            Thickness margin;
            if (!model.TryGetValueProperty(_marginIdentifier, out margin))
            {
                margin = new Thickness();
            }

            margin.Top = topMargin;
            margin.Bottom = bottomMargin;

            model.SetValueProperty(_marginIdentifier, margin);

            double modelHeight;
            if (!model.TryGetValueProperty(PropertyIdentifier.Height, out modelHeight))
            {
                modelHeight = double.NaN;
            }

            //in an effort to be more LV, we will not set the height forcefully unless the change is substantial
            //and the control is already forcing the height.
            if (!((height == uiHeight) || ((alignment == VerticalAlignment.Stretch) && double.IsNaN(modelHeight))))
            {
                // Height is written only when it differs from the current size and the child is
                // not a Stretch child without an explicit Height; such a child gets its height
                // from its two margins, so top 10 and bottom 60 in a panel 100 high give 30.
                model.SetValueProperty(PropertyIdentifier.Height, height);
            }
        }

        /// <summary>
        /// Horizontal counterpart of the method above, acting on the left and right margins and on
        /// Width.
        /// </summary>
        private void HandleHorizontalPlacement(UIElementModel model, double left, double width)
        {
            double uiWidth = GetChildCurrentWidth(model);

            //the user didn't move at all, so the child probably hasn't been sized yet.
            //this will cause issues for when the user resizes to 0
            if (double.IsNaN(width))
            {
                width = uiWidth;
            }

            HorizontalAlignment alignment;
            if (!model.TryGetValueProperty(_horizontalAlignmentIdentifier, out alignment))
            {
                alignment = HorizontalAlignment.Stretch;
            }

            double leftMargin, rightMargin;

            HandleHorizontalPlacement(alignment, left, width, out leftMargin, out rightMargin);

            Thickness margin;
            if (!model.TryGetValueProperty(_marginIdentifier, out margin))
            {
                margin = new Thickness();
            }

            margin.Left = leftMargin;
            margin.Right = rightMargin;

            model.SetValueProperty(_marginIdentifier, margin);

            double modelWidth;
            if (!model.TryGetValueProperty(PropertyIdentifier.Width, out modelWidth))
            {
                modelWidth = double.NaN;
            }

            //in an effort to be more LV, we will not set the width forcefully unless the change is substantial
            //and the control is already forcing the width.
            if (!((width == uiWidth) || ((alignment == HorizontalAlignment.Stretch) && double.IsNaN(modelWidth))))
            {
                model.SetValueProperty(PropertyIdentifier.Width, width);
            }
        }

        /// <summary>
        /// Converts a top and a height into top and bottom margins. Top uses top as the top margin,
        /// Bottom measures from the panel's bottom edge, and Stretch sets both edges. Center stores
        /// the offset from the centred position in the top margin and its negation in the bottom
        /// margin. For a panel 100 high, height 20 and top 10, Center gives -30 and 30, Bottom
        /// gives a bottom margin of 70, and Stretch gives 10 and 70. Any other value throws
        /// InvalidOperationException.
        /// </summary>
        private void HandleVerticalPlacement(VerticalAlignment alignment, double top, double height,
            out double topMargin, out double bottomMargin)
        {
            switch (alignment)
            {
                case VerticalAlignment.Top:
                    topMargin = top;
                    bottomMargin = 0.0;
                    break;
                case VerticalAlignment.Bottom:
                    bottomMargin = this.Height - height - top;
                    topMargin = 0.0;
                    break;
                case VerticalAlignment.Stretch:
                    topMargin = top;
                    bottomMargin = this.Height - (top + height);
                    break;
                case VerticalAlignment.Center:
                    topMargin = top - ((this.Height - height) / 2.0);
                    bottomMargin = -topMargin;
                    break;
                default:
                    throw new InvalidOperationException("unknown alignment");
            }
        }

        /// <summary>
        /// Horizontal counterpart of the method above, with Left, Right, Stretch and Center in the
        /// same roles.
        /// </summary>
        private void HandleHorizontalPlacement(HorizontalAlignment alignment, 
            double left, double width, out double leftMargin, out double rightMargin)
        {
            switch (alignment)
            {
                case HorizontalAlignment.Left:
                    leftMargin = left;
                    rightMargin = 0.0;
                    break;
                case HorizontalAlignment.Right:
                    rightMargin = this.Width - width - left;
                    leftMargin = 0.0;
                    break;
                case HorizontalAlignment.Stretch:
                    leftMargin = left;
                    rightMargin = this.Width - (left + width);
                    break;
                case HorizontalAlignment.Center:
                    leftMargin = left - ((this.Width - width) / 2.0);
                    rightMargin = -leftMargin;
                    break;
                default:
                    throw new InvalidOperationException("unknown alignment");
            }
        }

        /// <summary>
        /// The model's Height is used only when an explicit, non-NaN Height is set; otherwise the
        /// height is read after a forced layout pass.
        /// </summary>
        private double GetChildCurrentHeight(UIElementModel model)
        {
            double uiHeight = model.Height;
            if (!(model.IsValuePropertySet(PropertyIdentifier.Height))
                || double.IsNaN((double)model.GetValueProperty(PropertyIdentifier.Height)))
            {
                uiHeight = ForceChildSizeUpdate(model.ProxiedObject as UIElement).Height;
            }
            return uiHeight;
        }

        private double GetChildCurrentWidth(UIElementModel model)
        {
            double uiWidth = model.Width;
            if (!(model.IsValuePropertySet(PropertyIdentifier.Width))
                || double.IsNaN((double)model.GetValueProperty(PropertyIdentifier.Width)))
            {
                uiWidth = ForceChildSizeUpdate(model.ProxiedObject as UIElement).Width;
            }
            return uiWidth;
        }

        /// <summary>
        /// Runs layout on the parent panel, when one is found, so the sizes read afterwards are
        /// current. Paths are sized by PathCurrentSize, other FrameworkElements by ActualWidth and
        /// ActualHeight, and any other UIElement by DesiredSize.
        /// </summary>
        private Size ForceChildSizeUpdate(UIElement child)
        {
            Panel parent = DesignerNodeHelpers.GetParentPanel(child);
            if (parent != null)
            {
                parent.UpdateLayout();
            }

            Path p = child as Path;
            if (p != null)
            {
                return PathCurrentSize(p);
            }
            else
            {
                FrameworkElement feChild = child as FrameworkElement;
                if (feChild != null)
                {
                    return new Size(feChild.ActualWidth, feChild.ActualHeight);
                }
                return child.DesiredSize;
            }
        }

        /// <summary>
        /// Uses the rendered size only when both dimensions are nonzero and the path stretches;
        /// otherwise it uses the size of the geometry's bounds, or a zero size when there is no
        /// Data.
        /// </summary>
        [System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Performance", "CA1822:MarkMembersAsStatic",
            Justification = "TODO")]
        private Size PathCurrentSize(Path p)
        {
            Size retSize;
            if ((p.ActualWidth != 0) && (p.ActualHeight != 0) && (p.Stretch != Stretch.None))
            {
                retSize = new Size(p.ActualWidth, p.ActualHeight);
            }
            else
            {
                var pathgeo = p.Data;
                if (pathgeo != null)
                {

                    var pathbounds = pathgeo.Bounds;
                    retSize = new Size(pathbounds.Width, pathgeo.Bounds.Height);
                }
                else
                    return new Size();
            }
            return retSize;
        }

        /// <inheritdoc/>
        public override IEnumerable<PropertyEntry> Properties
        {
            // A new empty list on every read, so the panel offers no property entries.
            get
            {
                List<PropertyEntry> list = new List<PropertyEntry>();
                return list;
            }
        }


        /// <summary>
        /// Identifiers for the Margin and alignment properties that all placement here reads and
        /// writes.
        /// </summary>
        private static readonly PropertyIdentifier _marginIdentifier = new PropertyIdentifier("Margin");
        private static readonly PropertyIdentifier _horizontalAlignmentIdentifier = new PropertyIdentifier("HorizontalAlignment");
        private static readonly PropertyIdentifier _verticalAlignmentIdentifier = new PropertyIdentifier("VerticalAlignment");

        /// <inheritdoc/>
        public override bool Selectable
        {
            // The panel itself is never selectable, and it favours selecting its children.
            get
            {
                return false;
            }
        }

        /// <inheritdoc/>
        public override bool FavorChildSelection
        {
            get
            {
                return true;
            }
        }

        /// <inheritdoc/>
        public override bool CanAddChildren(IEnumerable<NationalInstruments.SourceModel.Designer.ReparentingInformation> infos)
        {
            // Accepts every reparenting request without looking at the infos passed.
            return true;
        }


    }
}
