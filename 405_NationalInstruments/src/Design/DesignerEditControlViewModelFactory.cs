using System;
using System.Collections.Generic;
using System.Linq;
using NationalInstruments.Composition;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;

// Written new (declared in no part): the base of the view model factories that make the view models of model elements
// outside an editor (223's watch window derives from it and keeps the providers bound to its keyword).
namespace NationalInstruments.Design
{
    /// <summary>
    /// Makes the view models of model elements from the view model providers exported in a host.
    /// </summary>
    public class DesignerEditControlViewModelFactory
    {
        private List<Lazy<IProvideViewModels, IProvideViewModelsInfo>> _viewModelProviders;

        /// <summary>Gets or sets the host whose exported providers make the view models.</summary>
        public ICompositionHost Host { get; set; }

        /// <summary>Gets every view model provider exported in the host, with its metadata.</summary>
        public IEnumerable<Lazy<IProvideViewModels, IProvideViewModelsInfo>> ViewModelProviders =>
            _viewModelProviders ?? (_viewModelProviders = Host?.CompositionContainer?.GetExports<IProvideViewModels, IProvideViewModelsInfo>().ToList()
                ?? new List<Lazy<IProvideViewModels, IProvideViewModelsInfo>>());

        /// <summary>Gets the providers this factory asks, in order: all of them by default.</summary>
        public virtual IEnumerable<Lazy<IProvideViewModels, IProvideViewModelsInfo>> OurViewModelProviders => ViewModelProviders;

        /// <summary>Makes the view model of a model element with the first of <see cref="OurViewModelProviders"/> that
        /// supports it, under a facade; null when none does.</summary>
        /// <param name="element">The model element.</param>
        /// <param name="facade">The name of the facade.</param>
        public IElementViewModel CreateViewModelForModel(Element element, string facade)
        {
            var created = OurViewModelProviders.Select(provider => provider.Value.CreateViewModel(element)).FirstOrDefault(made => made != null);
            if (created is ElementViewModel elementViewModel)
            {
                elementViewModel.CreatedWithFacade = facade;
                elementViewModel.EnsureInitialized();
            }
            return created;
        }
    }
}
