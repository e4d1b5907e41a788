/*
 * Lets the designer edit a WPF Grid through its model proxy: it swaps the Grid's RowDefinitions
 * and ColumnDefinitions property entries for collection editors, serves those lists as read-only
 * list values, and turns insert, replace and remove requests into RowDefinition or
 * ColumnDefinition proxies written into the model's lists. When a child is moved or resized, the
 * designer's pixel position and size are turned into Grid.Row/Column, RowSpan/ColumnSpan, Margin
 * and sometimes Height/Width, with margins chosen by the child's alignment. GetChildPosition turns
 * those stored values back into a point. Track sizes are read from the ActualWidth and
 * ActualHeight of the definition proxies, so results follow the last layout pass. Two lazily
 * created selection helpers track the selected row and column definition and relay changes as
 * property-change notifications.
 */
namespace NationalInstruments.Controls.LabVIEW.Design.Modeling
{
    #region using directives
    using System;
    using System.Collections.Generic;
    using System.ComponentModel.Composition.Hosting;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Media;
    using System.Windows.Shapes;
    using NationalInstruments;
    using NationalInstruments.Controls.LabVIEW.Design.PropertyEditing;
    using NationalInstruments.SourceModel.Designer;
    using NationalInstruments.SourceModel.Modeling;
    using NationalInstruments.SourceModel.Modeling.Proxy;
    using NationalInstruments.SourceModel.PropertyEditing;
    using NationalInstruments.LabVIEW.VI.SourceModel;
    using NationalInstruments.ShellControls;
    #endregion using directives

    /// <summary>
    /// Proxy of a Grid (from a XAML based package)
    ///     It has special properties for children layout: Grid.Row, Grid.Column, Grid.RowSpan, Grid.ColumnSpan
    ///     It has some Xaml properties to configure: RowDefinitions, ColumnDefinitions
    /// </summary>
    [ExportXamlElement("System.Windows.Controls.Grid")]
    public class GridModelElement : PanelModelElement
    {
        /// <summary>
        /// Append the Grid's properties to the modeling element's properties.
        /// </summary>
        public override IEnumerable<PropertyEntry> Properties
        {
            get
            {
                // The base list is walked once and each entry is passed through unchanged except
                // the two definition collections, which keep their category but get a dedicated
                // collection editor.
                IEnumerable<PropertyEntry> baseProperties = GetBaseProperties();
                foreach (PropertyEntry property in baseProperties)
                {
                    //determine if this is the coloum or row definitions
                    if (property.PropertyName == "RowDefinitions")
                    {
                        // The entry's collection is only an empty placeholder; the live
                        // definitions reach the editor through GetPropertyValue, which wraps the
                        // model's list.
                        IEnumerable<RowDefinition> rowDefs = new RowDefinition[0];
                        CollectionPropertyEntry newEntry = new CollectionPropertyEntry(rowDefs, "RowDefinitions",
                            "RowDefinitions", property.CategoryName, new RowDefinitionsPropertyEditor());
                        yield return newEntry;
                    }
                    else if (property.PropertyName == "ColumnDefinitions")
                    {
                        IEnumerable<ColumnDefinition> columnDefs = new ColumnDefinition[0];
                        CollectionPropertyEntry newEntry = new CollectionPropertyEntry(columnDefs, "ColumnDefinitions",
                            "ColumnDefinitions", property.CategoryName, new ColumnDefinitionsPropertyEditor());
                        yield return newEntry;
                    }
                    else
                    {
                        // Every other property keeps its original entry, so the order and count of
                        // entries match the base list.
                        yield return property;
                    }
                }
            }
        }

        /// <summary>
        /// C# warns against base member access inside iterator blocks, so the yield-based
        /// Properties getter reads the base list through this ordinary method instead.
        /// </summary>
        private IEnumerable<PropertyEntry> GetBaseProperties()
        {
            return base.Properties;
        }

        /// <inheritdoc />
        public override PropertyValue GetPropertyValue(PropertyEntry prop)
        {
            //create an in pace editor to handle the list modifications
            if (prop.PropertyName == "RowDefinitions")
            {
                // The RowDefinitions reference property is cast straight to ListModelElement, so a
                // value of another type throws here rather than yielding null.
                ListModelElement rowDefinitions = (ListModelElement)GetReferenceProperty(RowDefinitionsIdentifier);
                return new ReadOnlyListModelPropertyValue(this, prop, rowDefinitions, PropertyValueSource.Local);
            }
            else if (prop.PropertyName == "ColumnDefinitions")
            {
                ListModelElement columnDefinitions = (ListModelElement)GetReferenceProperty(ColumnDefinitionsIdentifier);
                return new ReadOnlyListModelPropertyValue(this, prop, columnDefinitions, PropertyValueSource.Local);
            }
            else
            {
                // Properties other than the two definition lists keep whatever value the base
                // panel model provides.
                return base.GetPropertyValue(prop);
            }
        }

        /// <inheritdoc/>
        public override void ReplaceElement(PropertyEntry entry, int index, object newItem)
        {
            XamlElement element;

            // The list is looked up before the item is converted, so a property other than the two
            // definition lists throws NotSupportedException from ListFromPropertyEntry before any
            // cast of newItem.
            ListModelElement list = ListFromPropertyEntry(entry);

            if (entry.PropertyName == "RowDefinitions")
            {
                // The editor hands over a live RowDefinition; it is copied into a new model proxy,
                // so the list stores model elements, not the WPF object.
                element = CreateRowDefinitionProxy((RowDefinition)newItem);
            }
            else if (entry.PropertyName == "ColumnDefinitions")
            {
                element = CreateColumnDefinitionProxy((ColumnDefinition)newItem);
            }
            else
            {
                throw new NotSupportedException();
            }

            //put element into our description in place of the element at the index
            list[index] = element;
        }

        /// <summary>
        /// Maps a property entry to the model list behind it; only RowDefinitions and
        /// ColumnDefinitions are accepted, anything else throws NotSupportedException.
        /// </summary>
        private ListModelElement ListFromPropertyEntry(PropertyEntry entry)
        {
            if (entry.PropertyName == "RowDefinitions")
            {
                return (ListModelElement)GetReferenceProperty(RowDefinitionsIdentifier);
            }
            else if (entry.PropertyName == "ColumnDefinitions")
            {
                return (ListModelElement)GetReferenceProperty(ColumnDefinitionsIdentifier);
            }
            else
            {
                throw new NotSupportedException();
            }
        }

        /// <inheritdoc/>
        public override void InsertElement(PropertyEntry entry, int index, object newItem)
        {
            XamlElement element;
            // Same flow as ReplaceElement, except the new proxy is inserted at index and later
            // items shift up by one.
            ListModelElement list = ListFromPropertyEntry(entry);

            if (entry.PropertyName == "RowDefinitions")
            {
                // newItem must be a RowDefinition for this entry; any other type fails the cast
                // with InvalidCastException.
                element = CreateRowDefinitionProxy((RowDefinition)newItem);
            }
            else if (entry.PropertyName == "ColumnDefinitions")
            {
                element = CreateColumnDefinitionProxy((ColumnDefinition)newItem);
            }
            else
            {
                throw new NotSupportedException();
            }

            // The index range is left to the list's own Insert checks.
            list.Insert(index, element);
        }

        /// <summary>
        /// Builds a fresh ColumnDefinition proxy from the factory exported by the host's
        /// composition container and copies over the three sizing values; no other ColumnDefinition
        /// settings are carried across.
        /// </summary>
        private XamlElement CreateColumnDefinitionProxy(ColumnDefinition cd)
        {
            XamlElementFactory factory = Host.CompositionContainer.GetExportedValue<XamlElementFactory>();

            // The factory is asked for a new element of the ColumnDefinition type with no further
            // argument.
            XamlElement element = factory.FromType(typeof(ColumnDefinition), null);

            //initialize the proxy with the element's values
            element.SetValueProperty(ColMnDefinitionWidthIdentifier, cd.Width);
            // MinWidth and MaxWidth are copied as plain doubles, while Width is copied as the
            // definition's GridLength, so star and auto sizing survive the copy.
            element.SetValueProperty(ColumnDefinitionMinWidthIdentifier, cd.MinWidth);
            element.SetValueProperty(ColumnDefinitionMaxWidthIdentifier, cd.MaxWidth);

            return element;
        }

        /// <summary>
        /// Row counterpart of CreateColumnDefinitionProxy: copies Height, MinHeight and MaxHeight
        /// into a new RowDefinition proxy.
        /// </summary>
        private XamlElement CreateRowDefinitionProxy(RowDefinition rd)
        {
            XamlElementFactory factory = Host.CompositionContainer.GetExportedValue<XamlElementFactory>();
            XamlElement element = factory.FromType(typeof(RowDefinition), null);

            //initialize the proxy with the element's values
            element.SetValueProperty(RowDefinitionHeightIdentifier, rd.Height);
            // MinHeight and MaxHeight are copied as doubles; Height above keeps its GridLength
            // form.
            element.SetValueProperty(RowDefinitionMinHeightIdentifier, rd.MinHeight);
            element.SetValueProperty(RowDefinitionMaxHeightIdentifier, rd.MaxHeight);

            return element;
        }

        /// <inheritdoc/>
        public override void RemoveElement(PropertyEntry entry, int index)
        {
            // The entry must name one of the two definition lists; the index range is left to the
            // list's RemoveAt.
            ListModelElement list = ListFromPropertyEntry(entry);
            list.RemoveAt(index);
        }
        #region layout

        /// <summary>
        /// This method will set the given child's position in the parent
        ///  This method will consider available room and handle ColumnSpan Rowspan to make it fit
        /// </summary>
        public override void SetChildTopPosition(Element child, double topPosition)
        {
            // A child that is not a UIElementModel becomes null here and is rejected by the
            // verifier.
            UIElementModel model = child as UIElementModel;
            Verifier.VerifyValueIsNotNull(model, "model");
            // NaN as the height tells HandleVerticalPlacement to keep the child's current height,
            // so only its row, span and margins move.
            HandleVerticalPlacement(model, topPosition, double.NaN);
        }

        /// <summary>
        /// Converts a designer top position and height into Grid.Row, Grid.RowSpan and top/bottom
        /// margins on the child, and writes Height only when the size really changed.
        /// </summary>
        private void HandleVerticalPlacement(UIElementModel model, double topPosition, double height)
        {
            // The current height is measured before anything is written, so it can be compared
            // with the requested height further down.
            double currentHeight = GetChildCurrentHeight(model);

            if (double.IsNaN(height))
            {
                height = currentHeight;
            }

            //determine child VerticalAlignment
            VerticalAlignment alignment;
            if (!model.TryGetValueProperty(VerticalAlignmentIdentifier, out alignment))
            {
                // A child without an explicit VerticalAlignment is treated as Stretch, which
                // matches WPF's default for that property.
                alignment = VerticalAlignment.Stretch;
            }

            int row, rowSpan;
            double topMargin, bottomMargin;
            // The overload with the alignment does the geometry; this method only reads inputs and
            // writes results back to the model.
            HandleVerticalPlacement(alignment, topPosition, height, out row, out rowSpan, out topMargin, out bottomMargin);

            //update model
            model.SetValueProperty(GridRowIdentifier, row);
            model.SetValueProperty(GridRowSpanIdentifier, rowSpan);

            Thickness m;
            // The existing margin is read and only Top and Bottom are replaced, so Left and Right
            // set by horizontal placement survive.
            if (!model.TryGetValueProperty(MarginIdentifier, out m))
            {
                m = new Thickness();
            }

            m.Top = topMargin;
            m.Bottom = bottomMargin;
            model.SetValueProperty(MarginIdentifier, m);

            double modelHeight;
            if (!model.TryGetValueProperty(PropertyIdentifier.Height, out modelHeight))
            {
                // A missing Height is treated as NaN, that is, as an auto-sized child.
                modelHeight = double.NaN;
            }
            // the height is left alone when it is unchanged, or when the alignment is stretch
            // and the model's height is NaN (the user doesn't intend to set the size explicitly)
            bool shouldSetHeight = !(height == currentHeight || (alignment == VerticalAlignment.Stretch && double.IsNaN(modelHeight)));
            if (shouldSetHeight)
            {
                // Example: a Top-aligned child dragged from 30 to 50 pixels tall gets Height = 50
                // written.
                model.SetValueProperty(PropertyIdentifier.Height, height);
            }
        }

        /// <summary>
        /// This method will set the given child's position in the parent
        ///  This method will consider available room and handle ColumnSpan Rowspan to make it fit
        /// </summary>
        public override void SetChildLeftPosition(Element child, double leftPosition)
        {
            // A child that is not a UIElementModel becomes null here and is rejected by the
            // verifier.
            UIElementModel model = child as UIElementModel;
            Verifier.VerifyValueIsNotNull(model, "model");
            // NaN as the width tells HandleHorizontalPlacement to keep the current width, so only
            // column, span and margins change.
            HandleHorizontalPlacement(model, leftPosition, Double.NaN);
        }

        /// <summary>
        /// Uses the rendered size only when both actual dimensions are non-zero and the path
        /// stretches; otherwise falls back to the bounds of its geometry, and to 0×0 when it has no
        /// data.
        /// </summary>
        private Size PathCurrentSize(Path p)
        {
            if (p.ActualWidth != 0 && p.ActualHeight != 0 && p.Stretch != Stretch.None)
            {
                return new Size(p.ActualWidth, p.ActualHeight);
            }
            else if (p.Data != null)
            {
                Rect b = p.Data.Bounds;
                return new Size(b.Width, p.Data.Bounds.Height);
            }
            else
            {
                return new Size(0, 0);
            }
        }

        /// <summary>
        /// Runs a layout pass on the child's parent panel first, so the Actual sizes read
        /// afterwards reflect the latest changes.
        /// </summary>
        private Size ForceChildSizeUpdate(UIElement child)
        {
            Panel panel = DesignerNodeHelpers.GetParentPanel(child);
            if (panel != null)
            {
                panel.UpdateLayout();
            }

            Path p = child as Path;
            if (p != null)
            {
                // Paths go through PathCurrentSize because a non-stretched path's actual size need
                // not match the extent of its geometry.
                return PathCurrentSize(p);
            }
            else
            {
                FrameworkElement e = child as FrameworkElement;
                if (e != null)
                {
                    return new Size(e.ActualWidth, e.ActualHeight);
                }
                else
                {
                    // A plain UIElement has no ActualWidth/ActualHeight, so its measured
                    // DesiredSize is used.
                    return child.DesiredSize;
                }
            }
        }

        /// <summary>
        /// Starts from the model's Height; when the Height property itself is NaN (auto-sized), the
        /// value is instead measured from the proxied UI element after a forced layout pass.
        /// </summary>
        private double GetChildCurrentHeight(UIElementModel model)
        {
            double height = model.Height;
            double modelHeight = (double)model.GetValueProperty(PropertyIdentifier.Height);
            if (double.IsNaN(modelHeight))
            {
                height = ForceChildSizeUpdate(model.ProxiedObject as UIElement).Height;
            }
            return height;
        }

        /// <summary>
        /// Width counterpart of GetChildCurrentHeight: an explicit Width is used as is, an auto
        /// (NaN) Width is measured from the live element.
        /// </summary>
        private double GetChildCurrentWidth(UIElementModel model)
        {
            double width = model.Width;
            double modelWidth = (double)model.GetValueProperty(PropertyIdentifier.Width);
            if (double.IsNaN(modelWidth))
            {
                width = ForceChildSizeUpdate(model.ProxiedObject as UIElement).Width;
            }
            return width;
        }

        /// <summary>
        /// Horizontal mirror of HandleVerticalPlacement: computes Grid.Column, Grid.ColumnSpan and
        /// left/right margins from a left position and width, then writes Width only when it truly
        /// changed.
        /// </summary>
        private void HandleHorizontalPlacement(UIElementModel model, double leftPosition, double width)
        {
            double currentWidth = GetChildCurrentWidth(model);

            if (double.IsNaN(width))
            {
                width = currentWidth;
            }

            //determine child HorizontalAlignment
            HorizontalAlignment alignment;
            if (!model.TryGetValueProperty(HorizontalAlignmentIdentifier, out alignment))
            {
                // A missing HorizontalAlignment is treated as Stretch, WPF's default.
                alignment = HorizontalAlignment.Stretch;
            }

            int column, columnSpan;
            double leftMargin, rightMargin;
            HandleHorizontalPlacement(alignment, leftPosition, width, out column, out columnSpan, out leftMargin, out rightMargin);

            model.SetValueProperty(GridColumnIdentifier, column);
            model.SetValueProperty(GridColumnSpanIdentifier, columnSpan);

            Thickness m;
            // Only Left and Right are replaced, preserving Top and Bottom written by vertical
            // placement.
            if (!model.TryGetValueProperty(MarginIdentifier, out m))
            {
                m = new Thickness();
            }

            m.Left = leftMargin;
            m.Right = rightMargin;
            model.SetValueProperty(MarginIdentifier, m);

            double modelWidth;
            if (!model.TryGetValueProperty(PropertyIdentifier.Width, out modelWidth))
            {
                // A missing Width is treated as NaN, that is, as an auto-sized child.
                modelWidth = double.NaN;
            }
            // the width is left alone when it is unchanged, or when the alignment is stretch
            // and the model's width is NaN (the user doesn't intend to set the size explicitly)
            bool shouldSetWidth = !(width == currentWidth || (alignment == HorizontalAlignment.Stretch && double.IsNaN(modelWidth)));
            if (shouldSetWidth)
            {
                model.SetValueProperty(PropertyIdentifier.Width, width);
            }
        }

        /// <summary>
        /// This method will be called by designer when a child node need to get its position got updated
        ///     This is useful in aligning the node with its parent panel
        /// </summary>
        public override Point GetChildPosition(Element child)
        {
            // Rebuilds the child's pixel position inside the grid from its stored Grid attached
            // properties, margin and alignment, reversing what the placement methods wrote.
            UIElementModel childProxy = child as UIElementModel;
            Verifier.VerifyValueIsNotNull(childProxy, "childProxy");

            int row;
            if (!childProxy.TryGetValueProperty(GridRowIdentifier, out row))
            {
                // Missing attached properties fall back to WPF's Grid defaults: row and column 0,
                // spans of 1, zero margin and Stretch alignment.
                row = 0;
            }
            int column;
            if (!childProxy.TryGetValueProperty(GridColumnIdentifier, out column))
            {
                column = 0;
            }

            int columnSpan;
            if (!childProxy.TryGetValueProperty(GridColumnSpanIdentifier, out columnSpan))
            {
                columnSpan = 1;
            }

            int rowSpan;
            if (!childProxy.TryGetValueProperty(GridRowSpanIdentifier, out rowSpan))
            {
                rowSpan = 1;
            }

            //get the margin
            Thickness margin;
            if (!childProxy.TryGetValueProperty(MarginIdentifier, out margin))
            {
                margin = new Thickness();
            }

            VerticalAlignment vAlignment;
            HorizontalAlignment hAlignment;

            if (!childProxy.TryGetValueProperty(HorizontalAlignmentIdentifier, out hAlignment))
            {
                hAlignment = HorizontalAlignment.Stretch;
            }
            if (!childProxy.TryGetValueProperty(VerticalAlignmentIdentifier, out vAlignment))
            {
                vAlignment = VerticalAlignment.Stretch;
            }

            double left = 0;
            double top = 0;

            // The span sizes come from the definition proxies' actual sizes, with indexes clamped
            // to the defined tracks.
            double spanWidth = GetColumnSpanActualWidth(column, columnSpan);
            double spanHeight = GetRowSpanActualHeight(row, rowSpan);

            switch (hAlignment)
            {
                case HorizontalAlignment.Right:
                    // Right alignment places the child's right edge Margin.Right inside the span's
                    // right edge; e.g. span 50, width 20, right margin 10 gives left 20.
                    left = spanWidth - margin.Right - childProxy.Width;
                    break;
                case HorizontalAlignment.Left:
                    left = margin.Left;
                    break;
                case HorizontalAlignment.Center:
                case HorizontalAlignment.Stretch:
                    // Stretch shares Center's formula, which undoes the margin pairs the placement
                    // code writes: centre margins (5, -5) with span 50 and width 20 give (50 - 20
                    // + 10) / 2 = 20, and stretch margins (20, 10) give (50 - 20 + 20 - 10) / 2 =
                    // 20 as well.
                    left = (spanWidth - childProxy.Width + margin.Left - margin.Right) / 2;
                    break;
            }
            switch (vAlignment)
            {
                case VerticalAlignment.Top:
                    top = margin.Top;
                    break;
                case VerticalAlignment.Bottom:
                    top = spanHeight - margin.Bottom - childProxy.Height;
                    break;
                case VerticalAlignment.Center:
                case VerticalAlignment.Stretch:
                    top = (spanHeight - childProxy.Height + margin.Top - margin.Bottom) / 2;
                    break;
            }

            // The in-span offset is added to the start offset of the child's column and row to get
            // grid coordinates.
            return new Point(GetColumnOffset(column) + left, GetRowOffset(row) + top);
        }

        /// <summary>
        /// Picks the column under the left edge and the span needed to reach the right edge, then
        /// derives margins that keep the element at leftPosition for the given alignment.
        /// </summary>
        private void HandleHorizontalPlacement(HorizontalAlignment alignment, double leftPosition, double width, out int column, out int columnSpan, out double leftMargin, out double rightMargin)
        {
            //default column is target column by left position
            column = GetColumnFromLeft(leftPosition);

            //get the span of the width
            columnSpan = GetColumnSpan(leftPosition, width);

            switch (alignment)
            {
                case HorizontalAlignment.Left:
                    // Left alignment only needs the distance from the column start; the right
                    // margin is reset to 0.
                    leftMargin = ComputeLeftAlignedMargin(leftPosition, column);
                    rightMargin = 0;
                    break;
                case HorizontalAlignment.Right:
                    // Right alignment only needs the gap to the right edge of the span's last
                    // column; the left margin is reset to 0.
                    rightMargin = ComputeRightAlignedMargin(leftPosition, width, column, columnSpan);
                    leftMargin = 0;
                    break;
                case HorizontalAlignment.Stretch:
                    ComputeHorizontalStretchMargin(leftPosition, width, column, columnSpan, out leftMargin, out rightMargin);
                    break;
                case HorizontalAlignment.Center:
                    ComputeHorizontalCenterAlignedMargin(leftPosition, width, column, columnSpan, out leftMargin, out rightMargin);
                    break;
                default:
                    // Reached only for HorizontalAlignment values outside the four handled cases.
                    throw new InvalidOperationException("unknown alignment");
            }
        }

        /// <summary>
        /// Vertical mirror of the horizontal overload: picks the row under the top edge, the row
        /// span needed to reach the bottom edge, and margins for the alignment.
        /// </summary>
        private void HandleVerticalPlacement(VerticalAlignment alignment, double topPosition, double height, out int row, out int rowSpan, out double topMargin, out double bottomMargin)
        {
            //default row is target row from top position
            row = GetRowFromTop(topPosition);

            //get the span of the height
            rowSpan = GetRowSpan(topPosition, height);

            switch (alignment)
            {
                case VerticalAlignment.Top:
                    topMargin = ComputeTopAlignedMargin(topPosition, row);
                    bottomMargin = 0;
                    break;
                case VerticalAlignment.Bottom:
                    bottomMargin = ComputeBottomAlignedMargin(topPosition, height, row, rowSpan);
                    topMargin = 0;
                    break;
                case VerticalAlignment.Stretch:
                    ComputeVerticalStretchMargin(topPosition, height, row, rowSpan, out topMargin, out bottomMargin);
                    break;
                case VerticalAlignment.Center:
                    ComputeVerticalCenterAlignedMargin(topPosition, height, row, rowSpan, out topMargin, out bottomMargin);
                    break;
                default:
                    // Reached only for VerticalAlignment values outside the four handled cases.
                    throw new InvalidOperationException("unknown alignment");
            }
        }

        /// <summary>
        /// Grows the span from the starting column until its right edge reaches leftPosition +
        /// width, never past the last defined column. Example: widths 100, 50, 80, left 120, width
        /// 90 gives start 1, edge 150 &lt; 210, add 80 to reach 230, so the span is 2; with width
        /// 20 the target 140 is already covered and the span is 1.
        /// </summary>
        private int GetColumnSpan(double leftPosition, double width)
        {
            ListModelElement columns = GetReferenceProperty(ColumnDefinitionsIdentifier) as ListModelElement;

            int start = GetColumnFromLeft(leftPosition);

            double spanWidth = GetColumnOffset(start) + GetColumnActualWidth(start);
            double targetWidth = leftPosition + width;

            int idx;
            // When the starting column is the last one, the loop body never runs and the span is
            // 1.
            for (idx = start + 1; idx < columns.Count; idx++)
            {
                if (spanWidth >= targetWidth)
                {
                    break;
                }
                spanWidth += GetColumnActualWidth(idx);
            }

            return idx - start;
        }

        /// <summary>
        /// Row counterpart of GetColumnSpan: grows the span from the starting row until its bottom
        /// edge reaches topPosition + height, capped at the last row.
        /// </summary>
        private int GetRowSpan(double topPosition, double height)
        {
            ListModelElement rows = GetReferenceProperty(RowDefinitionsIdentifier) as ListModelElement;

            int start = GetRowFromTop(topPosition);

            double spanHeight = GetRowOffset(start) + GetRowActualHeight(start);
            double targetHeight = topPosition + height;

            int idx;
            for (idx = start + 1; idx < rows.Count; idx++)
            {
                if (spanHeight >= targetHeight)
                {
                    break;
                }
                spanHeight += GetRowActualHeight(idx);
            }

            return idx - start;
        }

        /// <summary>
        /// Distance from the column's start to the element's left edge; e.g. left 120 in column 1
        /// starting at 100 gives 20.
        /// </summary>
        private double ComputeLeftAlignedMargin(double leftPosition, int columnIndex)
        {
            double offset = GetColumnOffset(columnIndex);
            double margin = leftPosition - offset;
            return margin;
        }

        /// <summary>
        /// Distance from the row's start to the element's top edge.
        /// </summary>
        private double ComputeTopAlignedMargin(double topPosition, int rowIndex)
        {
            double offset = GetRowOffset(rowIndex);
            double margin = topPosition - offset;
            return margin;
        }

        /// <summary>
        /// The gap between the element's right edge and the right edge of the span's last column.
        /// Example: left 120, width 20, column 1 spanning 100 to 150 gives 150 - 20 - 120 = 10.
        /// </summary>
        private double ComputeRightAlignedMargin(double leftPosition, double width, int columnIndex, int columnSpan)
        {
            int targetColumnIndex = columnIndex + columnSpan - 1;

            double spanLeftPosition = GetColumnOffset(targetColumnIndex);
            double spanWidth = GetColumnActualWidth(targetColumnIndex);

            double spanRightPosition = spanLeftPosition + spanWidth;

            double elementRightPosition = spanRightPosition - width;

            double rightMargin = elementRightPosition - leftPosition;
            return rightMargin;
        }

        /// <summary>
        /// Bottom counterpart of ComputeRightAlignedMargin: the gap between the element's bottom
        /// edge and the bottom of the span's last row.
        /// </summary>
        private double ComputeBottomAlignedMargin(double topPosition, double height, int rowIndex, int rowSpan)
        {
            int targetRowIndex = rowIndex + rowSpan - 1;

            double spanTopPosition = GetRowOffset(targetRowIndex);
            double spanHeight = GetRowActualHeight(targetRowIndex);

            double spanBottomPosition = spanTopPosition + spanHeight;

            double elementBottmPosition = spanBottomPosition - height;

            double bottomMargin = elementBottmPosition - topPosition;
            return bottomMargin;
        }

        /// <summary>
        /// Computes how far the element sits from the centred spot in its span and puts that offset
        /// into the left margin with the opposite sign on the right. Example: span 50, width 20,
        /// centred left 15, element at relative 20 gives margins 5 and -5.
        /// </summary>
        private void ComputeHorizontalCenterAlignedMargin(double leftPosition, double width, int columnIndex, int columnSpan, out double leftMargin, out double rightMargin)
        {
            double spanLeftPosition = GetColumnOffset(columnIndex);
            double spanWidth = GetColumnSpanActualWidth(columnIndex, columnSpan);

            double elementRelativeLeft = leftPosition - spanLeftPosition;

            double elementXCenterOffsetInCenter = (spanWidth - width) / 2;

            double offset = elementRelativeLeft - elementXCenterOffsetInCenter;

            leftMargin = offset;
            rightMargin = -offset;
        }

        /// <summary>
        /// Stretch margins are the gaps on both sides inside the span. Example: span 100 to 150,
        /// left 120, width 20 gives left 20 and right 50 - 40 = 10.
        /// </summary>
        private void ComputeHorizontalStretchMargin(double leftPosition, double width, int columnIndex, int columnSpan, out double leftMargin, out double rightMargin)
        {
            double spanLeftPosition = GetColumnOffset(columnIndex);
            double spanWidth = GetColumnSpanActualWidth(columnIndex, columnSpan);

            double elementRelativeLeft = leftPosition - spanLeftPosition;

            double elementRight = elementRelativeLeft + width;

            leftMargin = elementRelativeLeft;
            rightMargin = spanWidth - elementRight;
        }

        /// <summary>
        /// Vertical counterpart of the centre margin: offset from the centred top, written as top
        /// margin and its negative as bottom margin.
        /// </summary>
        private void ComputeVerticalCenterAlignedMargin(double topPosition, double height, int rowIndex, int rowSpan, out double topMargin, out double bottomMargin)
        {
            double spanTopPosition = GetRowOffset(rowIndex);
            double spanHeight = GetRowSpanActualHeight(rowIndex, rowSpan);

            double elementRelativeTop = topPosition - spanTopPosition;

            double elementYCenterOffsetInCenter = (spanHeight - height) / 2;

            double offset = elementRelativeTop - elementYCenterOffsetInCenter;

            topMargin = offset;
            bottomMargin = -offset;
        }

        /// <summary>
        /// Vertical stretch margins: the gap above the element inside the span and the gap left
        /// below it.
        /// </summary>
        private void ComputeVerticalStretchMargin(double topPosition, double height, int rowIndex, int rowSpan, out double topMargin, out double bottomMargin)
        {
            double spanTopPosition = GetRowOffset(rowIndex);
            double spanHeight = GetRowSpanActualHeight(rowIndex, rowSpan);

            double elementRelativeTop = topPosition - spanTopPosition;

            double elementBottom = elementRelativeTop + height;

            topMargin = elementRelativeTop;
            bottomMargin = spanHeight - elementBottom;
        }

        /// <summary>
        /// Walks the column proxies adding actual widths and returns the first column whose right
        /// edge lies past leftPosition. Example: widths 100, 50, 80 and left 120 give 1; a negative
        /// left gives 0, and a position past the last edge gives the last column.
        /// </summary>
        private int GetColumnFromLeft(double leftPosition)
        {
            ListModelElement columns = GetReferenceProperty(ColumnDefinitionsIdentifier) as ListModelElement;
            // With no list, or zero or one column, everything is in column 0.
            if (columns == null || columns.Count <= 1)
            {
                return 0;
            }

            int idx = 0;
            double offset = 0;

            foreach (XamlElement e in columns)
            {
                double actualWidth = (double)e.GetValueProperty(PropertyIdentifier.ActualWidth);
                offset += actualWidth;

                if (leftPosition < offset)
                {
                    return idx;
                }
                idx++;
            }

            return (columns.Count - 1);
        }

        /// <summary>
        /// Row counterpart of GetColumnFromLeft, accumulating actual heights until the top position
        /// falls inside a row.
        /// </summary>
        private int GetRowFromTop(double topPosition)
        {
            ListModelElement rows = GetReferenceProperty(RowDefinitionsIdentifier) as ListModelElement;
            if (rows == null || rows.Count <= 1)
            {
                // With no list, or zero or one row, everything is in row 0.
                return 0;
            }

            int idx = 0;
            double offset = 0;

            foreach (XamlElement e in rows)
            {
                double actualHeight = (double)e.GetValueProperty(PropertyIdentifier.ActualHeight);
                offset += actualHeight;

                if (topPosition < offset)
                {
                    return idx;
                }
                idx++;
            }

            return (rows.Count - 1);
        }

        /// <summary>
        /// Sums the actual widths of all columns before the index; an index past the end is clamped
        /// to the last column. Example: widths 100, 50, 80 give 150 for index 2.
        /// </summary>
        internal double GetColumnOffset(int columnIndex)
        {
            ListModelElement columnDefinitions = GetReferenceProperty(ColumnDefinitionsIdentifier) as ListModelElement;
            int definitions = columnDefinitions == null ? 1 : columnDefinitions.Count;
            // With an empty list the clamp gives -1, the loop does not run, and the offset is 0.
            columnIndex = Math.Min(columnIndex, definitions - 1);

            double offset = 0;
            for (int i = 0; i < columnIndex; i++)
            {
                offset += GetColumnActualWidth(i);
            }

            return offset;
        }

        /// <summary>
        /// Row counterpart of GetColumnOffset: the summed actual heights of the rows above the
        /// index, with the index clamped to the last row.
        /// </summary>
        internal double GetRowOffset(int rowIndex)
        {
            ListModelElement rowDefinitions = GetReferenceProperty(RowDefinitionsIdentifier) as ListModelElement;
            int definitions = rowDefinitions == null ? 1 : rowDefinitions.Count;
            rowIndex = Math.Min(rowIndex, definitions - 1);

            double offset = 0;
            for (int i = 0; i < rowIndex; i++)
            {
                offset += GetRowActualHeight(i);
            }

            return offset;
        }

        /// <summary>
        /// Width covered from the first column of a span to its last one, with the end clamped to
        /// the defined columns. Example: widths 100, 50, 80, column 1 with span 2 gives (150 + 80)
        /// - 100 = 130.
        /// </summary>
        internal double GetColumnSpanActualWidth(int columnIndex, int columnSpan)
        {
            ListModelElement columnDefinitions = GetReferenceProperty(ColumnDefinitionsIdentifier) as ListModelElement;
            int definitions = columnDefinitions == null ? 1 : columnDefinitions.Count;

            int columnSpanEndIndex = columnIndex + columnSpan - 1;

            columnSpanEndIndex = Math.Min(columnSpanEndIndex, definitions - 1);

            if (columnSpanEndIndex <= columnIndex)
            {
                // A span of 1, or one clamped down to its first column, is just that column's own
                // width.
                return GetColumnActualWidth(columnIndex);
            }

            double resultOffset = GetColumnOffset(columnIndex);

            double spanOffset = GetColumnActualWidth(columnSpanEndIndex) + GetColumnOffset(columnSpanEndIndex);

            return spanOffset - resultOffset;
        }

        /// <summary>
        /// Row counterpart of GetColumnSpanActualWidth: the height from the top of the first
        /// spanned row to the bottom of the last, clamped to the defined rows.
        /// </summary>
        internal double GetRowSpanActualHeight(int rowIndex, int rowSpan)
        {
            ListModelElement rowDefinitions = GetReferenceProperty(RowDefinitionsIdentifier) as ListModelElement;
            int definitions = rowDefinitions == null ? 1 : rowDefinitions.Count;

            int rowSpanEndIndex = rowIndex + rowSpan - 1;

            rowSpanEndIndex = Math.Min(rowSpanEndIndex, definitions - 1);

            if (rowSpanEndIndex <= rowIndex)
            {
                // A span of 1, or one clamped down to its first row, is just that row's own
                // height.
                return GetRowActualHeight(rowIndex);
            }

            double resultOffset = GetRowOffset(rowIndex);

            double spanOffset = GetRowActualHeight(rowSpanEndIndex) + GetRowOffset(rowSpanEndIndex);

            return spanOffset - resultOffset;
        }

        /// <summary>
        /// Actual width of one column from its definition proxy, with the index clamped to the last
        /// column.
        /// </summary>
        private double GetColumnActualWidth(int columnIndex)
        {
            ListModelElement columnDefinitions = GetReferenceProperty(ColumnDefinitionsIdentifier) as ListModelElement;

            int definitions = columnDefinitions == null ? 1 : columnDefinitions.Count;
            if (definitions == 0)
            {
                // A grid with an empty ColumnDefinitions list behaves as one column as wide as the
                // grid itself.
                return Width;
            }

            columnIndex = Math.Min(columnIndex, definitions - 1);
            return (double)columnDefinitions[columnIndex].GetValueProperty(PropertyIdentifier.ActualWidth);
        }

        /// <summary>
        /// Actual height of one row from its definition proxy, with the index clamped to the last
        /// row.
        /// </summary>
        private double GetRowActualHeight(int rowIndex)
        {
            ListModelElement rowDefinitions = GetReferenceProperty(RowDefinitionsIdentifier) as ListModelElement;
            int definitions = rowDefinitions == null ? 1 : rowDefinitions.Count;
            if (definitions == 0)
            {
                // A grid with an empty RowDefinitions list behaves as one row as tall as the grid
                // itself.
                return Height;
            }
            rowIndex = Math.Min(rowIndex, definitions - 1);
            return (double)rowDefinitions[rowIndex].GetValueProperty(PropertyIdentifier.ActualHeight);
        }

        /// <summary>
        /// This method will be called by designer when a child node height got updated
        ///     This is useful in aligning the node with its parent panel
        /// </summary>
        public override void SetChildHeight(Element child, double height)
        {
            // A child that is not a UIElementModel becomes null here and is rejected by the
            // verifier.
            UIElementModel model = child as UIElementModel;
            Verifier.VerifyValueIsNotNull(model, "model");
            // The child's current Top is kept as the position, so a resize recomputes row span and
            // margins around the same top edge.
            HandleVerticalPlacement(model, model.Top, height);
        }

        /// <summary>
        /// This method will be called by designer when a child node Width got updated
        /// This is useful in aligning the node with its parent panel
        /// </summary>
        public override void SetChildWidth(Element child, double width)
        {
            UIElementModel model = child as UIElementModel;
            Verifier.VerifyValueIsNotNull(model, "model");
            // The child's current Left is kept, so a resize recomputes column span and margins
            // around the same left edge.
            HandleHorizontalPlacement(model, model.Left, width);
        }
        #endregion
        #region SelectedItems
        /// <summary>
        /// Created on first access to the matching Selected… property and bound to the definition
        /// list read at that moment.
        /// </summary>
        private SelectedItemHelper _selectedColumn;
        private SelectedItemHelper _selectedRow;

        /// <summary>
        /// Selected ColumnDefinition in the Column Definition property editor
        /// </summary>
        public XamlElement SelectedColumnDefinition
        {
            get
            {
                if (_selectedColumn == null)
                {
                    // Getter and setter both create the helper if needed, so the change
                    // subscription is in place whichever runs first.
                    _selectedColumn = new SelectedItemHelper((ListModelElement)GetReferenceProperty(ColumnDefinitionsIdentifier));
                    _selectedColumn.SelectedItemChanged += OnSelectedColumnChanged;
                }
                return _selectedColumn.SelectedItem;
            }
            set
            {
                if (_selectedColumn == null)
                {
                    _selectedColumn = new SelectedItemHelper((ListModelElement)GetReferenceProperty(ColumnDefinitionsIdentifier));
                    _selectedColumn.SelectedItemChanged += OnSelectedColumnChanged;
                }
                _selectedColumn.SelectedItem = value;
            }
        }

        private void OnSelectedColumnChanged(object sender, EventArgs e)
        {
            // Relays the helper's selection change as a property-change notification for
            // SelectedColumnDefinition.
            OnPropertyChanged("SelectedColumnDefinition");
        }

        private void OnSelectedRowChanged(object sender, EventArgs e)
        {
            // Relays the helper's selection change as a property-change notification for
            // SelectedRowDefinition.
            OnPropertyChanged("SelectedRowDefinition");
        }

        /// <summary>
        /// Selected RowDefinition in the Row Definition property editor
        /// </summary>
        public XamlElement SelectedRowDefinition
        {
            get
            {
                if (_selectedRow == null)
                {
                    // Same lazy setup as the column selection, bound to the RowDefinitions list.
                    _selectedRow = new SelectedItemHelper((ListModelElement)GetReferenceProperty(RowDefinitionsIdentifier));
                    _selectedRow.SelectedItemChanged += OnSelectedRowChanged;
                }
                return _selectedRow.SelectedItem;
            }
            set
            {
                if (_selectedRow == null)
                {
                    _selectedRow = new SelectedItemHelper((ListModelElement)GetReferenceProperty(RowDefinitionsIdentifier));
                    _selectedRow.SelectedItemChanged += OnSelectedRowChanged;
                }
                _selectedRow.SelectedItem = value;
            }
        }
        #endregion
        #region xaml property identifiers

        /// <summary>
        /// Identifiers built with a plain name address a property on the element they are used
        /// with, while those given typeof(Grid) name Grid attached properties stored on children.
        /// </summary>
        private static readonly PropertyIdentifier MarginIdentifier = new PropertyIdentifier("Margin");

        /// <summary>
        /// PropertyIdentifier for Grid.Row
        /// </summary>
        private static readonly PropertyIdentifier GridRowIdentifier = new PropertyIdentifier("Row", typeof(System.Windows.Controls.Grid));

        /// <summary>
        /// PropertyIdentifier for Grid.Column
        /// </summary>
        private static readonly PropertyIdentifier GridColumnIdentifier = new PropertyIdentifier("Column", typeof(System.Windows.Controls.Grid));

        /// <summary>
        /// PropertyIdentifier for Grid.RowSpan
        /// </summary>
        private static readonly PropertyIdentifier GridRowSpanIdentifier = new PropertyIdentifier("RowSpan", typeof(System.Windows.Controls.Grid));

        /// <summary>
        /// PropertyIdentifier for Grid.ColumnSpan
        /// </summary>
        private static readonly PropertyIdentifier GridColumnSpanIdentifier = new PropertyIdentifier("ColumnSpan", typeof(System.Windows.Controls.Grid));

        /// <summary>
        /// PropertyIdentifier for Grid.ColumnDefinition
        /// </summary>
        private static readonly PropertyIdentifier ColumnDefinitionsIdentifier = new PropertyIdentifier("ColumnDefinitions");

        /// <summary>
        /// PropertyIdentifier for Grid.RowDefinition
        /// </summary>
        private static readonly PropertyIdentifier RowDefinitionsIdentifier = new PropertyIdentifier("RowDefinitions");

        /// <summary>
        /// PropertyIdentifier for Grid.HorizontalAlignment
        /// </summary>
        private static readonly PropertyIdentifier HorizontalAlignmentIdentifier = new PropertyIdentifier("HorizontalAlignment");

        /// <summary>
        /// PropertyIdentifier for Grid.VerticalAlignment
        /// </summary>
        private static readonly PropertyIdentifier VerticalAlignmentIdentifier = new PropertyIdentifier("VerticalAlignment");

        /// <summary>
        /// PropertyIdentifier for RowDefinition.Height
        /// </summary>
        private static readonly PropertyIdentifier RowDefinitionHeightIdentifier = new PropertyIdentifier("Height");

        /// <summary>
        /// PropertyIdentifier for RowDefinition.MinHeight
        /// </summary>
        private static readonly PropertyIdentifier RowDefinitionMinHeightIdentifier = new PropertyIdentifier("MinHeight");

        /// <summary>
        /// PropertyIdentifier for RowDefinition.MaxHeight
        /// </summary>
        private static readonly PropertyIdentifier RowDefinitionMaxHeightIdentifier = new PropertyIdentifier("MaxHeight");

        /// <summary>
        /// PropertyIdentifier for ColumnDefinition.Width
        /// </summary>
        private static readonly PropertyIdentifier ColMnDefinitionWidthIdentifier = new PropertyIdentifier("Width");

        /// <summary>
        /// PropertyIdentifier for ColumnDefinition.MinWidth
        /// </summary>
        private static readonly PropertyIdentifier ColumnDefinitionMinWidthIdentifier = new PropertyIdentifier("MinWidth");

        /// <summary>
        /// PropertyIdentifier for ColumnDefinition.MaxWidth
        /// </summary>
        private static readonly PropertyIdentifier ColumnDefinitionMaxWidthIdentifier = new PropertyIdentifier("MaxWidth");
        #endregion
    }
}
