namespace NationalInstruments.X3.Base
{
    using NationalInstruments.Composition;

    /// <summary>
    /// Interface that X3ProjectManager fulfills to give access to individual
    /// projects when necessary.
    /// </summary>
    public interface IMultiProjectSupport
    {
        /// <summary>
        /// Gets the active X3 project instance.
        /// </summary>
        /// <param name="host">The host.</param>
        /// <returns>X3 project instance.</returns>
        X3ProjectInstance GetX3ProjectInstanceForHost(ICompositionHost host);

        /// <summary>
        /// Opens the project template link.
        /// </summary>
        /// <param name="link">The link.</param>
        /// <param name="referringProjectInstance">The referring project instance.</param>
        void OpenProjectTemplateLink(string link, X3ProjectInstance referringProjectInstance);
    }
}
