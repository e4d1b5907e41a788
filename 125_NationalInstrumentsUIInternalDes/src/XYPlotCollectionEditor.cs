/*
 * Collection editor for a graph's XY plots that keeps other objects' references to plots
 * consistent as the user edits. A new plot is bound to the graph's first X and Y axes. A destroyed
 * plot is cleared from any other plot's BasePlot. When the edited list is committed it must be
 * non-empty; colors are reapplied, and cursors pointing at a removed plot are moved to the new
 * first plot.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Collections.Generic;

using NationalInstruments.Internal.Design;
using NationalInstruments.UI;

namespace NationalInstruments.UI.Internal.Design
{
	/// <summary>
	/// The <see cref="XYPlotCollectionEditor"/> class
	/// </summary>
	internal abstract class XYPlotCollectionEditor : PlotCollectionEditor
	{
		public XYPlotCollectionEditor(Type type)
			: base(type)
		{ }

        protected override object CreateInstance(Type itemType)
        {
            // this may be used with user derived classes, so allow the instance to be null
            XYPlot newInstance = base.CreateInstance(itemType) as XYPlot;

            // A default value is set for the xaxis/yaxis properties.
            if (newInstance != null)
            {
                IXYGraph xyGraph = DesignUtility.GetInstanceOfType(Instance, typeof(IXYGraph)) as IXYGraph;
                if (xyGraph != null)
                {
                    // The axis is set through a property descriptor, so a plot type without an
                    // XAxis or YAxis property is left unchanged; a graph with no axes leaves the
                    // default too.
                    if (xyGraph.XAxes.Count > 0)
                    {
                        PropertyDescriptor descriptor =
                            TypeDescriptor.GetProperties(newInstance)["XAxis"];
                        if (descriptor != null)
                        {
                            descriptor.SetValue(newInstance, xyGraph.XAxes[0]);
                        }
                    }
                    if (xyGraph.YAxes.Count > 0)
                    {
                        PropertyDescriptor descriptor =
                            TypeDescriptor.GetProperties(newInstance)["YAxis"];
                        if (descriptor != null)
                        {
                            descriptor.SetValue(newInstance, xyGraph.YAxes[0]);
                        }
                    }
                }
            }

            return newInstance;
        }

        protected override void DestroyInstance(object instance)
        {
            IXYGraph graph = DesignUtility.GetInstanceOfType(Instance, typeof(IXYGraph)) as IXYGraph;

            if (graph != null)
            {
                IList plots = graph.GetPlotCollection();
                // Plots using the destroyed plot as their fill base are detached first, so no plot
                // still refers to it after base.DestroyInstance removes it.
                foreach (XYPlot plot in plots)
                {
                    if (plot != null && plot.BasePlot == instance)
                    {
                        PropertyDescriptor descriptor = TypeDescriptor.GetProperties(plot)["BasePlot"];
                        if (descriptor != null)
                        {
                            descriptor.SetValue(plot, null);
                        }
                    }
                }
            }
			base.DestroyInstance(instance);
        }

        protected override object SetItems(object editValue, object[] value)
        {
            // Committing an empty list is refused with an exception, so the graph always keeps at
            // least one plot.
            if (value.Length == 0)
            {
                throw DesignExceptionBuilder.CollectionEmpty(CollectionType.Name);
            }

            // The old items must be read before base.SetItems replaces them, since the removed
            // plots are found by comparing old against new.
            object[] previousItems = GetItems(editValue);
            object res = base.SetItems(editValue, value);
            IXYGraph graph = DesignUtility.GetInstanceOfType(Instance, typeof(IXYGraph)) as IXYGraph;
            if (graph != null)
            {
                // Example: old plots [A, B] and new plots [B] give removed [A] and default plot B,
                // so every cursor on A is moved to B.
                object[] removedItems = CollectionEditorBase.GetRemovedItems(previousItems, value);
                IList plots = graph.GetPlotCollection();
                XYPlot defaultPlot = null;
                if (plots.Count > 0)
                {
                    defaultPlot = plots[0] as XYPlot;
                    // Colors are reapplied only when the graph has a plot after the edit.
                    ApplyColors();
                }
                foreach (object removedItem in removedItems)
                {
                    foreach (XYCursor cursor in graph.Cursors)
                    {
                        UpdateCursor(cursor, removedItem, defaultPlot);
                    }
                }
            }
            return res;
        }

        /// <summary>
        /// Since the cursor has a reference to the plot, we need change it if it's reference to a deleted plot.
        /// If derived classes have a different scheme for cursor-plot associations, they should override this 
        /// method, thus, they dont need to call base.SetItems.
        /// </summary>
        /// <param name="cursor">The cursor to check.</param>
        /// <param name="removedItem">The removed plot.</param>
        /// <param name="defaultPlot">The default plot.</param>
        protected virtual void UpdateCursor(XYCursor cursor, object removedItem, XYPlot defaultPlot)
        {
            PropertyDescriptor descriptor = TypeDescriptor.GetProperties(cursor)["Plot"];
            // Only cursors whose Plot is the removed plot are changed, and not when the removed
            // plot is the default plot.
            if (descriptor != null && cursor != null
                && descriptor.GetValue(cursor) == removedItem
                && removedItem != defaultPlot)
            {
                descriptor.SetValue(cursor, defaultPlot);
            }
        }
	}
}
