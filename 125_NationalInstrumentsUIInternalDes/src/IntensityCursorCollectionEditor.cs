/*
 * Attaches each newly created intensity cursor to a plot. CreateInstance lets the base editor
 * build the item, finds the owning graph from the editor's Instance, and sets the cursor's Plot to
 * the graph's first plot.
 */
using System;
using System.ComponentModel;

using NationalInstruments.Design;
using NationalInstruments.Internal.Design;

namespace NationalInstruments.UI.Internal.Design
{
    internal class IntensityCursorCollectionEditor : CollectionEditorBase
    {
        public IntensityCursorCollectionEditor(Type type)
            : base(type)
        {
        }

        protected override object CreateInstance(Type itemType)
        {
            IntensityCursor cursor = base.CreateInstance(itemType) as IntensityCursor;
            if (cursor != null)
            {
                IIntensityGraph graph = DesignUtility.GetInstanceOfType(Instance, typeof(IIntensityGraph)) as IIntensityGraph;

                PropertyDescriptor property = TypeDescriptor.GetProperties(cursor)["Plot"];
                if (property != null && graph != null)
                {
                    System.Collections.IList plotCollection = graph.GetPlotCollection();
                    // With no plots, no graph or no Plot property, the cursor is returned as it
                    // was created.
                    if (plotCollection.Count > 0)
                    {
                        property.SetValue(cursor, (plotCollection[0] as IntensityPlot));
                    }
                }
            }
            return cursor;
        }
    }
}
