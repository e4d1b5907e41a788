using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using Point = System.Windows.Point;

namespace NationalInstruments.Restricted.Controls.LabVIEW.Design.Adorners
{
    /// <summary>
    /// The type of definition target as specified when the acquiring GridDefinitionCollectionEditor.
    /// </summary>
    [SuppressMessage("Microsoft.Naming", "CA1720:IdentifiersShouldNotContainTypeNames")]
    public enum DefinitionType
    {
        /// <summary>
        /// Indicates that RowDefinitions are the targets of editing.
        /// </summary>
        RowDefinitions,

        /// <summary>
        /// Indicates that ColumnDefinitions are the targets of editing.
        /// </summary>
        ColumnDefinitions
    }

    /// <summary>
    /// Hides whether rows or columns are edited, so the editor can work purely in single offsets
    /// and extents along one axis. RowDefinitionEditorImpl maps every member to the vertical axis:
    /// ActualHeight, Point.Y, VerticalChange, the Height, MinHeight and MaxHeight names,
    /// RowDefinitions and typeof(RowDefinition). An implementation must keep all members on the
    /// same axis; mixing a height with a horizontal offset would place splitters wrongly. The Init
    /// methods append to the list they are given in ascending index order and do not clear it. The
    /// extent cache holds one entry per definition, or a single entry when there are none, and the
    /// last entry is the remainder of the grid's size, so the entries sum to the grid's actual
    /// extent. The offset cache holds each definition's start position, beginning at 0. The
    /// identifier strings are property names on the definition and on the grid, so they must match
    /// those names exactly. Both thumb styles come from the editor's resources.
    /// </summary>
    internal interface IGridDefinitionEditorImpl
    {
        /// <summary>
        /// Returns the ActualWidth or ActualHeight of the given UIElement.
        /// </summary>
        /// <param name="element">UIElement to examine.</param>
        /// <returns>ActualHeight of the given UIElement.</returns>
        double GetUIElementExtent(FrameworkElement element);

        /// <summary>
        /// Sets the horizontal or vertical position of the splitter as appropriate.
        /// </summary>
        /// <param name="splitter">Splitter whose position is being changed.</param>
        /// <param name="position">End position of the splitter.</param>
        void SetSplitterPosition(UIElement splitter, double position);

        /// <summary>
        /// Retrieves the horizontal or vertical position of the given splitter as appropriate.
        /// </summary>
        /// <param name="splitter">Splitter whose position is being changed.</param>
        /// <returns>The horizontal or vertical position of the given splitter.</returns>
        double GetSplitterPosition(UIElement splitter);

        /// <summary>
        /// Extracts the relevant horizontal or vertical offset from the given Point as appropriate.
        /// </summary>
        /// <param name="pt">Point with presumably a horizontal or vertical offset.</param>
        /// <returns>The horizontal or vertical component of the given Point as appropriate.</returns>
        double PointToOffset(Point pt);

        /// <summary>
        /// Extracts the relevant horizontal or vertical offset from the given DragCompleted event
        /// as appropriate.
        /// </summary>
        /// <param name="args">DragCompleted event args.</param>
        /// <returns>The horizontal or vertical delta as appropriate.</returns>
        double GetDragCompletedOffset(DragCompletedEventArgs args);

        /// <summary>
        /// Extracts the relevant horizontal or vertical changed amount from the given DragCompleted event
        /// as appropriate.
        /// </summary>
        /// <param name="args">DragCompleted event args.</param>
        /// <returns>The horizontal or vertical delta as appropriate.</returns>
        double GetDragDeltaOffset(DragDeltaEventArgs args);

        /// <summary>
        /// Gets the Style for the Thumbs used to resize the get the definition's extent.
        /// </summary>
        /// <returns>the Style for Thumbs of the related editor's resources.</returns>
        Style GetThumbStyle();

        /// <summary>
        /// Gets the Style for the Thumbs used to resize the given get the temporary extent.
        /// </summary>
        /// <returns>the Style for Temp thumbs of the related editor's resources.</returns>
        Style GetTempThumbStyle();

        /// <summary>
        /// Inits the specs of the editor from the source grid.
        /// </summary>
        /// <param name="specs">a list of DefinitionSpecs to be populated.</param>
        void InitSpecsFromSource(List<DefinitionSpec> specs);

        /// <summary>
        /// Inits the extent cache based on the associated grid.
        /// </summary>
        /// <param name="extents">List of extents which will be populated in ascending index order.</param>
        void InitExtentCache(List<double> extents);

        /// <summary>
        /// Inits the offset cache based on the associated grid.
        /// </summary>
        /// <param name="offsets">List of offsets which will be populated in ascending index order.</param>
        void InitOffsetCache(List<double> offsets);

        /// <summary>
        /// Gets the identifier name of the element which acts as the extent on the
        /// associated definition.
        /// </summary>
        /// <returns>identifier name of extents.</returns>
        string GetExtentIdentifier();

        /// <summary>
        /// Gets the identifier name of the element which acts as the minimum extent on the
        /// associated definition.
        /// </summary>
        /// <returns>identifier name of minimum extents.</returns>
        string GetMinExtentIdentifier();

        /// <summary>
        /// Gets the identifier name of the element which acts as the maximum extent on the
        /// associated definition.
        /// </summary>
        /// <returns>identifier name of maximum extents.</returns>
        string GetMaxExtentIdentifier();

        /// <summary>
        /// Gets the identifier name of the element as a property of the associated grid.
        /// </summary>
        /// <returns>the definition idetifier name.</returns>
        string GetDefinitionIdentifier();

        /// <summary>
        /// Gets the concrete type object of the associated definition type.
        /// </summary>
        /// <returns>The type of the grid definition being edited. </returns>
        Type GetDefinitionType();
    }
}
