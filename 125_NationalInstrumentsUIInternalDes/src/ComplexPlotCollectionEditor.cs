using System;
using System.Collections;
using System.ComponentModel;
using NationalInstruments.Internal.Design;

namespace NationalInstruments.UI.Internal.Design
{
	/// <summary>
	/// Collection editor to edit a <see cref="ComplexPlotCollection"/>.
	/// </summary>
	internal class ComplexPlotCollectionEditor : PlotCollectionEditor
	{
		/// <summary>
		/// Initializes a new instance of the <see cref="ComplexPlotCollectionEditor"/> class with the specified type.
		/// </summary>
		/// <param name="type">The type of the collection.</param>
		public ComplexPlotCollectionEditor(Type type) : base(type)
		{
		}
		/// <summary>
		/// Gets the current color generator. This will only be called
		/// if the item type is assignable from <see cref="CartesianPlot"/>.
		/// </summary>
		/// <returns>The color generator of the root plot collection.</returns>
		protected override ColorGenerator GetColorGenerator()
		{
			// The cast is not checked: if the collection being edited is not a
			// ComplexPlotCollection, rootCollection is null and the next line throws
			// NullReferenceException.
			ComplexPlotCollection rootCollection = _plotCollection as ComplexPlotCollection;
			return rootCollection.PlotLineColorGenerator;
		}

        /// <summary>
		/// Gets the current setting for whether the root plot collection is using a color generator.
		/// This will only be called if the item type is assignable from <see cref="CartesianPlot"/>.
		/// </summary>
		/// <returns>The current setting for whether the root plot collection is using a color generator.</returns>
		protected override bool GetUseColorGenerator()
		{
			// This cast is also unchecked, so a collection of another type fails here in the same
			// way as GetColorGenerator.
			ComplexPlotCollection rootCollection = _plotCollection as ComplexPlotCollection;
			return rootCollection.UseColorGenerator;
		}

		/// <summary>
		/// Creates an instance of the specified item name and type.
		/// </summary>
		/// <param name="itemType">The type of the item to create.</param>
		/// <returns>The created item.</returns>
        protected override object CreateInstance(Type itemType)
		{
			// Items that do not derive from ComplexPlot pass through unchanged, and no axes are
			// assigned to them.
			object created = base.CreateInstance(itemType);
			ComplexPlot plot = created as ComplexPlot;

            if (plot != null)
            {
                // The graph is found from the designer instance, not from the collection. With no
                // IComplexGraph in reach, the new plot keeps whatever axes its constructor gave
                // it.
                IComplexGraph rootGraph = DesignUtility.GetInstanceOfType(Instance, typeof(IComplexGraph)) as IComplexGraph;
                if (rootGraph != null)
                {
                    if (rootGraph.XAxes.Count > 0)
                    {
                        // The value is set through the property descriptor rather than plot.XAxis
                        // directly, so the designer sees the change and records it for
                        // serialization and undo.
                        PropertyDescriptor pd = TypeDescriptor.GetProperties(plot)["XAxis"];
                        if (pd != null) pd.SetValue(plot, rootGraph.XAxes[0]);
                    }

                    if (rootGraph.YAxes.Count > 0)
                    {
                        PropertyDescriptor pd = TypeDescriptor.GetProperties(plot)["YAxis"];
                        if (pd != null) pd.SetValue(plot, rootGraph.YAxes[0]);
                    }
                }
            }
			return created;
		}

        /// <summary>
        /// Destroys the specified instance.  This should perform the correct steps to destroy the instance - generally by
        /// removing it from a collection or control, but any additional clean up can be performed here.
        /// </summary>
        /// <param name="instance">The instance to destroy.</param>
        protected override void DestroyInstance(object instance)
        {
            // Before the plot goes away, any plot that uses it as BasePlot is cleared, so no plot
            // is left pointing at a destroyed instance.
            IComplexGraph rootGraph = DesignUtility.GetInstanceOfType(Instance, typeof(IComplexGraph)) as IComplexGraph;
            if (rootGraph != null)
            {
                IList plotsInCollection = rootGraph.GetPlotCollection();

                // This foreach casts each entry to ComplexPlot, so an entry of another type in the
                // graph's plot list throws InvalidCastException.
                foreach (ComplexPlot plot in plotsInCollection)
                {
                    if (plot != null && plot.BasePlot == instance)
                    {
                        PropertyDescriptor pd = TypeDescriptor.GetProperties(plot)["BasePlot"];
                        if (pd != null) pd.SetValue(plot, null);
                    }
                }
            }
            // The base call runs last, after the plot has been unlinked from every BasePlot
            // reference.
            base.DestroyInstance(instance);
        }

		/// <summary>
		/// Updates the base graph with the specified value.
		/// </summary>
		/// <param name="editValue">Value to edit, as returned from GetEditValue().</param>
		/// <param name="value">Array of items to set.</param>
		/// <returns>The updated collection.</returns>
        protected override object SetItems(object editValue, object[] value)
		{
			// An empty array is rejected before anything changes, so a graph always keeps at least
			// one plot.
			if (value.Length == 0)
			{
				throw DesignExceptionBuilder.CollectionEmpty(CollectionType.Name);
			}

			// The old items are captured before base.SetItems replaces the contents, because they
			// are needed to work out which plots were removed.
			object[] oldItems = GetItems(editValue);
			object newCollection = base.SetItems(editValue, value);

			IComplexGraph rootGraph = DesignUtility.GetInstanceOfType(Instance, typeof(IComplexGraph)) as IComplexGraph;
			if (rootGraph != null)
			{
                object[] removedItems = GetRemovedItems(oldItems, value);
				// The plot list is read after the base update, so defaultPlot is the first plot of
				// the new collection.
				IList plotsInCollection = rootGraph.GetPlotCollection();
                ComplexPlot defaultPlot = null;
				if (plotsInCollection.Count > 0) defaultPlot = plotsInCollection[0] as ComplexPlot;

                // Cursors on a removed plot move to defaultPlot. Each cursor is checked against
                // every removed item.
                foreach (object removed in removedItems)
                {
                    foreach (ComplexCursor cursor in rootGraph.Cursors)
                    {
                        UpdateCursor(cursor, removed, defaultPlot);
                    }
                }
			}
			return newCollection;
		}

        /// <summary>
        /// Updates the specified cursor.
        /// </summary>
        /// <param name="cursor">The cursor to update.</param>
        /// <param name="removedItem">The item that was removed from the collection.</param>
        /// <param name="defaultPlot">The plot to assign to the cursor if it was on the removed item.</param>
        protected virtual void UpdateCursor(ComplexCursor cursor, object removedItem, ComplexPlot defaultPlot)
        {
            // A cursor moves only when it points at the removed item. If the removed item is
            // itself defaultPlot, the cursor is left as it is.
            PropertyDescriptor pd = TypeDescriptor.GetProperties(cursor)["Plot"];
            if (pd != null && cursor != null && pd.GetValue(cursor) == removedItem &&
                removedItem != defaultPlot)
                pd.SetValue(cursor, defaultPlot);
        }		
	}
}
