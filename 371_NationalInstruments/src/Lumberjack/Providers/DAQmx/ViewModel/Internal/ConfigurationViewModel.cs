using System;
using System.Collections.Generic;
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.Lumberjack.Core;
using NationalInstruments.Lumberjack.Providers.DAQmx.Model;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.ViewModel.Internal
{
    /// <summary>
    /// ViewModel for a ConfigurationModel element.
    /// </summary>
    internal abstract class ConfigurationViewModel : ViewModelBase
    {
        /// <summary>
        /// List of property names that cause a refresh.
        /// </summary>
        public abstract IEnumerable<string> PropertiesCausingRefresh { get; }
        
        /// <summary>
        /// Gets the ViewModels of nested child elements.
        /// </summary>
        public virtual IEnumerable<IViewModel> NestedViewModels { get => Array.Empty<IViewModel>(); }

        /// <summary>
        /// The model is passed straight to the base class; its type is not checked here.
        /// </summary>
        protected ConfigurationViewModel(object model) : base(model)
        {
        }

        /// <summary>
        /// Called when the view model is expected to create command content for the <see cref="ConfigurationModel"/> it wraps.
        /// </summary>
        /// <param name="context">Context to be used when constructing commands.</param>
        public abstract void CreateCommandContent(ICommandPresentationContext context);

        /// <summary>
        /// Perform all post-construction initialization and setup here such as event subscriptions.
        /// </summary>
        public virtual void Initialize()
        {
        }
        /// <summary>
        /// Perform any clean up / event unsubscription here.
        /// </summary>
        public virtual void CleanUp()
        {
        }
    }
}
