using System;
using System.Linq;
using System.Threading.Tasks;
using NationalInstruments.Core;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;

namespace NationalInstruments.VI.SourceModel
{
    internal class RcxRepositoryService : NationalInstruments.SourceModel.Envoys.EnvoyService, NationalInstruments.SourceModel.Envoys.IRepositoryManagerDefinitionService
    {
        /// <summary>
        /// Called to request that a component should be loaded.
        /// </summary>
        /// <param name="target">Envoy name of component to load; may be a namespace or a class.</param>
        /// <param name="priority">The priority to use when servicing this request.</param>
        /// <param name="loadComplete">Action to take when loading is complete; Null indicates loading failure.</param>
        public void TryLoadComponent(QualifiedName target, AsyncTaskPriorityToken priority, Action<Envoy> loadComplete)
        {
            // The envoy is read into a local once, so the null check and the later uses see the
            // same instance.
            var associatedEnvoy = AssociatedEnvoy;
            if (associatedEnvoy is null)
            {
                // Every early exit calls loadComplete(null), so the caller always gets a result.
                loadComplete(null);
                return;
            }

            QualifiedName relativeTargetName;
            // The read lock is held only while the name is checked; it is released before the
            // transaction runs.
            using (associatedEnvoy.AcquireModelReadLock())
            {
                if (!associatedEnvoy.Rooted)
                {
                    loadComplete(null);
                    return;
                }

                if (target.IsAbsolute)
                {
                    // Make sure that the expected 'base' of the request matches our lib.
                    if (!target.TryTrimBeginningSegment(associatedEnvoy.TargetEnvoy.MakeAbsoluteQualifiedName(),
                            out relativeTargetName))
                    {
                        loadComplete(null);
                        return;
                    }
                }
                else
                {
                    // The request should already be relative.
                    relativeTargetName = target;
                }

                // Support only the 2-segment qualified names of the form <RcxFileName>.<UdrClassName>
                if (relativeTargetName.NumberOfIdentifiers != 2)
                {
                    loadComplete(null);
                    return;
                }

                // target should be of the form RcxFileName.UdrClassName, e.g: Widget Library.nDotNETReplaceWidgetAndNeedsTranslation
                // Is it starting with the correct namespace for this service?
                if (!associatedEnvoy.Host.GetExports<IRcxProvider, IRcxProviderInfo>().Any(rcx =>
                {
                    var namespaces = rcx.Metadata.UdrNamespace.ToSafeEnumerable().Take(2).ToList();
                    return namespaces.Count <= 1 && namespaces.FirstOrDefault() == relativeTargetName.First;
                }))
                {
                    loadComplete(null);
                    return;
                }
            }

            // For example, "Widget Library.Foo" gives the file envoy "Widget Library" and the
            // class "Foo".
            var envoyName = new QualifiedName(relativeTargetName.First);
            var udrClassName = new QualifiedName(relativeTargetName.Last);

            var rcxLib = AssociatedEnvoy;
            // Here the service is detached, and this exit calls loadComplete(null), like the other
            // exits.
            if (rcxLib is null)
            {
                loadComplete(null);
                return;
            }
            
            rcxLib.TransactionManager.TransactTopLevelAndDiscard("Add UdrDefinition", () =>
            {
                // The envoy is checked again because the service may be detached before the
                // transaction runs.
                if (AssociatedEnvoy is null)
                {
                    loadComplete(null);
                    return;
                }

                var rcxEnvoy = FindOrAddRcxEnvoy(AssociatedEnvoy, envoyName);

                // Asynchronously load as needed.
                AsyncHelpers.IgnoreAwait(LoadUdrClassAsync(rcxEnvoy, udrClassName, loadComplete));
            });
        }

        private async Task LoadUdrClassAsync(Envoy rcxEnvoy, QualifiedName udrClassName, Action<Envoy> loadComplete)
        {
            if (rcxEnvoy.ReferenceDefinition == null)
            {
                await rcxEnvoy.LoadAsync();
            }
            var classEnvoy = ((UdrDefinition)rcxEnvoy.ReferenceDefinition).AssociatedClassEnvoys.FirstOrDefault(e => e.Name == udrClassName);

            loadComplete(classEnvoy);
        }

        internal static Envoy FindOrAddRcxEnvoy(Envoy rcxLib, QualifiedName envoyName)
        {
            // A match requires both the name and the UDR definition type, so another item with the
            // same name is not reused.
            Envoy rcxEnvoy = rcxLib.Envoys.FirstOrDefault(e => e.Name == envoyName && e.ModelDefinitionType == UdrDefinition.ModelDefinitionTypeKeyword);

            if (rcxEnvoy == null)
            {
                var envoyCreateInfo = EnvoyCreateInfo.CreateForFile(UdrDefinition.ModelDefinitionTypeKeyword, envoyName.Last);
                envoyCreateInfo.NameUniqueness = NameUniqueness.UniqueForProject;
                rcxEnvoy = rcxLib.AddSourceFileReference(envoyCreateInfo);

                // Keep the referenced file in memory for the lifetime of the envoy.
                rcxEnvoy.PermanentlyKeepReferencedFileInMemory();

                // The library is marked dirty only when a new reference is added, not when an
                // existing one is found.
                rcxLib.TransactionManager.DefaultDirtyState = true;
            }

            return rcxEnvoy;
        }
    }
}
