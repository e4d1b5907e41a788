/*
 * Supplies the row-specific half of a grid definition editor. GridDefinitionCollectionEditor works
 * with generic extents, offsets and splitter positions, and this class maps them to row heights, Y
 * coordinates, vertical drag changes and row thumb styles. It reads current row sizes from the
 * editor's adorned Grid and names the model properties RowDefinitions, Height, MinHeight and
 * MaxHeight that the editor writes to.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using Cursors = System.Windows.Input.Cursors;
using NationalInstruments.SourceModel.Designer;
using NationalInstruments.SourceModel.Modeling.Proxy;
using NationalInstruments.SourceModel.Modeling;

namespace NationalInstruments.Controls.LabVIEW.Design.Adorners
{
    internal class RowDefinitionEditorImpl : IGridDefinitionEditorImpl
    {
        private GridDefinitionCollectionEditor _editor;

        /// <summary>
        /// Model property names returned by the identifier methods, so the editor can write row
        /// changes to the model.
        /// </summary>
        private static readonly PropertyIdentifier _rowDefinitionsIdentifier =
            new PropertyIdentifier("RowDefinitions");
        private static readonly PropertyIdentifier _rowHeightIdentifier =
            new PropertyIdentifier("Height");
        private static readonly PropertyIdentifier _minHeightIdentifier =
            new PropertyIdentifier("MinHeight");
        private static readonly PropertyIdentifier _maxHeightIdentifier =
            new PropertyIdentifier("MaxHeight");

        #region IGridDefinitionEditorImpl Members

        public RowDefinitionEditorImpl(GridDefinitionCollectionEditor editor)
        {
            _editor = editor;
        }

        public double GetUIElementExtent(FrameworkElement element)
        {
            return element.ActualHeight;
        }

        public void SetSplitterPosition(UIElement splitter, Double position)
        {
            // Row splitters are placed by their vertical position on the centering canvas.
            CenteringCanvas.SetVertical(splitter, position);
        }

        public Double GetSplitterPosition(UIElement splitter)
        {
            return CenteringCanvas.GetVertical(splitter);
        }

        public Double PointToOffset(Point pt)
        {
            return pt.Y;
        }

        /// <summary>
        /// Only the vertical component of a drag counts for rows.
        /// </summary>
        public Double GetDragCompletedOffset(DragCompletedEventArgs e)
        {
            return e.VerticalChange;
        }

        public Double GetDragDeltaOffset(DragDeltaEventArgs e)
        {
            return e.VerticalChange;
        }

        private const String RowThumbStyleName = "RowThumbStyle";
        private const String TempRowThumbStyleName = "TempRowThumbStyle";
        private const String ColumnThumbStyleName = "ColumnThumbStyle";
        private const String TempColumnThumbStyleName = "TempColumnThumbStyle";

        public System.Windows.Style GetThumbStyle()
        {
            // Looked up by key in the editor's resources; the cast throws if that resource exists
            // but is not a Style.
            return (Style)_editor.Resources[RowThumbStyleName];
        }

        public System.Windows.Style GetTempThumbStyle()
        {
            return (Style)_editor.Resources[TempRowThumbStyleName];
        }

        public void InitSpecsFromSource(List<DefinitionSpec> specs)
        {
            // Appends one spec per current row definition, in grid order, without clearing the
            // list first.
            specs.AddRange(from rd in AdornedGrid.RowDefinitions
                           select new DefinitionSpec(rd));
        }

        public void InitExtentCache(List<Double> extents)
        {
            // Every row but the last uses its ActualHeight, and the last gets whatever grid height
            // is left, so the extents add up to the grid's ActualHeight. Example: a 200 grid with
            // rows 50, 60 and 90 gives 50, 60 and 200 - 110 = 90. With no rows the loop is
            // skipped, and one entry equal to the grid height is still added.
            double total = 0;
            for (var i = 0;
                 i < AdornedGrid.RowDefinitions.Count - 1;
                 i++)
            {
                var rd = AdornedGrid.RowDefinitions[i];
                extents.Add(rd.ActualHeight);
                total += rd.ActualHeight;
            }
            extents.Add(AdornedGrid.ActualHeight - total);
        }

        public void InitOffsetCache(List<double> offsets)
        {
            // Each entry is the top of a row, the sum of the heights above it: heights 30 and 50
            // give offsets 0 and 30. No rows give an empty list.
            double cumulative = 0;
            foreach (var rd in _editor.AdornedGrid.RowDefinitions)
            {
                offsets.Add(cumulative);
                cumulative += rd.ActualHeight;
            }
        }

        private Grid AdornedGrid
        {
            get { return _editor.AdornedGrid; }
        }

        public Type GetDefinitionType()
        {
            // Tells the editor that the definitions handled here are RowDefinition objects.
            return typeof (RowDefinition);
        }

        public PropertyIdentifier GetExtentIdentifier()
        {
            return _rowHeightIdentifier;
        }

        public PropertyIdentifier GetMinExtentIdentifier()
        {
            return _minHeightIdentifier;
        }

        public PropertyIdentifier GetMaxExtentIdentifier()
        {
            return _maxHeightIdentifier;
        }

        public PropertyIdentifier GetDefinitionIdentifier()
        {
            return _rowDefinitionsIdentifier;
        }
        #endregion
    }
}
