using System;
using System.ComponentModel;

using NationalInstruments.UI;

namespace NationalInstruments.Design.UI
{
    /// <summary>
    /// Defines a custom collection editor for for XYCursor collections.
    /// </summary>
    internal class XYCursorCollectionEditor : CollectionEditorBase
    {
        #region Public Instance Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="XYCursorCollectionEditor"/> class.
        /// </summary>
        /// <param name="type"> 
        /// Type of the collection to edit.
        /// </param>
        public XYCursorCollectionEditor(Type type)
            : base(type)
        {
        }
        #endregion Public Instance Constructors

        #region Protected Instance Methods

        /// <summary>
        /// Creates an instance of the item being edited by the CollectionEditor.
        /// </summary>
        /// <param name="itemType">The <see cref="Type"/> of item the CollectionEditor is editing.</param>
        /// <returns>An instance of the item the CollectionEditor is editing.</returns>
        protected override object CreateInstance(Type itemType)
        {
            // Items that are not XYCursor come back from this method as null.
            XYCursor cursor = base.CreateInstance(itemType) as XYCursor;
            if (cursor != null)
            {
                IXYGraph graph = DesignUtility.GetInstanceOfType(Instance, typeof(IXYGraph)) as IXYGraph;
                PropertyDescriptor descriptor = TypeDescriptor.GetProperties(cursor)["Plot"];
                
                if (descriptor != null && graph != null)
                {
                    System.Collections.IList plotCollection = graph.GetPlotCollection();
                    
                    // A new cursor is attached to the graph's first plot. If the graph has no
                    // plots, the cursor's Plot stays at its default.
                    if (plotCollection.Count > 0)
                    {
                        // The value is set through the descriptor so the designer is notified of
                        // the change. A first entry that is not an XYPlot is passed as null.
                        descriptor.SetValue(cursor, plotCollection[0] as XYPlot);
                    }
                }
            }
            
            return cursor;
        }

        #endregion Protected Instance Methods
    }
}
