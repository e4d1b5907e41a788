using NationalInstruments.Core;

namespace NationalInstruments.Shell
{
    /// <summary>
    /// Extension methods for <see cref="ICommandContentManager"/>.
    /// </summary>
    public static class ICommandContentManagerExtensions
    {
        /// <summary>
        /// Gets the command visual factory context for a single view model.
        /// </summary>
        /// <param name="commandContentManager">The command content manager.</param>
        /// <param name="viewModel">The view model.</param>
        /// <returns>The context for the view model.</returns>
        public static CommandVisualFactoryContext GetContext(this ICommandContentManager commandContentManager, IViewModel viewModel)
        {
            // Wraps the single view model so the one-item case shares the collection overload.
            return commandContentManager.GetContext(EnumerableHelper.ToEnumerable<IViewModel>(viewModel));
        }
    }
}
