using System;

using NationalInstruments.Core;
using NationalInstruments.Core.IO;
using NationalInstruments.ComponentEditor.SourceModel;
using NationalInstruments.Restricted.RealTime.Resources;
using NationalInstruments.RemoteNativeTarget.Compiler;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.Linking;

namespace NationalInstruments.Restricted.RealTime.SourceModel
{
    /// <summary>
    /// Creates a scratch distribution for an RT Application in memory and cleans it up at the end of using block's scope.
    /// </summary>
    internal class RealTimeApplicationScratchDistribution : Disposable, IInteractiveTransactionOwner
    {
        private const string RelativePathForIpkOutputDirectory = "Packages";

        private readonly Envoy _nullTargetEnvoy;
        private readonly ComponentDefinition _componentDefinition;

        /// <summary>
        /// Creates a scratch distribution for the given <paramref name="componentDefinition"/>. This scratch distribution lives
        /// in memory only, never saved, and gets cleaned up when its container is disposed.
        /// </summary>
        /// <param name="componentDefinition">The component for which to create a scratch distribution. It is expected to be an RT application</param>
        public static IDisposable CreateForApplication(ComponentDefinition componentDefinition)
        {
            // Rejects non-application components before touching the project, so no transaction is
            // started on failure.
            if (componentDefinition.ComponentType != ComponentType.Application)
            {
                throw new InvalidOperationException("Can not create a scratch distribution for a non-application component.");
            }

            // The caller must dispose the returned object. Disposal rolls back everything created
            // here.
            var scratchDistribution = new RealTimeApplicationScratchDistribution(componentDefinition);
            try
            {
                scratchDistribution.Initialize();
            }
            catch
            {
                scratchDistribution.Dispose();
                throw;
            }

            return scratchDistribution;
        }

        private RealTimeApplicationScratchDistribution(ComponentDefinition componentDefinition)
        {
            _componentDefinition = componentDefinition;
            // The scratch distribution is parented under the project's null target.
            _nullTargetEnvoy = _componentDefinition.ReferencingEnvoy.Project.NullTarget.Envoy;
        }

        private void Initialize()
        {
            // This interactive transaction is owned by this instance and stays open until
            // disposal. The nested transactions below commit into it, so the later rollback undoes
            // all of them.
            _nullTargetEnvoy.TransactionManager.BeginInteractiveTransaction("Creating scratch distribution definition for RT application deployment", this);

            UpdateDistributionPropertiesAndAddComponent(CreateScratchDistributionDefinitionForApplication(_componentDefinition, _nullTargetEnvoy), _componentDefinition);
        }

        private DistributionDefinition CreateScratchDistributionDefinitionForApplication(ComponentDefinition componentDefinition, Envoy parentEnvoy)
        {
            using (var transaction = parentEnvoy.TransactionManager.BeginTransaction("Creating scratch distribution", TransactionPurpose.NewElement))
            {
                // The distribution file is named after the last segment of the component name,
                // passed through MakeIpkPackageName, with ".lvdist" appended.
                string distributionFileName = RemoteTargetComponentDeployerHelper.MakeIpkPackageName(componentDefinition.Name.Last);

                var fileTypeStorage = GetFileType(parentEnvoy, (BindingKeyword)"DistributionDefinition");
                var envoyCreateInfo = EnvoyCreateInfo.CreateForNew((BindingKeyword)"DistributionDefinition", distributionFileName + ".lvdist");
                // UserNonVisible keeps the scratch definition out of user-facing views.
                envoyCreateInfo.AddBindingKeyword((BindingKeyword)"UserNonVisible");
                var newEnvoy = fileTypeStorage.AddNewEnvoy(parentEnvoy, envoyCreateInfo).Envoy;
                // This commit only closes the inner transaction. The distribution still disappears
                // when the enclosing interactive transaction is rolled back.
                transaction.Commit();
                return (DistributionDefinition)newEnvoy.ReferenceDefinition;
            }
        }

        private static void UpdateDistributionPropertiesAndAddComponent(DistributionDefinition distributionDefinition, ComponentDefinition componentDefinition)
        {
            // The reason for computing the new output directory in this transaction is that the build for the application might not have happened before we
            // get here (for example - if the application is in the distribution definition as a "build" specification item, we build first, then compute output directory).
            using (var transaction = distributionDefinition.TransactionManager.BeginTransaction("Setting properties of the distribution definition and adding the application", TransactionPurpose.NewElement))
            {
                distributionDefinition.OutputDirectory = CalculateOutputDirectory(componentDefinition.ReferencingEnvoy);
                distributionDefinition.Version = componentDefinition.UserVersion;
                distributionDefinition.ContentType = DistributionContentType.Application;
                // Whitespace-only or empty values fall back to the localized defaults.
                distributionDefinition.Company = !string.IsNullOrWhiteSpace(componentDefinition.Company) ? componentDefinition.Company : LocalizedStrings.DefaultCompanyForDistribution;
                distributionDefinition.Product = !string.IsNullOrWhiteSpace(componentDefinition.Product) ? componentDefinition.Product : LocalizedStrings.DefaultProductForDistribution;
                distributionDefinition.AddItemToDistribution(componentDefinition.MakeAbsoluteQualifiedName(), "Component");

                transaction.Commit();
            }
        }

        private static IFileType GetFileType(Envoy envoy, BindingKeyword keywordToGetInfoFor)
        {
            return envoy.Host.GetSharedExportedValue<IFileTypeManager>().GetFileTypeAndInfo(keywordToGetInfoFor).Value;
        }

        /// <summary>
        /// Calculates the output directory relative to where the application will get built.
        /// </summary>
        /// <returns>
        /// By default, Ipk files are created in the Packages directory relative to the directory where the application .lvrt lives.
        /// Within that directory, they are saved in a subdirectory described by the full scope display name of the target scope that owns
        /// the application. This allows us to guarantee uniqueness without making up arbitrary new names.
        /// Example:
        /// Given a structure where there are two targets "My Computer/Target" and "My Computer/Target/SubTarget" in a VI Lib.contents, the IPKs will be deployed to:
        /// Target -> Packages/MyComputer$Target
        /// Subtarget -> Packages/MyComputer$Target/SubTarget
        /// </returns>
        public static string CalculateOutputDirectory(Envoy componentEnvoy)
        {
            // The base directory comes from the project's storage path, not from the component's
            // own file.
            string componentPath = componentEnvoy.Project.StoragePath;
            if (string.IsNullOrEmpty(componentPath))
            {
                Log.ReportError(0xFB8DD47Cu, "We only create a scratch distribution for an application that has been built, and an application must be saved prior to being built.");
            }

            string componentDirectory = LongPath.GetDirectoryName(componentPath);
            var owningTargetScope = componentEnvoy.GetOwningTrueTargetScope();
            // A mirrored scope replaces the owning scope, so the path uses the mirrored scope's
            // display name.
            if (owningTargetScope.MirroredScope is not null)
            {
                owningTargetScope = owningTargetScope.MirroredScope;
            }

            string fullDisplayName = owningTargetScope.GetFullScopeDisplayName();
            string componentName = LongPath.GetFileNameWithoutExtension(componentEnvoy.FileName());
            // Layout is <project dir>/Packages/<full scope display name>/<component file name
            // without extension>. For example, a project in C:\Work with scope name S and
            // component file App.x gives C:\Work\Packages\S\App.
            return LongPath.Combine(componentDirectory!, RelativePathForIpkOutputDirectory, fullDisplayName, componentName);
        }

        protected override void DisposeManagedResources()
        {
            // Ends the transaction only while this instance still owns it. That check prevents a
            // repeated dispose from ending a transaction owned by someone else.
            if (ReferenceEquals(_nullTargetEnvoy.TransactionManager.InteractiveTransactionOwner, this))
            {
                // Just roll back transaction, regardless what has already happened within it.
                _nullTargetEnvoy.TransactionManager.EndInteractiveTransaction(this, true);
            }
            base.DisposeManagedResources();
        }

        #region IInteractiveTransactionOwner Implementation
        /// <inheritdoc />
        public void CompleteTransaction(bool cancel)
        {
        }
        /// <inheritdoc />
        public TransactionTransferPolicy NewTransactionStarting(IInteractiveTransactionOwner newTransaction)
        {
            // Refusing transfer keeps this instance as owner until disposal, so no other
            // interactive transaction can take over and commit the scratch edits.
            return TransactionTransferPolicy.RejectTransactionTransfer;
        }
        #endregion
    }
}
