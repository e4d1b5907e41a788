using System.ComponentModel.Composition;
using NationalInstruments.SourceModel;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.ViewModel.Internal
{
    /// <summary>
    /// Exported factory to create IGroupStyleProvider objects for the DAQmxProcessingElementModel.
    /// </summary>
    [Export(typeof(IGroupStyleProviderFactory))]
    internal sealed class DAQmxProcessingElementGroupStyleProviderFactory : IGroupStyleProviderFactory
    {
        /// <summary>
        /// Return true if this factory should create a provider for the given model.
        /// </summary>
        /// <param name="model">The model to check for support.</param>
        /// <returns>True if this factory supports the model.</returns>
        public bool Supports(Element model) => model is DAQmxProcessingElementModel;

        /// <summary>
        /// Returns a IGroupStyleProvider for the given model.
        /// </summary>
        /// <param name="model">The model for which to create the IGroupStyleProvider.</param>
        /// <returns>The new IGroupStyleProvider.</returns>
        public IGroupStyleProvider CreateGroupStyleProvider(Element model) => new DAQmxProcessingElementGroupStyleProvider(model as DAQmxProcessingElementModel);
    }
}
