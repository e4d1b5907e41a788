using NationalInstruments.Composition;

namespace NationalInstruments.Restricted.SourceModel
{
    /// <summary>
    /// Interface to fixup content  when the source is restored.
    /// </summary>
    internal interface IFixupLinkedContent
    {
        /// <summary>
        /// Resolves the linked source and counterpart.
        /// </summary>
        /// <param name="source">The in memory source.</param>
        /// <param name="counterpart">The cross-domain version of the source.</param>
        void FixupLinkedContent(
            SystemModelContent source,
            SystemModelContent counterpart);
    }

    /// <summary>
    /// Interface to provide composition host.
    /// </summary>
    internal interface IHostContainer
    {
        /// <summary>
        /// Gets the composition host for this instance.
        /// </summary>
        ICompositionHost Host
        {
            // Implementers expose the host used to resolve exports.
            get;
        }
    }
}
