using System;
using System.ComponentModel.Design;
using System.ComponentModel.Design.Serialization;
using Microsoft.CSharp;

using NationalInstruments.UI;

namespace NationalInstruments.UI.Internal.Design
{
    /// <summary>
    /// Provides an editor for editing the <see cref="ScatterPlotCollection"/> of a 
    /// scatter graph.
    /// </summary>
    internal class ScatterPlotCollectionEditor : XYPlotCollectionEditor
    {

        /// <summary>
        /// Initializes a new instance of the <see cref="ScatterPlotCollectionEditor"/> class.
        /// </summary>
        /// <param name="type">A component type that provides the context for this editor.</param>
        public ScatterPlotCollectionEditor(Type type)
            : base(type)
        { }

        /// <summary>
        /// Returns the Related ColorGenerator.
        /// </summary>
        /// <returns>The Related ColorGenerator.</returns>
        protected override ColorGenerator GetColorGenerator()
        {
            // _plotCollection is set in the base EditValue, so this must run only during an edit
            // of a ScatterPlotCollection or the cast yields null and the next line throws.
            ScatterPlotCollection collection = _plotCollection as ScatterPlotCollection;
            if (collection.PlotLineColorGenerator != null)
            {
                // When the collection has no generator, null is returned, which ApplyColors must
                // not use while UseColorGenerator is true.
                return collection.PlotLineColorGenerator;
            }
            return null;
        }

        /// <summary>
        /// Returns whether the PlotLineColorGenerator is used.
        /// </summary>
        /// <returns>true if the PlotLineColorGenerator is used.</returns>
        protected override bool GetUseColorGenerator()
        {
            // Relies on _plotCollection holding a ScatterPlotCollection from the current edit.
            ScatterPlotCollection collection = _plotCollection as ScatterPlotCollection;
            return collection.UseColorGenerator;
        }
    }
}
