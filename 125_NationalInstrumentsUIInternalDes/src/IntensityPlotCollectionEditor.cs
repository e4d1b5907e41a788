/*
 * Manages the plots of an intensity graph at design time. CreateInstance links each new plot to
 * the graph's first X axis, Y axis and color scale. SetItems refuses to commit an empty
 * collection, then moves any cursor that pointed at a removed plot onto the first plot of the new
 * collection. Both paths find the graph from the editor's Instance, and when none is found nothing
 * beyond the base behaviour happens.
 */
using System;
using System.ComponentModel;

using NationalInstruments.Design;
using NationalInstruments.Internal.Design;

namespace NationalInstruments.UI.Internal.Design
{
    internal class IntensityPlotCollectionEditor : CollectionEditorBase
    {
        public IntensityPlotCollectionEditor(Type type)
            : base(type)
        {
        }

        protected override object CreateInstance(Type itemType)
        {
            IntensityPlot plot = base.CreateInstance(itemType) as IntensityPlot;
            if (plot != null)
            {
                IIntensityGraph graph = DesignUtility.GetInstanceOfType(Instance, typeof(IIntensityGraph)) as IIntensityGraph;

                if (graph != null)
                {
                    // Each link is set only when the graph has that kind of element and the plot
                    // exposes the matching property, and it always uses index 0.
                    if (graph.XAxes.Count > 0)
                    {
                        PropertyDescriptor propertyXAxis = TypeDescriptor.GetProperties(plot)["XAxis"];
                        if (propertyXAxis != null)
                        {
                            propertyXAxis.SetValue(plot, graph.XAxes[0]);
                        }
                    }

                    if (graph.YAxes.Count > 0)
                    {
                        PropertyDescriptor propertyYAxis = TypeDescriptor.GetProperties(plot)["YAxis"];
                        if (propertyYAxis != null)
                        {
                            propertyYAxis.SetValue(plot, graph.YAxes[0]);
                        }
                    }

                    if (graph.ColorScales.Count > 0)
                    {
                        PropertyDescriptor propertyColorScale = TypeDescriptor.GetProperties(plot)["ColorScale"];
                        if (propertyColorScale != null)
                        {
                            propertyColorScale.SetValue(plot, graph.ColorScales[0]);
                        }
                    }
                }
            }
            return plot;
        }

        protected override object SetItems(object editValue, object[] value)
        {
            // Throwing here stops the editor from leaving the graph with no plots.
            if (value.Length == 0)
            {
                throw DesignExceptionBuilder.CollectionEmpty(CollectionType.Name);
            }

            // The old items must be read before base.SetItems replaces the collection, or the
            // removed plots could not be identified.
            object[] oldItems = GetItems(editValue);
            object newValue = base.SetItems(editValue, value);

            IIntensityGraph graph = DesignUtility.GetInstanceOfType(this.Instance, typeof(IIntensityGraph)) as IIntensityGraph;
            if (graph != null)
            {
                IntensityPlot defaultPlot = null;

                System.Collections.IList plotCollection = graph.GetPlotCollection();
                if (plotCollection.Count > 0)
                {
                    // This is read after the commit, so it is the first plot of the new
                    // collection. For example, with plots A and B where A is removed, it is B.
                    defaultPlot = plotCollection[0] as IntensityPlot;
                }

                object[] removedItems = GetRemovedItems(oldItems, value);
                foreach (object removedItem in removedItems)
                {
                    foreach (IntensityCursor cursor in graph.Cursors)
                    {
                        UpdateCursor(cursor, removedItem, defaultPlot);
                    }
                }
            }

            return newValue;
        }

        protected virtual void UpdateCursor(IntensityCursor cursor, object removedItem, IntensityPlot defaultPlot)
        {
            PropertyDescriptor plotDescriptor = TypeDescriptor.GetProperties(cursor)["Plot"];
            // A cursor is moved only when its Plot is the removed item, so cursors on surviving
            // plots keep their plot. If the new first entry is not an IntensityPlot, defaultPlot
            // is null and matching cursors get a null Plot.
            if (plotDescriptor != null &&
                null != cursor &&
                plotDescriptor.GetValue(cursor) == removedItem &&
                removedItem != defaultPlot)
            {
                plotDescriptor.SetValue(cursor, defaultPlot);
            }
        }
    }
}
