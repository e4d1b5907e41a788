using NationalInstruments.Core;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;

namespace NationalInstruments.CBSCommon.Controls
{
    /// <summary>
    /// A custom creation view model used to display a simple template with custom styling for the configuration dialog.
    /// </summary>
    public class ConfigurationDialogViewModel : ViewModelBase, IViewModel, IProvideCommandContent, IChainedService, IWeightedService
    {
        private readonly ICreateCustomCommandContent _customProvider;

        /// <summary>
        /// Constructor
        /// </summary>
        public ConfigurationDialogViewModel(ICreateCustomCommandContent customProvider, Element model)
        {
            // customProvider receives every CreateCommandContent call, so it must not be null.
            _customProvider = customProvider;
            Model = model;
        }

        /// <summary>
        /// Gets the element the dialog configures (<see cref="IViewModel.Model"/>), or null.
        /// </summary>
        public object Model { get; }

        /// <inheritdoc />
        public IViewModel ParentViewModel => null;

        #region Client Handlers

        /// <summary>
        /// Gets the weight of the service
        /// </summary>
        /// <typeparam name="T">Specify the type (must be the type implementing the interface).</typeparam>
        /// <returns>The weight of the service.</returns>
        public double GetWeight<T>()
        {
            // Constant weight of 1 for every service type T.
            return 1;
        }

        /// <summary>
        /// Gets the handled status of the service
        /// </summary>
        /// <typeparam name="T">Specify the type (must be the type implementing the interface).</typeparam>
        /// <returns>True if the service is handled, false if it is not.</returns>
        public bool GetHandled<T>()
        {
            // Never reports the service as handled, whatever T is.
            return false;
        }

        /// <summary>
        /// Handles command content command creation
        /// </summary>
        /// <param name="context">The presentation context for the command.</param>
        public void CreateCommandContent(ICommandPresentationContext context)
        {
            // All command content for the configuration dialog comes from the provider given by
            // the caller.
            _customProvider.CreateCustomCommandContent(context);
        }

        /// <summary>
        /// Gets the context for which the content is registered.
        /// </summary>
        public string EditingContext => GetType().FullName;
         
        #endregion
    }
}
