/*
 * Loads UDR class envoys on demand under repositories tagged with the RCX repository keyword.
 * TryLoadComponent first checks the target under a read lock: it must be relative or lie under the
 * repository's target envoy, must have exactly a namespace and a class identifier, and the
 * namespace must be offered by some RCX provider. It then, in a top-level transaction, finds or
 * creates the namespace's UDR envoy, parses it if needed and passes the matching class envoy, or
 * null, to the callback.
 */
using System;
using System.ComponentModel.Composition;
using System.Linq;
using NationalInstruments.Core;
using NationalInstruments.DynamicProperties;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.Restricted.VI.SourceModel;

namespace NationalInstruments.VI.SourceModel
{
    /// <summary>
    /// Provide support for adding UDR definitions on-demand under an rcx repository.
    /// </summary>
    [ExportEnvoyServiceFactory(typeof(IRepositoryManagerDefinitionService))]
    [BindsToKeyword(RcxKeywords.RcxRepositoryKeyword)]
    [Weight(0.75)]
    public class RcxRepositoryServiceFactory : EnvoyServiceFactory
    {
        protected override EnvoyService CreateService()
        {
            return Host.CreateInstance<RcxRepositoryService>();
        }
    }

    internal class RcxRepositoryService : EnvoyService, IRepositoryManagerDefinitionService
    {
        /// <summary>
        /// loadComplete receives null on every early rejection, including when the envoy is detached
        /// just before the transaction starts.
        /// </summary>
        public void TryLoadComponent(QualifiedName target, AsyncTaskPriorityToken priority, Action<Envoy> loadComplete)
        {
            // AssociatedEnvoy can become null between steps, so it is read into a local here and
            // checked again before and inside the transaction.
            var rootEnvoy = AssociatedEnvoy;
            if (rootEnvoy == null) { loadComplete(null); return; }
            QualifiedName relativeTargetName;
            using (rootEnvoy.AcquireModelReadLock())
            {
                // Loading goes on only while the repository envoy is rooted.
                if (!rootEnvoy.Rooted) { loadComplete(null); return; }

                // Relative names are used as they are; absolute ones must begin with the target
                // envoy's absolute name, which is trimmed, so Root.Repo.Ns.Cls under Root.Repo
                // becomes Ns.Cls.
                if (!target.IsAbsolute)
                {
                    relativeTargetName = target;
                }
                else if (!target.TryTrimBeginningSegment(rootEnvoy.TargetEnvoy.MakeAbsoluteQualifiedName(), out relativeTargetName))
                {
                    loadComplete(null);
                    return;
                }

                // Only namespace-plus-class names qualify: Ns.Cls passes, while Ns or Ns.Sub.Cls
                // is rejected.
                if (relativeTargetName.NumberOfIdentifiers != 2)
                {
                    loadComplete(null);
                    return;
                }
                // verify the requested namespace is provided by some type-provider known to LabVIEW
                if (rootEnvoy.Host.GetExports<IRcxProvider, IRcxProviderInfo>()
                    .All(rcx => rcx.Metadata.UdrNamespace != relativeTargetName.First))
                {
                    loadComplete(null);
                    return;
                }
            }
            // The first identifier names the UDR envoy to find or add, and the last names the
            // class looked up inside its definition.
            var envoyName = new QualifiedName(relativeTargetName.First);
            var udrClassName = new QualifiedName(relativeTargetName.Last);
            // The service is read again after the lock is released, since it may have been
            // detached in between.
            var rcxEnvoy = AssociatedEnvoy;
            if (rcxEnvoy == null) { loadComplete(null); return; }
            // A transaction is needed because FindOrAddRcxEnvoy may add a source file reference to
            // the model.
            rcxEnvoy.TransactionManager.TransactTopLevelAndDiscard("Add UdrDefinition", () =>
            {
                // The transaction body can run after a detach, so the callback still gets null
                // rather than the work going ahead.
                if (AssociatedEnvoy == null)
                {
                    loadComplete(null);
                    return;
                }
                var udrEnvoy = FindOrAddRcxEnvoy(AssociatedEnvoy, envoyName);
                if (udrEnvoy.ReferenceDefinition == null)
                {
                    udrEnvoy.QueryService<IRcxParserService>().First().ParseUdrDefinition();
                }

                // The definition is cast to UdrDefinition; when no associated class has the
                // requested name, the callback receives null.
                var udrClass = ((UdrDefinition)udrEnvoy.ReferenceDefinition).AssociatedClassEnvoys
                    .FirstOrDefault(e => e.Name == udrClassName);

                loadComplete(udrClass);
            });
        }

        internal static Envoy FindOrAddRcxEnvoy(Envoy rcxLib, QualifiedName envoyName)
        {
            // Matching both name and model definition type lets repeated requests for one
            // namespace reuse the same envoy instead of adding another.
            var existingEnvoy = rcxLib.Envoys.FirstOrDefault(e => e.Name == envoyName && e.ModelDefinitionType == UdrDefinition.ModelDefinitionBindingKeyword);
            if (existingEnvoy != null)
            {
                return existingEnvoy;
            }

            var udrCreateInfo = EnvoyCreateInfo.CreateForFile(UdrDefinition.ModelDefinitionBindingKeyword,
                envoyName.Last, NameUniqueness.PerContainerRecursiveDependents);

            var udrEnvoy = rcxLib.AddSourceFileReference(udrCreateInfo);

            // we want to keep the definition around because we index the classes in the definition, we don't want
            // to have to persist that to disk
            udrEnvoy.PermanentlyKeepReferencedFileInMemory();

            // The dirty-state default is set only when a new envoy was added; an existing envoy
            // returns above without changing it.
            rcxLib.TransactionManager.DefaultDirtyState = true;

            return udrEnvoy;
        }
    }
}
