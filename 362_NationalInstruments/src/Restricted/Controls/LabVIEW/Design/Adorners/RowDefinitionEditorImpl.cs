using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using NationalInstruments.Controls.Primitives;
using NationalInstruments.Core;
using NationalInstruments.Design;
using Point = System.Windows.Point;
using System.Windows.Controls.Primitives;

namespace NationalInstruments.Restricted.Controls.LabVIEW.Design.Adorners
{
    /// <summary>
    /// Implements details particular to editing Grid.RowDefinitions.
    /// </summary>
    [System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
    internal class RowDefinitionEditorImpl : IGridDefinitionEditorImpl
    {
        /// <summary>
        /// These are keys into the editor's Resources and must match the keys defined there. A
        /// missing key yields a null Style, while a resource that is not a Style makes the cast
        /// throw.
        /// </summary>
        private const string RowThumbStyleName = "RowThumbStyle";
        private const string TempRowThumbStyleName = "TempRowThumbStyle";

        private GridDefinitionCollectionEditor _editor;

        /// <summary>
        /// RowDefinitionEditorImpl constructor.
        /// </summary>
        /// <param name="editor">GridDefinitionCollectionEditor</param>
        public RowDefinitionEditorImpl(GridDefinitionCollectionEditor editor)
        {
            _editor = editor;
        }

        /// <summary>
        /// Returns the height of the given UIElement.
        /// </summary>
        /// <param name="element">UIElement to examine.</param>
        /// <returns>Height of the given UIElement.</returns>
        public double GetUIElementExtent(FrameworkElement element)
        {
            // Rows stack vertically, so every extent for this editor is a height.
            return element.ActualHeight;
        }

        /// <summary>
        /// Sets the vertical position of the splitter.
        /// </summary>
        /// <param name="splitter">Splitter whose position is being changed.</param>
        /// <param name="position">End position of the splitter.</param>
        public void SetSplitterPosition(UIElement splitter, double position)
        {
            CenteringCanvas.SetVertical(splitter, position);
        }

        /// <summary>
        /// Retrieves the vertical position of the given splitter.
        /// </summary>
        /// <param name="splitter">Splitter whose position is being queried.</param>
        /// <returns>The vertical position of the given splitter.</returns>
        public double GetSplitterPosition(UIElement splitter)
        {
            return CenteringCanvas.GetVertical(splitter);
        }

        /// <summary>
        /// Extracts the relevant offset from the given Point.
        /// </summary>
        /// <param name="pt">Point.</param>
        /// <returns>The vertical component of the point.</returns>
        public double PointToOffset(Point pt)
        {
            // Only the vertical component matters for rows. Horizontal pointer or drag movement is
            // ignored here and in both drag methods below.
            return pt.Y;
        }

        /// <summary>
        /// Extracts the relevant offset from the given DragDelta.
        /// </summary>
        /// <param name="e">DragCompletedEventArgs to examine.</param>
        /// <returns>The vertical component of the DragDelta.</returns>
        public double GetDragCompletedOffset(DragCompletedEventArgs e)
        {
            return e.VerticalChange;
        }

        /// <summary>
        /// Extracts the relevant offset from the given DragDelta.
        /// </summary>
        /// <param name="e">DragDeltaEventArgs to examine.</param>
        /// <returns>The vertical component of the DragDelta.</returns>
        public double GetDragDeltaOffset(DragDeltaEventArgs e)
        {
            return e.VerticalChange;
        }

        /// <summary>
        /// Gets the Style for the Thumbs used to resize the Row definition's Height.
        /// </summary>
        /// <returns>The Style for Thumbs.</returns>
        public Style GetThumbStyle()
        {
            return (Style) _editor.Resources[RowThumbStyleName];
        }

        /// <summary>
        /// Gets the Style for the Thumbs used to resize the Row definition's Height.
        /// </summary>
        /// <returns>The Style for Temp thumbs.</returns>
        public Style GetTempThumbStyle()
        {
            return (Style) _editor.Resources[TempRowThumbStyleName];
        }

        /// <summary>
        /// Inits the specs of the editor from the source grid.
        /// </summary>
        /// <param name="specs">a list of DefinitionSpecs to be populated.</param>
        public void InitSpecsFromSource(List<DefinitionSpec> specs)
        {
            // Appends one spec per row in grid order without clearing the list, so the caller must
            // pass an empty list to keep indices aligned with the rows.
            specs.AddRange(AdornedGrid.RowDefinitions.Select(rd => new DefinitionSpec(rd)));
        }

        /// <summary>
        /// Initializes the extent cache based on the associated grid's rows.
        /// </summary>
        /// <param name="extents">List of extents which will be populated in ascending index order.</param>
        public void InitExtentCache(List<double> extents)
        {
            // Every row but the last contributes its ActualHeight, and the last takes whatever
            // remains of the grid's ActualHeight, so the extents always sum to the grid's height.
            // Example: a grid of 100 whose first rows are 30.5 and 29.5 gives 30.5, 29.5, 40. With
            // one row or none, a single extent equal to the grid height is added.
            double totalExtent = 0.0;
            for (int i = 0; i < AdornedGrid.RowDefinitions.Count - 1; ++i)
            {
                var rd = AdornedGrid.RowDefinitions[i];
                extents.Add(rd.ActualHeight);
                totalExtent += rd.ActualHeight;
            }
            extents.Add(AdornedGrid.ActualHeight - totalExtent);
        }

        /// <summary>
        /// Initializes the offset cache based on the associated grid's rows.
        /// </summary>
        /// <param name="offsets">List of offsets which will be populated in ascending index order.</param>
        public void InitOffsetCache(List<double> offsets)
        {
            // Offsets are start positions: each row's offset is the sum of the heights before it.
            // Heights 30, 30, 40 give 0, 30, 60, and no closing offset is added.
            double offset = 0.0;
            foreach (var rd in _editor.AdornedGrid.RowDefinitions)
            {
                offsets.Add(offset);
                offset += rd.ActualHeight;
            }
        }

        /// <summary>
        /// The grid element being edited.
        /// </summary>
        private Grid AdornedGrid
        {
            get
            {
                return _editor.AdornedGrid;
            }
        }

        /// <summary>
        /// The concrete type object of the definition type being edited.
        /// </summary>
        /// <returns>The type of the Definition objects being edited.</returns>
        public Type GetDefinitionType()
        {
            return typeof(RowDefinition);
        }

        /// <summary>
        /// Returns the name of the extent property on the definition.
        /// </summary>
        /// <returns>Name of the height identifier:"Height".</returns>
        public string GetExtentIdentifier()
        {
            // These strings must match the RowDefinition property names Height, MinHeight and
            // MaxHeight exactly, since they identify those properties by name.
            return "Height";
        }

        /// <summary>
        /// Returns the name of the minimum extent property on the definition.
        /// </summary>
        /// <returns>Name of the min height identifier:"MinHeight".</returns>
        public string GetMinExtentIdentifier()
        {
            return "MinHeight";
        }

        /// <summary>
        /// Returns the name of the maximum extent property on the definition.
        /// </summary>
        /// <returns>Name of the max height identifier:"MaxHeight".</returns>
        public string GetMaxExtentIdentifier()
        {
            return "MaxHeight";
        }

        /// <summary>
        /// Returns the name of the definition property on the parent grid.
        /// </summary>
        /// <returns>Name of the row definition property "RowDefinitions".</returns>
        public string GetDefinitionIdentifier()
        {
            return "RowDefinitions";
        }
    }
}
