/*
 * When a new cursor is added in the editor, it is pointed at the first plot of the complex graph
 * being edited. The base editor creates the item, then the graph is looked up from the edited
 * instance and its plot collection is read.
 */
using System;
using System.Collections; 
using System.ComponentModel;
using NationalInstruments.UI;

namespace NationalInstruments.Design.UI
{
	internal class ComplexCursorCollectionEditor : CollectionEditorBase
	{
        public ComplexCursorCollectionEditor(Type type) : base(type)
		{}

        protected override object CreateInstance(Type itemType)
        {
            ComplexCursor newCursor = base.CreateInstance(itemType) as ComplexCursor;

            // for IComplexGraph, we default newly created cursor to match the first plot contained by the IGraph.
            if (newCursor != null)
            {
                IComplexGraph graph = DesignUtility.GetInstanceOfType(Instance, typeof(IComplexGraph)) as IComplexGraph;
                PropertyDescriptor plotProperty = TypeDescriptor.GetProperties(newCursor) ["Plot"];
                if (plotProperty != null && graph != null)
                {
                    IList plotCollection = graph.GetPlotCollection();
                    // With no plots, or with no Plot property or graph found, the cursor keeps
                    // whatever plot the base creation gave it.
                    if (plotCollection.Count > 0)
                        plotProperty.SetValue(newCursor, plotCollection[0] as ComplexPlot);
                }
            }

            return newCursor;
        }


    }
}
