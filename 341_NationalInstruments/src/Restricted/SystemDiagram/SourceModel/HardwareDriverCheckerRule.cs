/*
 * Raises warnings on hardware content whose driver is not installed or is older than the minimum
 * required version. GetRelevantContentsFromTransactionItems picks contents whose
 * HardwareDriverDetails or DriverNotInstalled dynamic property changed in the transaction. It
 * passes them through the same ShouldCheckAddedOrRemovedContent filter used for added or removed
 * content. CheckContentForErrorMessage turns the driver status into a warning message and skips
 * content in a remote system. Both checks rely on one driver details provider, which is looked up
 * from the first content checked and then cached for the life of the rule instance.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using NationalInstruments.Core;
using NationalInstruments.Restricted.SourceModel;
using NationalInstruments.Restricted.SystemManagement;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemDiagram.SourceModel;
using NationalInstruments.SystemManagement;

namespace NationalInstruments.Restricted.SystemDiagram.SourceModel
{
    /// <summary>
    /// Provides static analysis checks for hardware component's service that may or may not be installed.
    /// </summary>
    [Export(typeof(FilteredRule))]
    [BindsToKeyword("NationalInstruments.SystemDesigner.SystemDiagram.SystemDiagramDefinition")]
    [BindsToKeyword("SystemManagementDefinition")]
    [PartCreationPolicy(CreationPolicy.NonShared)]
    internal class HardwareDriverCheckerRule : ErrorCheckerRule
    {
        private const string MessageCategory = "HardwareDriverDetailsMessageCategory";

        /// <summary>
        /// Filled on first use and never reset, so every content checked by this instance is
        /// assumed to share the same provider.
        /// </summary>
        private IHardwareDriverDetailsProvider _driverDetailsProvider;

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="messageTranslator">Message translator</param>
        /// <param name="scheduledActivityManager">Scheduled Activity Manager</param>
        [ImportingConstructor]
        public HardwareDriverCheckerRule(IMessageDescriptorTranslator messageTranslator, IScheduledActivityManager scheduledActivityManager)
            : base(messageTranslator, scheduledActivityManager, MessageCategory, NationalInstruments.SourceModel.MessageSeverity.Warning)
        { }

        /// <inheritdoc />
        protected override IEnumerable<ISystemModelContent> GetRelevantContentsFromTransactionItems(IProvideFilteredTransactionCaches provider)
        {
            // ReferenceEquals matches the symbol instances by identity, not by name.
            return provider.QueryFilter<SuperimpositionFilteredTransactionCache>().TransactionItems
                .OfType<DynamicPropertyTransactionItem>()
                .Where(t => ReferenceEquals(t.Symbol, SystemDiagramSymbols.HardwareDriverDetails)
                         || ReferenceEquals(t.Symbol, DiscoverySymbols.DriverNotInstalled))
                .Select(t => t.TargetElement)
                .OfType<ISystemModelContent>()
                .Where(ShouldCheckAddedOrRemovedContent);
        }

        /// <inheritdoc />
        protected override bool ShouldCheckAddedOrRemovedContent(ISystemModelContent content)
        {
            // When driver details apply, only content with no ancestor sharing its driver service
            // is checked. The topmost content with that service carries the warning instead of
            // every descendant.
            if (DriverDetailsAreRelevant(content))
            {
                return !AncestorHasSameService(content);
            }

            // Otherwise the content is checked only when its DriverNotInstalled flag is true.
            return content.CheckValueIsTrue(DiscoverySymbols.DriverNotInstalled);
        }

        private bool AncestorHasSameService(ISystemModelContent content)
        {
            // First throws if the content exposes no IHardwareDriverService. Ancestors without one
            // yield null, which does not match a non-null service.
            var service = content.QueryService<IHardwareDriverService>().First();
            return content.AncestorContent.Select(c => c.QueryService<IHardwareDriverService>().FirstOrDefault())
                .Contains(service);
        }

        /// <inheritdoc />
        protected override MessageDescriptor CheckContentForErrorMessage(ISystemModelContent content)
        {
            // The remote check uses the matching discovery content when there is one, and falls
            // back to the content itself.
            if (DiscoveryUtilities.IsContentInRemoteSystem(DiagramDiscoveryUtilities.GetMatchingDiscoveryContentOrSelf(content)))
            {
                // Skip any content in a remote system since the remote system is not the machine running the execution and hence, there is no driver if not found.
                return MessageDescriptor.Empty;
            }

            // Any status other than the two below produces MessageDescriptor.Empty, meaning no
            // warning.
            switch (GetDriverStatus(content))
            {
                case HardwareDriverStatus.NotInstalled:
                    return NationalInstruments.SystemDiagram.Compiler.SystemDiagramErrorMessage.DriverNotInstalledWarning;
                case HardwareDriverStatus.NotMinimumRequiredVersion:
                    return NationalInstruments.SystemDiagram.Compiler.SystemDiagramErrorMessage.DriverNotMinimumRequiredVersion;
                default:
                    return MessageDescriptor.Empty;
            }
        }

        private bool DriverDetailsAreRelevant(ISystemModelContent content)
        {
            return GetDriverDetailsProvider(content).DriverDetailsAreRelevant(content);
        }

        private HardwareDriverStatus GetDriverStatus(ISystemModelContent content)
        {
            return GetDriverDetailsProvider(content).GetDriverStatus(content);
        }

        private IHardwareDriverDetailsProvider GetDriverDetailsProvider(ISystemModelContent content)
        {
            if (_driverDetailsProvider == null)
            {
                var element = ((Element)content);
                // The provider is queried from the envoy that references the content's definition;
                // First throws if that envoy offers none.
                _driverDetailsProvider = ((Element)element.Definition.ReferencingEnvoy).QueryService<IHardwareDriverDetailsProvider>().First();
            }
            return _driverDetailsProvider;
        }
    }
}
