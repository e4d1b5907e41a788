using System.Linq;

namespace NationalInstruments.SourceModel
{
    // Written new (no part declares it): what 309's literal and placeholder node call to read their facade from their
    // components and to make a facade name fit into a specific kind.

    /// <summary>
    /// Helpers for the facades (<see cref="IModelFacade"/>) that an element's components carry.
    /// </summary>
    public static class ModelFacadeHelpers
    {
        /// <summary>
        /// Gets the facade of the element from its components: a <see cref="ModelFacade"/> component first, else the
        /// first other component that names a facade; null when none does.
        /// </summary>
        /// <param name="element">The element whose components are searched.</param>
        /// <returns>The facade's name, or null.</returns>
        public static string GetFacadeFromComponents(Element element)
        {
            var facades = element.Components.OfType<IModelFacade>().Where(facade => !string.IsNullOrEmpty(facade.Facade)).ToList();
            return (facades.OfType<ModelFacade>().FirstOrDefault() ?? facades.FirstOrDefault())?.Facade;
        }

        /// <summary>
        /// Replaces each slash and asterisk in a facade name (as in "a/b" or "a*b") with an underscore, so the name
        /// can stand in a specific kind.
        /// </summary>
        /// <param name="name">The facade name.</param>
        /// <returns>The name with no slash or asterisk.</returns>
        public static string ReplaceSlashAndAsterisk(this string name)
        {
            return name?.Replace('/', '_').Replace('*', '_');
        }
    }
}
