using NationalInstruments.Lumberjack.Providers.DAQmx.Model;

namespace NationalInstruments.Lumberjack.Providers.DAQmx.ViewModel.Internal
{
	/// <summary>
	/// Base class for view model providers which support a specific configuration model type.
	/// </summary>
	/// <typeparam name="TModel">
	/// Type of the configuration model from which a configuration view model will be created.
	/// </typeparam>
	internal abstract class ConfigurationViewModelProvider<TModel> : IConfigurationViewModelProvider
		where TModel : ConfigurationModel
	{
		/// <summary>
		/// Creates a view model for the specified model.
		/// </summary>
		/// <param name="model">The model for which to create a view model.</param>
		/// <returns>The created view model.</returns>
		protected abstract ConfigurationViewModel CreateViewModel(TModel model);

		/// <inheritdoc />
		public virtual bool IsSupported(ConfigurationModel model)
		{
			// Exact type match only: a model of a derived type is not supported by this provider.
			return model.GetType() == typeof(TModel);
		}

		/// <inheritdoc />
		public virtual ConfigurationViewModel CreateViewModel(ConfigurationModel model)
		{
			// A model of another type becomes null here, so callers should check IsSupported
			// first.
			return CreateViewModel(model as TModel);
		}
	}
}
