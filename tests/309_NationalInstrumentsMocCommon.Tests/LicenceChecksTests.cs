/*
 * Checks licence logic against a host whose feature set is a test subclass of
 * ApplicationFeatureSet. CreateHost returns that host together with the feature set's licence
 * activation storage. The tests write statuses straight into the storage through SetFeatureStatus
 * (feature name, id, status) and then ask a licence definition, the compile-time transform or the
 * host's extension methods. Each test builds its own host, so no status recorded in one test is
 * seen by another.
 */
using System.ComponentModel.Composition;
using System.Linq;
using System.ComponentModel.Composition.Hosting;
using NationalInstruments.Compiler;
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.Dfir;
using NationalInstruments.Licensing;
using NationalInstruments.MocCommon.Licensing;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;
using Xunit;

namespace NationalInstruments.MocCommon.Tests
{
    // The licence checks of the model's common layer: a licence definition is met, and the App Builder's licence is
    // activated, only when the application's licence checks recorded the feature as licensed or in evaluation; the
    // feature set refuses every feature it has no record of.
    public class LicenceChecksTests
    {
        /// <summary>
        /// Exported as IApplicationFeatureSet so the host's shared export of that contract is this
        /// type, and the base class supplies the activation storage.
        /// </summary>
        [Export(typeof(IApplicationFeatureSet))]
        public sealed class TestFeatureSet : ApplicationFeatureSet
        {
            public override string ApplicationNameIdentifier => "Test";
        }

        /// <summary>
        /// The storage comes from the shared export, so statuses set on it are seen by code that
        /// later asks the host for the feature set.
        /// </summary>
        private static (ICompositionHost host, LicenseActivationStorage storage) CreateHost()
        {
            var host = CompositionHost.InitializeNew(new TypeCatalog(typeof(CompositionHost), typeof(TestFeatureSet)));
            var featureSet = (ApplicationFeatureSet)host.GetSharedExportedValue<IApplicationFeatureSet>();
            return (host, featureSet.LicenseActivationStorage);
        }

        [Fact]
        public void ALicenceDefinitionIsMetOnlyWhenItsLicenceIsActivated()
        {
            var (host, storage) = CreateHost();
            var definition = LicenseDefinition.Create(new ElementCreateInfo(host));
            var file = SourceFile.Create(host, definition);
            // The licence name "Toolkit" matches the feature name recorded in the storage below,
            // and that name is what the check compares.
            file.TransactionManager.TransactTopLevel("Licence", TransactionPurpose.User, () => definition.SetLicenseDetails("Toolkit", "1.0"));

            // Nothing is recorded yet, so the requirement is unmet.
            Assert.False(definition.AreLicenseRequirementsMet());
            storage.SetFeatureStatus("Toolkit", "ToolkitId", LicenseStatus.NotLicensed);
            // A recorded NotLicensed status counts no more than no record at all.
            Assert.False(definition.AreLicenseRequirementsMet());
            storage.SetFeatureStatus("Toolkit", "ToolkitId", LicenseStatus.Licensed);
            Assert.True(definition.AreLicenseRequirementsMet());

            // Another licence's activation doesn't meet it: its name is what is checked.
            file.TransactionManager.TransactTopLevel("Licence", TransactionPurpose.User, () => definition.SetLicenseDetails("Other", "1.0"));
            // The Toolkit record remains in the storage but no longer applies after the rename.
            Assert.False(definition.AreLicenseRequirementsMet());
        }

        [Fact]
        public void ALicenceDefinitionsCompileReportsItsLicenceUnmetUntilItIsActivated()
        {
            var (host, storage) = CreateHost();
            var featureSet = host.GetSharedExportedValue<IApplicationFeatureSet>();
            // The transform is built from the same shared feature set whose storage the test
            // writes to.
            IDfirTransform check = new LicenseDefinitionSemanticAnalysisTransform(featureSet);
            var root = DfirRoot.Create();
            // The root names the feature "Toolkit", which ties it to the storage record set later
            // in the test.
            root.SetLicensingFeatureInfo(new FeatureInfo("Toolkit", "Toolkit", "1.0"));

            check.Execute(root, CompileCancellationToken.NonCancellableToken);
            // Unlicensed: the run leaves exactly one message, and it is the transform's static
            // failure message instance.
            Assert.Same(LicenseDefinitionSemanticAnalysisTransform.LicenseChecksFailedDfirMessage, root.GetDfirMessages().Single());

            storage.SetFeatureStatus("Toolkit", "ToolkitId", LicenseStatus.Licensed);
            // A fresh root is used, so the message from the first run cannot show up in the second
            // check.
            var licensedRoot = DfirRoot.Create();
            licensedRoot.SetLicensingFeatureInfo(new FeatureInfo("Toolkit", "Toolkit", "1.0"));
            check.Execute(licensedRoot, CompileCancellationToken.NonCancellableToken);
            Assert.Empty(licensedRoot.GetDfirMessages());
        }

        [Fact]
        public void TheCompileTimeCheckRefusesWithoutAFeatureSetAndSkipsARootThatNamesNoLicence()
        {
            // No feature set at all is given to this transform.
            IDfirTransform withoutFeatureSet = new LicenseDefinitionSemanticAnalysisTransform(null);
            var root = DfirRoot.Create();
            root.SetLicensingFeatureInfo(new FeatureInfo("Toolkit", "Toolkit", "1.0"));
            withoutFeatureSet.Execute(root, CompileCancellationToken.NonCancellableToken);
            // A root that names a licence still gets one message when no feature set is available.
            Assert.Single(root.GetDfirMessages());

            var noLicence = DfirRoot.Create();
            // Runs once with no licensing info on the root and once with empty id and version
            // strings, and neither run adds a message.
            withoutFeatureSet.Execute(noLicence, CompileCancellationToken.NonCancellableToken);
            noLicence.SetLicensingFeatureInfo(new FeatureInfo("Toolkit", string.Empty, string.Empty));
            withoutFeatureSet.Execute(noLicence, CompileCancellationToken.NonCancellableToken);
            Assert.Empty(noLicence.GetDfirMessages());
        }

        [Fact]
        public void TheAppBuilderAndEarlyAccessLicencesAreRefusedUntilTheApplicationRecordsEach()
        {
            var (host, storage) = CreateHost();
            // A fresh host has no record, so the App Builder licence is inactive and its status
            // reads NotLicensed.
            Assert.False(host.IsAppBuilderLicenseActivated());
            Assert.Equal(LicenseStatus.NotLicensed, host.GetAppBuilderLicenseStatus());

            // Evaluation counts as activated, and the status reads back as Evaluation rather than
            // Licensed.
            storage.SetFeatureStatus(LicenseCheckerHelpers.AppBuilderLicenseFeatureName, "AppBuilderId", LicenseStatus.Evaluation);
            Assert.True(host.IsAppBuilderLicenseActivated());
            Assert.Equal(LicenseStatus.Evaluation, host.GetAppBuilderLicenseStatus());

            // The early-access features ask for their own licence: another activated licence doesn't open them.
            Assert.False(host.IsEarlyAccessLicenseActivated());
            // Only a record under the early-access id itself turns the early-access check on.
            storage.SetFeatureStatus(EarlyAccessRequestFeaturesLicenseInfo.EarlyAccessRequestFeaturesLicenseId, "EarlyAccessId", LicenseStatus.Licensed);
            Assert.True(host.IsEarlyAccessLicenseActivated());
        }
    }
}
