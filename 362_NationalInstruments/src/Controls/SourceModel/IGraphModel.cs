using System.Collections.Generic;
using NationalInstruments.Compiler;
using NationalInstruments.Composition;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Controls.SourceModel
{
    /// <summary>
    /// Public Interface used to model Graphs. 
    /// </summary>
    public interface IGraphModel
    {
        /// <summary>
        /// The host for some model type.
        /// </summary>
        ICompositionHost Host
        {
            get;
        }

        /// <summary>
        /// Gets the associated ITransactionManager
        /// </summary>
        ITransactionManager TransactionManager { get; }

        /// <summary>
        /// The selected axis of this model.
        /// </summary>
        ScaleBaseModel SelectedAxis { get; set; }

        /// <summary>
        /// Gets the plots found on this model.
        /// </summary>
        IList<PlotBaseModel> Plots
        {
            // The list has no setter, so plots are added or removed through the list itself.
            // AssignPlotUniqueName gives each plot a name unique within this model's name map.
            get;
        }

        /// <summary>
        /// Assigns a unique name to the given plot's name given this model's name map.
        /// </summary>
        /// <param name="plot">The plot whose unique name is to be assigned.</param>
        void AssignPlotUniqueName(PlotBaseModel plot);
    }
}
