/*
 * Raises warnings on system model content whose required hardware driver is missing or below the
 * minimum version. For each transaction it keeps items that changed the driver-details or
 * driver-not-installed symbols, or that moved content to a new owner. Of that content it checks
 * only items whose driver details the provider deems relevant, or whose not-installed flag is
 * true. Content in a remote system, and content whose ancestor uses the same
 * RequiredSoftwareService, gets no message, so one warning shows per service. The driver details
 * provider is looked up once and cached in this non-shared instance.
 */
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using NationalInstruments.CommonModel;
using NationalInstruments.Core;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.SystemDiagram.Compiler;
using NationalInstruments.SystemManagement;

namespace NationalInstruments.SystemDiagram.SourceModel
{
    /// <summary>
    /// Defines a <see cref="FilteredRule"/> that will generate compiler errors for hardware with driver dependencies
    /// that are not present or not at the required version.
    /// </summary>
    /// <remarks>
    /// This filtered rule will check for errors for any content with either a valid driver details value or the symbol
    /// <see cref="DiscoverySymbols.DriverNotInstalled"/>.
    /// </remarks>
    [Export(typeof(FilteredRule))]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    [BindsToKeyword("NationalInstruments.SystemDesigner.SystemDiagram.SystemDiagramDefinition")]
    [BindsToKeyword("SystemManagementDefinition")]
    internal sealed class HardwareDriverCheckerRule : ErrorCheckerRule
    {
        /// <summary>
        /// Category under which this rule's messages are grouped, passed to the base class with
        /// Warning severity.
        /// </summary>
        private const string MessageCategory = "HardwareDriverDetailsMessageCategory";

        /// <summary>
        /// Filled lazily by GetDriverDetailsProvider and then reused for every later check.
        /// </summary>
        private IHardwareDriverDetailsProvider _driverDetailsProvider;

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="messageTranslator">Message translator.</param>
        /// <param name="scheduledActivityManager">Scheduled activity manager.</param>
        [ImportingConstructor]
        public HardwareDriverCheckerRule(
            IMessageDescriptorTranslator messageTranslator,
            IScheduledActivityManager scheduledActivityManager)
            : base(messageTranslator, scheduledActivityManager, MessageCategory, MessageSeverity.Warning)
        {
        }

        /// <inheritdoc/>
        protected override IEnumerable<ISystemModelContent> GetRelevantContentsFromTransactionItems(IProvideFilteredTransactionCaches provider)
        {
            // GetRelevantTargetElement yields null for unrelated items; OfType drops those nulls
            // and any element that is not system model content.
            return provider.QueryFilter<SuperimpositionFilteredTransactionCache>()
                        .TransactionItems
                        .Select(GetRelevantTargetElement)
                        .OfType<ISystemModelContent>()
                        .Where(ShouldCheckAddedOrRemovedContent);
        }

        private Element GetRelevantTargetElement(TransactionItem item)
        {
            if (item is DynamicPropertyTransactionItem dynamicPropertyItem)
            {
                var symbol = dynamicPropertyItem.SymbolValueUpdate.Symbol;
                // Symbols are compared by reference, so only updates to these exact symbol
                // instances count.
                if (ReferenceEquals(symbol, SystemDiagramSymbols.HardwareDriverDetails) ||
                    ReferenceEquals(symbol, DiscoverySymbols.DriverNotInstalled))
                    return dynamicPropertyItem.TargetElement;
            }
            else if (item is OwnerComponentTransactionItem ownerChangeItem && ContentAncestryChanged(ownerChangeItem))
            {
                // Only owner changes of type Changed count, so content moved under a new parent is
                // checked again.
                return ownerChangeItem.TargetElement;
            }

            return null;
        }

        /// <inheritdoc/>
        protected override bool ShouldCheckAddedOrRemovedContent(ISystemModelContent content)
        {
            // Either a relevant driver details value or a true DriverNotInstalled flag makes
            // content worth checking.
            return DriverDetailsAreRelevant(content) || content.CheckValueIsTrue(DiscoverySymbols.DriverNotInstalled);
        }

        private bool ContentAncestryChanged(OwnerComponentTransactionItem ownerChangeItem)
        {
            return ownerChangeItem.ChangeType == OwnerComponentChangeType.Changed;
        }

        private bool AncestorHasSameService(ISystemModelContent content)
        {
            // Check for this rule firing on a remote system, if a remote
            // system is requiring the same service as an ancestor, then the
            // ancestor is going to show the error and the remote system
            // should not.
            var service = GetRequiredSoftwareService(content);
            // Content with no service never defers to an ancestor. Otherwise, any ancestor with
            // the same service takes over the warning, so it appears once.
            return service != null && content.AncestorContent.Any(c => GetRequiredSoftwareService(c) == service);
        }

        private RequiredSoftwareService GetRequiredSoftwareService(ISystemModelContent content)
        {
            return content.QueryService<RequiredSoftwareService>().FirstOrDefault();
        }

        /// <inheritdoc/>
        protected override MessageDescriptor CheckContentForErrorMessage(ISystemModelContent content)
        {
            // The remote-system test runs on the matching discovery content when one exists, else
            // on the content itself.
            if (DiscoveryUtilities.IsContentInRemoteSystem(DiagramDiscoveryUtilities.GetMatchingDiscoveryContentOrSelf(content)))
            {
                return MessageDescriptor.Empty;
            }

            if (AncestorHasSameService(content))
            {
                return MessageDescriptor.Empty;
            }

            var status = GetDriverStatus(content);
            // Statuses other than the two below fall through to an empty message, meaning no
            // warning.
            switch (status)
            {
                case RequiredSoftwareStatus.NotInstalled:
                    return SystemDiagramErrorMessage.DriverNotInstalledWarning;

                case RequiredSoftwareStatus.NotMinimumRequiredVersion:
                    return SystemDiagramErrorMessage.DriverNotMinimumRequiredVersion;
            }

            return MessageDescriptor.Empty;
        }

        private bool DriverDetailsAreRelevant(ISystemModelContent content)
        {
            return GetDriverDetailsProvider(content).DriverDetailsAreRelevant(content);
        }

        private RequiredSoftwareStatus GetDriverStatus(ISystemModelContent content)
        {
            return GetDriverDetailsProvider(content).GetDriverStatus(content);
        }

        private IHardwareDriverDetailsProvider GetDriverDetailsProvider(ISystemModelContent content)
        {
            if (_driverDetailsProvider == null)
            {
                var element = (Element)content;
                // The provider comes from the first content checked; First throws if the envoy
                // offers none. Later calls reuse it whatever content they pass.
                _driverDetailsProvider = element.Definition.ReferencingEnvoy.QueryService<IHardwareDriverDetailsProvider>().First();
            }

            return _driverDetailsProvider;
        }
    }
}
