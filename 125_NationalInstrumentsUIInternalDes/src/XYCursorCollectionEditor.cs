using System;
using System.Collections.Generic;
using NationalInstruments.Internal.Design;
using System.ComponentModel;
using System.Collections;

namespace NationalInstruments.UI.Internal.Design
{
    /// <summary>
    /// Represents an editor for collection of XYCursors.
    /// </summary>
    internal class XYCursorCollectionEditor : CollectionEditorBase
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="XYCursorCollectionEditor"/> class.
        /// </summary>
        /// <param name="type">The collection type.</param>
        public XYCursorCollectionEditor(Type type)
            : base(type)
        {
        }

        /// <summary>
        /// Creates a new instance of the specified item type.
        /// </summary>
        /// <param name="itemType">The new item type.</param>
        /// <returns>The new object.</returns>
        protected override object CreateInstance(Type itemType)
        {
            XYCursor cursor = base.CreateInstance(itemType) as XYCursor;

            if (cursor != null)
            {
                IXYGraph graph = DesignUtility.GetInstanceOfType(Instance, typeof(IXYGraph)) as IXYGraph;
                // Without a Plot property or a graph, the cursor is returned unbound.
                PropertyDescriptor plotProperty = TypeDescriptor.GetProperties(cursor)["Plot"];
                if (plotProperty != null)
                {
                    if (graph != null)
                    {
                        // The first plot is cast with "as", so it binds null when that plot is not
                        // an XYPlot.
                        IList plots = graph.GetPlotCollection();
                        if (plots.Count > 0)
                        {
                            //bind the new cursor to the first plot of the graph
                            plotProperty.SetValue(cursor, plots[0] as XYPlot);
                        }
                    }
                }
            }
            return cursor;
        }
    }
}
