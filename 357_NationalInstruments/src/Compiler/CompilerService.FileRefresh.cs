using System.Threading.Tasks;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.Compiler
{
    // Written new: the compiler service observes the refresh of the file its model is kept in (the component file of a
    // component's member); a subclass that caches what the file holds (part 390's component compiler service, its
    // subtype symbols) reacts through the two hooks, which do nothing by default.
    public abstract partial class CompilerService
    {
        /// <inheritdoc />
        public Task OnFileRefreshingAsync(Envoy envoy, ReferencedFileRefreshingEventArgs args)
        {
            return OnComponentFileRefreshingAsync(envoy, args);
        }

        /// <inheritdoc />
        public Task OnFileRefreshedAsync(Envoy envoy, ReferencedFileRefreshedEventArgs args)
        {
            return OnComponentFileRefreshedAsync(envoy, args);
        }

        /// <summary>
        /// The observed file is about to be read again from its storage.
        /// </summary>
        /// <param name="envoy">The envoy of the file.</param>
        /// <param name="args">The notification's arguments.</param>
        /// <returns>The task of the handling.</returns>
        protected virtual Task OnComponentFileRefreshingAsync(Envoy envoy, ReferencedFileRefreshingEventArgs args)
        {
            return Task.CompletedTask;
        }

        /// <summary>
        /// The observed file was read again from its storage (or the read failed).
        /// </summary>
        /// <param name="envoy">The envoy of the file.</param>
        /// <param name="args">The notification's arguments.</param>
        /// <returns>The task of the handling.</returns>
        protected virtual Task OnComponentFileRefreshedAsync(Envoy envoy, ReferencedFileRefreshedEventArgs args)
        {
            return Task.CompletedTask;
        }
    }
}
