/*
 * Declares an internal contract for the axis-specific parts of editing definitions. It covers
 * measuring element extents, placing splitters, turning points and drag events into
 * one-dimensional offsets, supplying thumb styles, filling spec, extent and offset lists, and
 * naming the property identifiers and definition type involved.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls.Primitives;
using System.Windows.Controls;
using NationalInstruments.Controls.LabVIEW.Design;
using NationalInstruments.SourceModel.Modeling.Proxy;

namespace NationalInstruments.Controls.LabVIEW.Design.Adorners
{ 
    internal interface IGridDefinitionEditorImpl
    {
        double GetUIElementExtent(FrameworkElement element);
        void SetSplitterPosition(UIElement splitter, double position);
        double GetSplitterPosition(UIElement splitter);
        /// <summary>
        /// Returns a single double, so each implementation reduces a two-dimensional point to one
        /// coordinate along its axis.
        /// </summary>
        double PointToOffset(Point pt);
        double GetDragCompletedOffset(DragCompletedEventArgs e);
        double GetDragDeltaOffset(DragDeltaEventArgs e);
        Style GetThumbStyle();
        Style GetTempThumbStyle();
        /// <summary>
        /// The method returns void, so its work reaches the caller only through the list the caller
        /// supplies.
        /// </summary>
        void InitSpecsFromSource(List<DefinitionSpec> specs);
        void InitExtentCache(List<double> extents);
        void InitOffsetCache(List<double> offsets);
        PropertyIdentifier GetExtentIdentifier();
        PropertyIdentifier GetMinExtentIdentifier();
        PropertyIdentifier GetMaxExtentIdentifier();
        PropertyIdentifier GetDefinitionIdentifier();
        Type GetDefinitionType();
    }
}
