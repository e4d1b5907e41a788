using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Linq;
using NationalInstruments.Core;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Modeling;
using NationalInstruments.SourceModel.Modeling.Proxy;

namespace NationalInstruments.Controls.LabVIEW.Design.Adorners
{
    /// <summary>
    /// Columns implementation of IGridDefinitionEditorImpl, used by <see cref="GridDefinitionCollectionEditor"/>.
    /// </summary>
    internal class ColumnDefinitionEditorImpl : IGridDefinitionEditorImpl
    {
        private const string ColumnThumbStyleName = "ColumnThumbStyle";
        private const string TempColumnThumbStyleName = "TempColumnThumbStyle";

        private static readonly PropertyIdentifier _columnDefinitionsIdentifier =
            new PropertyIdentifier("ColumnDefinitions");

        private static readonly PropertyIdentifier _columnWidthIdentifier = new PropertyIdentifier("Width");
        private static readonly PropertyIdentifier _minWidthIdentifier = new PropertyIdentifier("MinWidth");

        private static readonly PropertyIdentifier _maxWidthIdentifier = new PropertyIdentifier("MaxWidth");

        private readonly GridDefinitionCollectionEditor _editor;

        /// <summary>
        /// Constructor takes a reference to its editor in order to expose it's public methods to classes that derive from GridDefinitionCollectionEditor.
        /// </summary>
        public ColumnDefinitionEditorImpl(GridDefinitionCollectionEditor editor)
        {
            _editor = editor;
        }

        // IGridDefinitionEditorImpl--------

        /// <summary>
        /// Gets the ActualWidth of the given element.
        /// </summary>
        public double GetUIElementExtent(FrameworkElement element)
        {
            return element.ActualWidth;
        }

        /// <summary>
        /// Sets the splitter offset.
        /// </summary>
        public void SetSplitterPosition(UIElement splitter, double position)
        {
            CenteringCanvas.SetHorizontal(splitter, position);
        }

        /// <summary>
        /// Gets the splitter offset.
        /// </summary>
        public double GetSplitterPosition(UIElement splitter)
        {
            return CenteringCanvas.GetHorizontal(splitter);
        }

        /// <summary>
        /// Gets the X component of the Point.
        /// </summary>
        public double PointToOffset(Point pt)
        {
            return pt.X;
        }

        /// <summary>
        /// Gets the HorizontalChange component of the event args.
        /// </summary>
        public double GetDragCompletedOffset(DragCompletedEventArgs e)
        {
            return e.HorizontalChange;
        }

        /// <summary>
        /// Gets the HorizontalChange component of the event args.
        /// </summary>
        public double GetDragDeltaOffset(DragDeltaEventArgs e)
        {
            return e.HorizontalChange;
        }

        /// <summary>
        /// Returns ColumnThumbStyle.
        /// </summary>
        public Style GetThumbStyle()
        {
            // The style is looked up in the editor's own Resources, so the editor must define a
            // resource under this key or the cast yields null.
            return (Style)((FrameworkElement)_editor).Resources[ColumnThumbStyleName];
        }

        /// <summary>
        /// Returns tempColumnThumbStyle
        /// </summary>
        public Style GetTempThumbStyle()
        {
            return (Style)((FrameworkElement)_editor).Resources[TempColumnThumbStyleName];
        }

        /// <summary>
        /// Initialize the GridDefinitionSpec collection from the AdornedGrid.
        /// </summary>
        public void InitSpecsFromSource(List<DefinitionSpec> specs)
        {
            // Appends to the caller's list without clearing it, one spec per column in grid order.
            specs.AddRange(AdornedGrid.ColumnDefinitions.Select(cd => new DefinitionSpec(cd)));
        }

        /// <summary>
        /// Cache the initial extents.
        /// </summary>
        public void InitExtentCache(List<double> extents)
        {
            // Every column but the last contributes its ActualWidth, and the last column is given
            // whatever is left of the grid, so the cached extents always sum to
            // AdornedGrid.ActualWidth.
            double totalExtent = 0;
            for (int i = 0; i < AdornedGrid.ColumnDefinitions.Count - 1; i++)
            {
                ColumnDefinition cd = AdornedGrid.ColumnDefinitions[i];
                extents.Add(cd.ActualWidth);
                totalExtent += cd.ActualWidth;
            }
            // Example: grid 300 wide with columns 100.4, 99.8 and 99.3 caches 100.4, 99.8, 99.8,
            // absorbing rounding into the last column. With no columns the loop bound is -1 and a
            // single extent equal to the whole grid width is added.
            extents.Add(AdornedGrid.ActualWidth - totalExtent); // last column include fractional contributions
        }

        /// <summary>
        /// Cache the offsets of the columns.
        /// </summary>
        public void InitOffsetCache(List<double> offsets)
        {
            // Offsets are the running sum of ActualWidth before each column, so the first is
            // always 0; widths 50, 70, 80 give offsets 0, 50, 120. Unlike the extent cache, an
            // empty grid adds nothing here.
            double currentOffset = 0.0;
            foreach (ColumnDefinition columnDefinition in _editor.AdornedGrid.ColumnDefinitions)
            {
                offsets.Add(currentOffset);
                currentOffset += columnDefinition.ActualWidth;
            }
        }

        /// <summary>
        /// Helper property to simplify references to the adorned grid.
        /// </summary>
        private Grid AdornedGrid
        {
            get { return _editor.AdornedGrid; }
        }

        /// <summary>
        /// Get the Column definition type.
        /// </summary>
        public Type GetDefinitionType()
        {
            return typeof(ColumnDefinition);
        }

        /// <summary>
        /// Returns the extent ("width") property identifier for ColumnDefinition.
        /// </summary>
        public PropertyIdentifier GetExtentIdentifier()
        {
            return _columnWidthIdentifier;
        }

        /// <summary>
        /// Returns the MinWidth property identifier for ColumnDefinition.
        /// </summary>
        public PropertyIdentifier GetMinExtentIdentifier()
        {
            return _minWidthIdentifier;
        }

        /// <summary>
        /// Returns the MaxWidth property identifier for ColumnDefinition.
        /// </summary>
        public PropertyIdentifier GetMaxExtentIdentifier()
        {
            return _maxWidthIdentifier;
        }

        /// <summary>
        /// Returns the ColumnDefinition property identifier for Grid.
        /// </summary>
        public PropertyIdentifier GetDefinitionIdentifier()
        {
            return _columnDefinitionsIdentifier;
        }
    }
}
