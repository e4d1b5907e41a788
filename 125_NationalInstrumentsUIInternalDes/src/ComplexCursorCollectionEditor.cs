using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;

using NationalInstruments.UI;
using NationalInstruments.Internal.Design;

namespace NationalInstruments.UI.Internal.Design
{
	/// <summary>
	/// A Complex Cursor collection editor.
	/// </summary>
	internal class ComplexCursorCollectionEditor : NationalInstruments.Internal.Design.CollectionEditorBase
	{
		/// <summary>
		/// Initializes a new instance of the ComplexCursorCollectionEditor class using the specified collection type.
		/// </summary>
		/// <param name="type">The type of the collection.</param>
		public ComplexCursorCollectionEditor(Type type) : base(type)
		{
		}
		
		/// <inheritdoc />
		protected override object CreateInstance(Type itemType)
		{
			// New cursors are attached to the graph's first plot. With no plots, or no Plot
			// property, they are left unattached.
			ComplexCursor cursor = base.CreateInstance(itemType) as ComplexCursor;
			if (cursor != null)
			{
				IComplexGraph graph =
					DesignUtility.GetInstanceOfType(Instance, typeof(IComplexGraph)) as IComplexGraph;
				PropertyDescriptor pd = TypeDescriptor.GetProperties(cursor)["Plot"];
				if (pd != null && graph != null)
				{
					IList plots = ((IGraph)graph).GetPlotCollection();
					if (plots.Count > 0)
					{
						pd.SetValue(cursor, plots[0] as ComplexPlot);
					}
				}
			}
			
			return cursor;
		}
	}
}
