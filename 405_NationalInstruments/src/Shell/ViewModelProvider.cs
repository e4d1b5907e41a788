using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using NationalInstruments.Composition;
using NationalInstruments.Design;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Shell
{
    /// <summary>
    /// Makes the view models of the model elements an editor shows; exported with
    /// <see cref="ExportProvideViewModelsAttribute"/> for the type of the edit control it serves.
    /// </summary>
    public interface IProvideViewModels
    {
        /// <summary>Makes the view model of a model element; null where the provider doesn't support it.</summary>
        IElementViewModel CreateViewModel(Element model);

        /// <summary>Called for each view model made for the editor, by any provider.</summary>
        void OnAnyViewModelCreated(Element model, IElementViewModel viewModel);
    }

    /// <summary>
    /// A provider of view models: each supported model type is registered (<see cref="AddSupportedModels"/>) with the
    /// function that makes its view model; an element gets the view model of the most derived registered type it is.
    /// </summary>
    public abstract class ViewModelProvider : IProvideViewModels
    {
        private List<KeyValuePair<Type, Func<object, IElementViewModel>>> _factories;

        /// <inheritdoc />
        public virtual IElementViewModel CreateViewModel(Element model)
        {
            if (model == null)
            {
                return null;
            }
            // A registration for the element's facade comes before those for its type alone (reading Factories first
            // makes the registrations).
            var factories = Factories;
            var facade = (model as Wireable)?.Facade;
            var facadeCandidates = facade != null
                ? _facadeFactories.Where(factory => factory.Key.Value == facade && factory.Key.Key.IsInstanceOfType(model)).Select(factory => new KeyValuePair<Type, Func<object, IElementViewModel>>(factory.Key.Key, factory.Value)).ToList()
                : new List<KeyValuePair<Type, Func<object, IElementViewModel>>>();
            var candidates = facadeCandidates.Count > 0 ? facadeCandidates : factories.Where(factory => factory.Key.IsInstanceOfType(model)).ToList();
            // The most derived type wins; of two registrations of one type, the later.
            var best = candidates.LastOrDefault(candidate => !candidates.Any(other => other.Key != candidate.Key && candidate.Key.IsAssignableFrom(other.Key)));
            return best.Value?.Invoke(model);
        }

        /// <summary>Gets whether the provider makes view models for the element.</summary>
        public bool SupportsModel(Element model) => model != null && (Factories.Any(factory => factory.Key.IsInstanceOfType(model))
            || _facadeFactories.Any(factory => factory.Key.Value == (model as Wireable)?.Facade && factory.Key.Key.IsInstanceOfType(model)));

        /// <inheritdoc />
        public virtual void OnAnyViewModelCreated(Element model, IElementViewModel viewModel)
        {
        }

        /// <summary>Registers the supported model types (<see cref="AddSupportedModel{TModel}"/>); called once, when
        /// the provider is first asked.</summary>
        protected virtual void AddSupportedModels()
        {
        }

        /// <summary>
        /// Registers a model type and the function that makes the view model of its elements.
        /// </summary>
        /// <typeparam name="TModel">The model type (a class or an interface of the elements).</typeparam>
        /// <param name="createViewModel">Makes the view model of an element.</param>
        protected void AddSupportedModel<TModel>(Func<TModel, IElementViewModel> createViewModel) where TModel : class
        {
            Factories.Add(new KeyValuePair<Type, Func<object, IElementViewModel>>(typeof(TModel), model => createViewModel((TModel)model)));
        }

        /// <summary>
        /// Registers a model type with a facade (<see cref="Wireable.Facade"/>) and the function that makes the view
        /// model of its elements that have that facade.
        /// </summary>
        /// <typeparam name="TModel">The model type (a class or an interface of the elements).</typeparam>
        /// <param name="facade">The facade.</param>
        /// <param name="createViewModel">Makes the view model of an element.</param>
        protected void AddSupportedModel<TModel>(string facade, Func<TModel, IElementViewModel> createViewModel) where TModel : class
        {
            _facadeFactories.Add(new KeyValuePair<KeyValuePair<Type, string>, Func<object, IElementViewModel>>(new KeyValuePair<Type, string>(typeof(TModel), facade), model => createViewModel((TModel)model)));
        }

        private readonly List<KeyValuePair<KeyValuePair<Type, string>, Func<object, IElementViewModel>>> _facadeFactories = new List<KeyValuePair<KeyValuePair<Type, string>, Func<object, IElementViewModel>>>();

        private List<KeyValuePair<Type, Func<object, IElementViewModel>>> Factories
        {
            get
            {
                if (_factories == null)
                {
                    _factories = new List<KeyValuePair<Type, Func<object, IElementViewModel>>>();
                    AddSupportedModels();
                }
                return _factories;
            }
        }

        /// <summary>
        /// Gets the providers exported for an edit control type, the most specific first: those of the type itself,
        /// then of each of its base types (a provider for <see cref="DocumentEditControl"/> serves every editor).
        /// </summary>
        /// <param name="host">The composition host.</param>
        /// <param name="editControlType">The type of the edit control.</param>
        /// <returns>The providers.</returns>
        public static IEnumerable<IProvideViewModels> GetProviders(ICompositionHost host, Type editControlType)
        {
            var container = host?.CompositionContainer;
            if (container == null)
            {
                return Enumerable.Empty<IProvideViewModels>();
            }
            var exports = container.GetExports<IProvideViewModels, IDictionary<string, object>>().ToList();
            var providers = new List<IProvideViewModels>();
            for (var type = editControlType ?? typeof(DocumentEditControl); type != null; type = type.BaseType)
            {
                providers.AddRange(exports
                    .Where(export => export.Metadata.TryGetValue(ExportProvideViewModelsAttribute.DiagramTypeKey, out var diagramType) && Equals(diagramType, type.FullName))
                    .Select(export => export.Value));
            }
            return providers;
        }
    }

    /// <summary>
    /// Exports a view model provider for the edit controls of a type (and of the types derived from it).
    /// </summary>
    [MetadataAttribute]
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = false)]
    public sealed class ExportProvideViewModelsAttribute : ExportAttribute
    {
        /// <summary>The metadata key of the edit control type.</summary>
        public const string DiagramTypeKey = "DiagramType";

        /// <summary>
        /// Exports a view model provider.
        /// </summary>
        /// <param name="diagramType">The type of the edit control it serves.</param>
        /// <param name="presentationTypes">The model namespaces it presents (informational).</param>
        public ExportProvideViewModelsAttribute(Type diagramType, string presentationTypes = "")
            : base(typeof(IProvideViewModels))
        {
            DiagramType = diagramType.FullName;
            PresentationTypes = presentationTypes ?? string.Empty;
        }

        /// <summary>Gets the full name of the edit control type.</summary>
        public string DiagramType { get; }

        /// <summary>Gets the model namespaces it presents.</summary>
        public string PresentationTypes { get; }
    }
}
