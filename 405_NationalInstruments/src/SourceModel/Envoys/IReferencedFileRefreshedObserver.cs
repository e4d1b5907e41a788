using System.Threading.Tasks;

namespace NationalInstruments.SourceModel.Envoys
{
    /// <summary>
    /// An observer that a referenced file's service tells when the file is refreshed from its storage (written new: the
    /// referenced-file services add and remove such observers; the two notifications are those its implementers in
    /// parts 357, 390, 295 and 341 receive).
    /// </summary>
    public interface IReferencedFileRefreshedObserver
    {
        /// <summary>
        /// The file of <paramref name="envoy"/> is about to be read again from its storage.
        /// </summary>
        /// <param name="envoy">The envoy of the file.</param>
        /// <param name="args">The notification's arguments.</param>
        /// <returns>The task of the observer's handling.</returns>
        Task OnFileRefreshingAsync(Envoy envoy, ReferencedFileRefreshingEventArgs args);

        /// <summary>
        /// The file of <paramref name="envoy"/> was read again from its storage (or the read failed).
        /// </summary>
        /// <param name="envoy">The envoy of the file.</param>
        /// <param name="args">The notification's arguments: whether the read succeeded.</param>
        /// <returns>The task of the observer's handling.</returns>
        Task OnFileRefreshedAsync(Envoy envoy, ReferencedFileRefreshedEventArgs args);
    }
}
