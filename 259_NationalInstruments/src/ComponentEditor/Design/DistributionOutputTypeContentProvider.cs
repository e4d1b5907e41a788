using System.Collections.Generic;
using NationalInstruments.ComponentEditor.SourceModel;
using NationalInstruments.Core;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;

namespace NationalInstruments.ComponentEditor.Design
{
    /// <summary>
    /// Class for providing distribution output specific content.
    /// </summary>
    public abstract class DistributionOutputTypeContentProvider : PushCommandContent, IDistributionOutputTypeContentProvider
    {
        /// <summary>
        /// Gets how a member's install root shows in the distribution editor: its root location's display name.
        /// </summary>
        public virtual string GetFormattedRootLocationForMember(DistributionOutput distributionOutput, DistributionMemberDependencySource member)
            => member.RootLocation.VelleviaRootLocationToLocalizedString();

        /// <summary>
        /// Gets how a member's location under its root shows in the distribution editor: its relative location.
        /// </summary>
        public virtual string GetFormattedRelativeLocationForMember(DistributionOutput distributionOutput, DistributionMemberDependencySource member)
            => member.RelativeLocation;

        /// <summary>
        /// Gets the view properties that a change of the output's model property changes: none here.
        /// </summary>
        public virtual IEnumerable<string> DistributionOutputModelPropertyChanged(Element modelElement, string propertyName, TransactionItem transactionItem)
            => System.Linq.Enumerable.Empty<string>();

        /// <summary>
        /// Gets a collection of <see cref="BindingKeyword"/> items that
        /// this command content collection supports.
        /// </summary>
        public abstract IEnumerable<BindingKeyword> BindingKeywords { get; }

        /// <summary>
        /// Returns a value indicating whether this command content provider
        /// applies to the particular document.
        /// </summary>
        /// <param name="document">The document this provider is asking about.</param>
        /// <returns>True if this content applies to the document.</returns>
        protected virtual bool ShouldPushCommandContent(Document document)
        {
            var distributionDocument = document as DistributionDocument;
            // The null-conditional only guards a document that is not a DistributionDocument. Once
            // the cast succeeds, DistributionDefinition and DistributionOutput are dereferenced
            // without null checks.
            var outputTypeInfo = distributionDocument?.DistributionDefinition.DistributionOutput.OutputTypeInfo;
            // An output with no type info never gets this content. Otherwise the provider's
            // keywords must match the output type's keywords according to
            // BindingKeyword.ShouldBind.
            return outputTypeInfo != null && BindingKeyword.ShouldBind(BindingKeywords, null, outputTypeInfo.BindingKeywords, null);
        }

        /// <summary>
        /// Helper function for adding command content that acts on the old view model.
        /// </summary>
        /// <param name="document">The document this provider is asking about.</param>
        /// <param name="context">The context in use.</param>
        /// <param name="command">The command to add.</param>
        /// <param name="factory">The command visual factory to use.</param>
        protected static void AddViewModelCommandContent(Document document, ICommandPresentationContext context, ICommandEx command, ICommandVisualFactory factory)
        {
            var distributionDocument = document as DistributionDocument;
            var model = distributionDocument?.DistributionEditorViewModel.DistributionViewModel.DistributionOutputViewModel;
            // A non-distribution document, or a missing view model anywhere along the chain, adds
            // nothing and raises no error.
            if (model != null)
            {
                // The command is bound to the DistributionOutputViewModel. The checkbox helper
                // casts parameter.Parameter to that type, so commands added through this helper
                // should expect it.
                var fullyBound = new ShellCommandInstance(command);
                fullyBound.SetParameter(model);
                context.Add(fullyBound, factory);
            }
        }
    }

    /// <summary>
    /// MEF fills this read-only view from export metadata. The property names match those on
    /// ExportDistributionOutputTypeContentProviderAttribute, which supply the metadata keys.
    /// </summary>
    internal sealed class DistributionOutputTypeContentProviderInfo : MetadataViewBase, IDistributionOutputTypeContentProviderInfo
    {
        public DistributionOutputTypeContentProviderInfo(IDictionary<string, object> metadataValues)
            : base(metadataValues)
        {
        }

        /// <summary>
        /// Gets the distribution output type identifier.
        /// </summary>
        /// <value>The distribution output type identifier.</value>
        public string DistributionOutputTypeIdentifier { get; private set; }

        /// <summary>
        /// Gets the identifier of the associated build queue job.
        /// </summary>
        /// <value>The identifier of the build queue job.</value>
        public string BuildQueueJobIdentifier { get; private set; }

        /// <summary>
        /// Gets the display name of the associated build queue job.
        /// </summary>
        /// <value>The display name of the build queue job.</value>
        public string BuildQueueJobDisplayName { get; private set; }
    }
}
