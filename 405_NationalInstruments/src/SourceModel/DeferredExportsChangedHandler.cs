using System.Threading.Tasks;
using NationalInstruments.Core;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.SourceModel
{
    /// <summary>
    /// The export change notifications a project's linker holds back while it defers them (see
    /// <see cref="NationalInstruments.Linking.Linker.BeginBatchDeferExportsChanged"/>).
    /// </summary>
    public static class DeferredExportsChangedHandler
    {
        /// <summary>
        /// Drops the notifications held back for an observer about an envoy.
        /// </summary>
        /// <param name="observer">The observer.</param>
        /// <param name="envoy">The envoy.</param>
        public static void RemoveObserver(IDependencyTargetExportChanged observer, Envoy envoy)
        {
            envoy?.Project?.Linker.RemoveDeferredObserver(observer, envoy);
        }

        /// <summary>
        /// Gets whether the linker of an envoy's project holds back export change notifications now.
        /// </summary>
        /// <param name="envoy">The envoy.</param>
        /// <returns>Whether it does.</returns>
        public static bool IsDeferringExportsChangedNotifications(this Envoy envoy)
        {
            return envoy?.Project?.Linker.ShouldDeferOnExportsChangedHandling == true;
        }

        /// <summary>
        /// Hands a notification back to the linker of the envoy's project while it defers them, which holds it until its
        /// deferral ends; the observers call it first in their handler (`if (DeferHandling(...)) return;`).
        /// </summary>
        /// <param name="observer">The observer the notification is for.</param>
        /// <param name="envoy">The envoy whose exports changed.</param>
        /// <param name="data">What changed.</param>
        /// <returns>True when the notification is held back (the observer handles it later); false when the linker
        /// defers nothing now and the observer handles it itself.</returns>
        public static bool DeferHandling(this IDependencyTargetExportChanged observer, Envoy envoy, ExportsChangedData data)
        {
            if (!envoy.IsDeferringExportsChangedNotifications())
            {
                return false;
            }
            envoy.Project.Linker.NotifyExportsChanged(observer, envoy, data).IgnoreAwait();
            return true;
        }

        /// <summary>
        /// Waits until the linker of a definition's scope has sent the export change notifications it holds back.
        /// </summary>
        /// <param name="definition">The definition.</param>
        /// <returns>Completes when none are held back.</returns>
        public static Task WaitForAllPendingExportsChangedNotificationsAsync(this Definition definition)
        {
            return definition?.ParentScope?.Linker?.WaitForDeferredExportsChangedAsync() ?? AsyncHelpers.CompletedTask;
        }
    }
}
