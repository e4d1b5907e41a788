using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Collections.Generic;

namespace NationalInstruments.Restricted.Controls.LabVIEW.Design.Adorners
	{
	/// <summary>
    /// Implementation of the <see cref="IGridDefinitionEditorImpl"/> interface
    /// for the <see cref="ColumnDefinition"/> implementation.
    /// </summary>
    [ExcludeFromCodeCoverage]
    internal class ColumnDefinitionEditorImpl : IGridDefinitionEditorImpl
        {
        /// <summary>
        /// The editor supplies the adorned grid and the thumb style resources. This class maps the
        /// generic editor onto the horizontal axis.
        /// </summary>
        private readonly GridDefinitionCollectionEditor _editor;
        private const string ColumnThumbStyleName = "ColumnThumbStyle";
        private const string TempColumnThumbStyleName = "TempColumnThumbStyle";

        /// <summary>
        /// Creates a new instance of the impelementation over the specified
        /// <paramref name="editor"/>.
        /// </summary>
        public ColumnDefinitionEditorImpl(GridDefinitionCollectionEditor editor)
            {
            _editor = editor;
            }

        /// <summary>
        /// Gets the extent of the specified <paramref name="element"/>
        /// on the size axis.
        /// </summary>
        public double GetUIElementExtent(FrameworkElement element)
            {
            return element.ActualWidth;
            }

        /// <summary>
        /// Sets the <paramref name="position"/> of the splitter in this implementation's
        /// extent.
        /// </summary>
        public void SetSplitterPosition(UIElement splitter, double position)
            {
            // The position is the splitter's centre, which CenteringCanvas places.
            CenteringCanvas.SetHorizontal(splitter, position);
            }

        /// <summary>
        /// Gets the offset of the specified <paramref name="splitter"/> in the parallel axis.
        /// </summary>
        public double GetSplitterPosition(UIElement splitter)
            {
            return CenteringCanvas.GetHorizontal(splitter);
            }

        /// <summary>
        ///  Converts a <paramref name="pt"/> in the local coordinate space to the one used in this implementation.
        /// </summary>
        public double PointToOffset(Point pt)
            {
            return pt.X;
            }

        /// <summary>
        /// Extracts the pixel change in size of the splitter vector from the 
        /// specified <paramref name="e"/>.
        /// </summary>
        public double GetDragCompletedOffset(DragCompletedEventArgs e)
            {
            return e.HorizontalChange;
            }

        /// <summary>
        /// Extracts the pixel change in size of the splitter vector from the 
        /// specified drag change argument.
        /// </summary>
        public double GetDragDeltaOffset(DragDeltaEventArgs e)
            {
            return e.HorizontalChange;
            }

        /// <summary>
        /// Gets the style associated with the splitter thumb in this extent.
        /// </summary>
        public Style GetThumbStyle()
            {
            // The style resource key must exist in the editor's resources, or this returns null.
            return (Style)_editor.Resources[ColumnThumbStyleName];
            }

        /// <summary>
        /// Gets the style associated with the temporary splitter thumb in this extent.
        /// </summary>
        public Style GetTempThumbStyle()
            {
            return (Style)_editor.Resources[TempColumnThumbStyleName];
            }

        /// <summary>
        /// Initializes the specification list with the definition specifications.
        /// </summary>
        public void InitSpecsFromSource(List<DefinitionSpec> specs)
            {
            // Specs are appended, so the caller's list must be empty to keep indexes aligned with
            // the columns.
            specs.AddRange(AdornedGrid.ColumnDefinitions.Select(cd => new DefinitionSpec(cd)));
            }

        /// <summary>
        /// Initializes the extents cache using the specification list as a
        /// reference.
        /// </summary>
        public void InitExtentCache(List<double> extents)
            {
            // The last column gets whatever width remains, so the extents add up to the grid's
            // actual width. For example, a grid 300 wide with columns of 100 and 120 gives extents
            // 100 and 200.
            var totalDefinedWidth = 0.0;
            // With no column definitions the loop is skipped, and the only extent is the whole
            // grid width.
            for (int i = 0; i < AdornedGrid.ColumnDefinitions.Count - 1; i++)
                {
                var columnDefinition = AdornedGrid.ColumnDefinitions[i];
                extents.Add(columnDefinition.ActualWidth);
                totalDefinedWidth += columnDefinition.ActualWidth;
                }
            extents.Add(AdornedGrid.ActualWidth - totalDefinedWidth);
            }

        /// <summary>
        /// Initializes the offsets cache using the specification list as a reference.
        /// </summary>
        public void InitOffsetCache(List<double> offsets)
            {
            // Offsets are the left edges of the columns: widths 100 and 120 give 0 and 100. With
            // no columns the list stays empty.
            var current = 0.0;
            foreach (var nextColumn in _editor.AdornedGrid.ColumnDefinitions)
                {
                offsets.Add(current);
                current += nextColumn.ActualWidth;
                }
            }

        /// <summary>
        /// Gets the adorned grid associated with this editor.
        /// </summary>
        private Grid AdornedGrid
            {
            get { return _editor.AdornedGrid; }
            }

        /// <summary>
        /// Gets the view model defined column or row definition type.
        /// </summary>
        public System.Type GetDefinitionType()
            {
            return typeof(ColumnDefinition);
            }

        /// <summary>
        /// Gets the "Width" identifier for column definitions
        /// </summary>
        public string GetExtentIdentifier()
            {
            // These strings name the ColumnDefinition properties, so they must match those
            // property names exactly.
            return "Width";
            }

        /// <summary>
        /// Gets the "MinWidth" identifier for the column definitions
        /// </summary>
        public string GetMinExtentIdentifier()
            {
            return "MinWidth";
            }

        /// <summary>
        /// Gets the "MaxWidth" identifier for the column definitions.
        /// </summary>
        public string GetMaxExtentIdentifier()
            {
            return "MaxWidth";
            }

        /// <summary>
        /// Gets the "ColumnDefinitions" identifier for column definitions.
        /// </summary>
        public string GetDefinitionIdentifier()
            {
            return "ColumnDefinitions";
            }
        }
	}
