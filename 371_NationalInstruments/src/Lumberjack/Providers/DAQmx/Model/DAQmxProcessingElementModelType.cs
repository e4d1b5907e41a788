/*
 * Registers the DAQmx processing element type through MEF and supplies factories for its model,
 * view model and controller. The model is built from an ElementCreateInfo that wraps the imported
 * composition host. The view model and controller factories are both registered against
 * DAQmxProcessingElementModel and cast the incoming model to that type. No user-creatable models
 * are offered, and each read of that list returns a new empty list.
 */
using NationalInstruments.Composition;
using NationalInstruments.Lumberjack.Core.ProcessingElementManagerFramework;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model.Internal;
using NationalInstruments.Lumberjack.Providers.DAQmx.ViewModel.Internal;
using NationalInstruments.SourceModel;
using System.Collections.Generic;
using System.ComponentModel.Composition;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.Model
{
    /// <summary>
    /// Defines model types for DAQmx processing elements.
    /// </summary>
    [Export(typeof(IProcessingElementModelType))]
    public class DAQmxProcessingElementModelType : IProcessingElementModelType, IControllerCreator
    {
        /// <summary>
        /// Specifies the guid of the provider for registration
        /// </summary>
        public const string ProviderId = "C6A2EF5B-EDF9-4467-BCCC-948A42171B1D";

        /// <inheritdoc />
        public double Weight => 0;

        /// <inheritdoc />
        public string TypeId => ProviderId;

        /// <inheritdoc />
        public IReadOnlyList<UserCreatableModel> UserCreatableModels => new List<UserCreatableModel>();

#pragma warning disable IDE0044 // Add readonly modifier 
#pragma warning disable CS0649
        /// <summary>
        /// MEF composition sets this property, not code, which is why the unassigned-field and
        /// readonly warnings are suppressed. Until composition runs it is null, and that null is
        /// what ElementCreateInfo receives.
        /// </summary>
        [Import]
        private ICompositionHost? Host { get; set; }
#pragma warning restore CS0649
#pragma warning restore IDE0044

        /// <inheritdoc />
        public ProcessingElementModel CreateProcessingElementModel(string modelId)
        {
            return DAQmxProcessingElementModel.Create(new ElementCreateInfo(Host));
        }

        /// <inheritdoc />
        public void AddProcessingElementViewModel(ProcessingElementViewModelFactory factory)
        {
            // The cast relies on the factory handing this lambda only models registered as
            // DAQmxProcessingElementModel; the same holds for the controller lambda below.
            factory.AddSupportedModel<DAQmxProcessingElementModel>(model => DAQmxProcessingElementViewModel.Create((DAQmxProcessingElementModel)model));
        }

        /// <inheritdoc />
        public virtual void AddProcessingElementController(ProcessingElementControllerFactory factory)
        {
            factory.AddSupportedSubsystem<DAQmxProcessingElementModel>(model => new DAQmxProcessingElementController((DAQmxProcessingElementModel)model));
        }
    }
}
