/*
 * Builds the VISA instrument identification buttons for a system diagram's configuration pane, and
 * the model that decides when they apply and what they do. The service asks
 * VisaIdentificationCommandModel.CreateIfSupported whether the selected content is a GPIB or
 * serial connector or a VISA GPIB or serial resource, and adds nothing when none applies. The
 * header gets at most one identify button and the identity group gets at most one refresh button,
 * all built from one common builder. Each command's enabled check calls a Can* method that caches
 * state: the GPIB interface name or the serial port content. The matching action later reads that
 * state, so it relies on the check having run first. The actions open dialogs whose view models
 * run discovery again and match VISA resources by resource name.
 */
using NationalInstruments.Shell;
using System.ComponentModel.Composition;
using NationalInstruments.Core;
using NationalInstruments.MetaDiagram.Design;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemDiagram.Design;
using NationalInstruments.Design;
using System.Linq;
using NationalInstruments.SystemManagement;
using System.Windows;
using NationalInstruments.Visa.SystemDesign.SystemModel;
using System.Collections.Generic;
using NationalInstruments.Composition;
using NationalInstruments.Visa.SystemDesign.Resources;
using System;
using NationalInstruments.SystemModel;
using NationalInstruments.Visa.SystemDesign.SystemManagement;
using System.Threading.Tasks;
using NationalInstruments.Restricted.Visa.SystemDesigner.SystemDiagram;
namespace NationalInstruments.Visa.SystemDesign.SystemDiagram
{
    internal sealed class VisaIdentificationCommandContentService : CommandContentService
    {
     
           /// <summary>
           /// Domain passed with the help id shown when VISA is not installed.
           /// </summary>
           private const string DomainId = "VISA";
        protected override void CreateConfigurationPaneCommandContentCore(ICommandPresentationContext context, ISystemModelContent content)
        {
            // Null when the content has no matching discovery content or none of the four
            // capabilities applies; then no command is added at all.
            var commandModel = VisaIdentificationCommandModel.CreateIfSupported(content);

            if (commandModel == null)
                return;

            using (context.AddConfigurationPaneHeaderContent())
            {
                // The else-if means GPIB wins if both identify kinds apply. The serial button also
                // needs enabled serial interfaces under the content, or VISA not installed there.
                if (commandModel.SupportsIdentifyGpib)
                    context.Add(BuildIdentifyGpibCommand(commandModel));
                else if (commandModel.SupportsIdentifySerial && commandModel.ShouldShowIdentifySerialButton(content))
                    context.Add(BuildIdentifySerialCommand(commandModel));
            }

            // The group sits inside the pane content scope, so the refresh button lands in the
            // identity group of the configuration pane body, not in the header.
            using (context.AddConfigurationPaneContent())
            using (context.AddGroup(IdentityCommands.Group, CategoryLayoutFactory.ForConfigurationPane))
            {
                // Same precedence as the header: a GPIB refresh excludes the serial one, so at
                // most one refresh button is added.
                if (commandModel.SupportsRefreshIdentityGpib)
                    context.Add(BuildRefreshIdentityGpibCommand(commandModel));
                else if (commandModel.SupportsRefreshIdentitySerial)
                    context.Add(BuildRefreshIdentitySerialCommand(commandModel));
            }
        }

        /// <summary>
        /// Each builder starts from the shared settings and adds a unique id under "NI:VISA", a
        /// label, the model's action and its negated Can* check, since AsDisabledWhen expects the
        /// disabling condition.
        /// </summary>
        public static ICommandEx BuildIdentifyGpibCommand(VisaIdentificationCommandModel model)
        {
            return CreateCommonButtonCommandBuilder()
             .WithUniqueId("NI:VISA", "IdentifyGpibCommand")
             .WithLabelTitle(LocalizedStrings.IdentifyGpibInstruments)
             .WithCommandAction((c, s) => model.IdentifyGpib(c, s))
             .AsDisabledWhen((c) => !model.CanIdentifyGpib(c))
             .ToCommand();
        }

        /// <summary>
        /// The lambda's first argument is handed to the model as the discovery content and the
        /// second as the edit site.
        /// </summary>
        public static ICommandEx BuildIdentifySerialCommand(VisaIdentificationCommandModel model)
        {
            return CreateCommonButtonCommandBuilder()
             .WithUniqueId("NI:VISA", "IdentifySerialCommand")
             .WithLabelTitle(LocalizedStrings.IdentifyInstrument)
             .WithCommandAction((c, s) => model.IdentifySerial(c, s))
             .AsDisabledWhen((c) => !model.CanIdentifySerial(c))
             .ToCommand();
        }

        /// <summary>
        /// Both refresh commands share the RefreshIdentity label but keep distinct unique ids.
        /// </summary>
        public static ICommandEx BuildRefreshIdentityGpibCommand(VisaIdentificationCommandModel model)
        {
            return CreateCommonButtonCommandBuilder()
             .WithUniqueId("NI:VISA", "RefreshIdentityGpibCommand")
             .WithLabelTitle(LocalizedStrings.RefreshIdentity)
             .WithCommandAction((c, s) => model.RefreshIdentityGpib(c, s))
             .AsDisabledWhen((c) => !model.CanRefreshIdentityGpib(c))
             .ToCommand();
        }

        public static ICommandEx BuildRefreshIdentitySerialCommand(VisaIdentificationCommandModel model)
        {
            return CreateCommonButtonCommandBuilder()
             .WithUniqueId("NI:VISA", "RefreshIdentitySerialCommand")
             .WithLabelTitle(LocalizedStrings.RefreshIdentity)
             .WithCommandAction((c, s) => model.RefreshIdentitySerial(c, s))
             .AsDisabledWhen((c) => !model.CanRefreshIdentitySerial(c))
             .ToCommand();
        }

        /// <summary>
        /// Shared settings for every button: single selection only, discovery content required,
        /// weight .99, and installed only when VISA is installed for the content.
        /// </summary>
        private static ContentActionCommandBuilder CreateCommonButtonCommandBuilder()
        {
            return new ContentActionCommandBuilder()
             .WithNotInstalledHelpId(DomainId, "NIVisaNotInstalled")
             .WithMultipleSelectionBehavior(MultipleSelectionSupport.SingleSelectionOnly)
             .WithDiscoveryContentRequired()
             .WithWeight(.99)
             .AsInstalledWhen((c, _) => Visa.SystemDesign.SystemManagement.VisaSystemManagementUtilities.IsVisaInstalled(c));
        }
    }

    /// <summary>
    /// Holds which of the four identification actions apply to one piece of content, and carries
    /// the enabled checks and dialog launches for them.
    /// </summary>
    internal class VisaIdentificationCommandModel
    {
        private readonly IVisaHardwareDiscovery _hardwareDiscovery;
        private readonly VisaIdentifyInstrumentDialogStrategy _identifyInstrumentDialogStrategy;
        /// <summary>
        /// Written by CanIdentifyGpib and read by IdentifyGpib's lambdas when the dialog invokes
        /// them, not when IdentifyGpib runs.
        /// </summary>
        private string _gpibInterfaceName;
        /// <summary>
        /// Written by CanRefreshIdentitySerial and handed to the dialog by RefreshIdentitySerial.
        /// </summary>
        private ISystemModelContent _serialPortContent;

        internal VisaIdentificationCommandModel(bool supportsIdentifyGpib, bool supportsIdentifySerial, bool supportsRefreshGpib, bool supportsRefreshSerial, IVisaHardwareDiscovery hardwareDiscovery, VisaIdentifyInstrumentDialogStrategy identifyInstrumentDialogStrategy)
        {
            SupportsIdentifyGpib = supportsIdentifyGpib;
            SupportsIdentifySerial = supportsIdentifySerial;
            SupportsRefreshIdentityGpib = supportsRefreshGpib;
            SupportsRefreshIdentitySerial = supportsRefreshSerial;
            _hardwareDiscovery = hardwareDiscovery;
            _identifyInstrumentDialogStrategy = identifyInstrumentDialogStrategy;
        }

        public bool SupportsIdentifyGpib { get; }

        public bool SupportsIdentifySerial { get; }

        public bool SupportsRefreshIdentityGpib { get; }

        public bool SupportsRefreshIdentitySerial { get; }

        public static VisaIdentificationCommandModel CreateIfSupported(ISystemModelContent content)
        {
            // Used only as a gate: content without matching discovery content gets no model.
            var diagram = content.FindMatchingDiscoveryContent();

            if (diagram is null)
                return null;

            var supportsIdentifyGpib = DeviceSupportsIdentifyGpib(content);
            var supportsIdentifySerial = DeviceSupportsIdentifySerial(content);

            var supportsRefreshIdentityGpib = DeviceSupportsRefreshIdentityGpib(content);
            var supportsRefreshIdentitySerial = DeviceSupportsRefreshIdentitySerial(content);

            // A model is created only when at least one flag is true, so callers can treat null as
            // "nothing to show".
            if (!supportsIdentifyGpib &&
                !supportsIdentifySerial &&
                !supportsRefreshIdentityGpib &&
                !supportsRefreshIdentitySerial)
            {
                return null;
            }

            // Each model gets its own discovery object and dialog strategy.
            var hardwareDiscovery = new NativeVisaHardwareDiscovery();
            var dialogStrategy = new VisaIdentifyInstrumentDialogStrategy();

            return new VisaIdentificationCommandModel(supportsIdentifyGpib, supportsIdentifySerial, supportsRefreshIdentityGpib, supportsRefreshIdentitySerial, hardwareDiscovery, dialogStrategy);
        }

        private static bool DeviceSupportsIdentifyGpib(ISystemModelContent content)
        {
            // A GPIB connector qualifies only when IsConnectorDownstream also holds for it.
            return content.IsKind<GpibConnectorKind>() && content.IsConnectorDownstream();
        }

        private static bool DeviceSupportsIdentifySerial(ISystemModelContent content)
        {
            // A serial connector with no parent fails, as does one already under a VISA serial
            // resource. There the refresh path applies instead.
            return content.IsKind<SerialConnectorKind>() && content.Parent is not null && !content.Parent.IsKind<VisaSerialResourceKind>();
        }

        private static bool DeviceSupportsRefreshIdentityGpib(ISystemModelContent content)
        {
            return content.IsKind<VisaGpibResourceKind>();
        }

        private static bool DeviceSupportsRefreshIdentitySerial(ISystemModelContent content)
        {
            return content.IsKind<VisaSerialResourceKind>();
        }

        public bool CanIdentifyGpib(ISystemModelContent discoveryContent)
        {
            // Every Can* check first needs content and a valid hardware discovery object.
            if (discoveryContent is null || !_hardwareDiscovery.IsValid)
                return false;

            var hardwareAlias = string.Empty;

            var controllerContent = FindGpibControllerContent(discoveryContent);
            // The `== true` turns a missing controller, which makes the expression null, into
            // false. For example, an alias "GPIB0" yields the interface name "GPIB0::INTFC".
            var canIdentify = controllerContent?.TryGetValue(DiscoverySymbols.HardwareAlias, out hardwareAlias) == true;

            // The name is cached even if the VISA-installed check below then fails.
            if (canIdentify)
                _gpibInterfaceName = hardwareAlias + "::INTFC";

            return canIdentify && VisaSystemManagementUtilities.IsVisaInstalled(controllerContent);
        }

        public void IdentifyGpib(ISystemModelContent discoveryContent, DocumentEditSite site)
        {
            if (discoveryContent is null)
                return;

            var host = discoveryContent.Curator.Host;

            // Ancestor aliases joined into a path; the model name, when present and non-empty, is
            // appended in parentheses.
            var gpibLabel = GetLabelFromAncestorPathForContent(discoveryContent);

            if (discoveryContent.TryGetValue(Symbols.ModelName, out string modelName) && !string.IsNullOrEmpty(modelName))
                gpibLabel = gpibLabel + " (" + modelName + ")";

            var systemUniqueId = discoveryContent.GetPersistentSystemIdForContent();

            // These lambdas read _gpibInterfaceName when called, so they see whatever the last
            // CanIdentifyGpib call stored.
            Func<int> refreshDeviceExternally = () => _hardwareDiscovery.FindAndIdentifyGpibInstruments(_gpibInterfaceName);
            Func<ISystemModelContent, bool> resourceMatchingPredicate = (content) => ContentMatchesInterfaceName(content, _gpibInterfaceName);
            // Refreshes the system and reports whether any GPIB resource now sits on the cached
            // interface.
            Func<Task<bool>> findMatchingDeviceResources = () => FindMatchingGpibResourcesAsync(host, systemUniqueId, resourceMatchingPredicate);

            var model = new VisaIdentifyGpibInstrumentViewModel(gpibLabel, LocalizedStrings.IdentifyGpibInterfaceWarning, host, refreshDeviceExternally, findMatchingDeviceResources, systemUniqueId);
            _identifyInstrumentDialogStrategy.ShowIdentifyGpibInstrumentDialog(model, LocalizedStrings.IdentifyInstrumentTitle, site);
        }

        public bool CanIdentifySerial(ISystemModelContent discoveryContent)
        {
            if (discoveryContent is null || !_hardwareDiscovery.IsValid)
                return false;

            return VisaSystemManagementUtilities.IsVisaInstalled(discoveryContent);
        }

        public bool ShouldShowIdentifySerialButton(ISystemModelContent discoveryContent)
        {
            if (discoveryContent is null)
                return false;

            // The button shows when an enabled serial interface exists, or when VISA is not
            // installed on that content.
            return GetSerialInterfaces(discoveryContent).Any() || !VisaSystemManagementUtilities.IsVisaInstalled(discoveryContent);
        }

        public void IdentifySerial(ISystemModelContent discoveryContent, DocumentEditSite site)
        {
            if (discoveryContent is null)
                return;

            var host = discoveryContent.Curator.Host;
            var portLocationLabel = GetLabelFromAncestorPathForContent(discoveryContent);
            // Only interfaces with a port binding and a baud rate are offered, in the order
            // GetOrderedSerialInterfaces gives.
            var interfaces = SerialInterfaceCommandContentServiceBase.GetOrderedSerialInterfaces(GetSerialInterfaces(discoveryContent));
            var model = new VisaIdentifySerialInstrumentViewModel(interfaces, portLocationLabel, host, _hardwareDiscovery);

            _identifyInstrumentDialogStrategy.ShowIdentifySerialInstrumentDialog(model, LocalizedStrings.IdentifyInstrumentTitle, site);
        }

        public bool CanRefreshIdentityGpib(ISystemModelContent discoveryContent)
        {
            if (discoveryContent is null || !_hardwareDiscovery.IsValid)
                return false;

            return VisaSystemManagementUtilities.IsVisaInstalled(discoveryContent);
        }

        public void RefreshIdentityGpib(ISystemModelContent discoveryContent, DocumentEditSite site)
        {
            if (discoveryContent is null)
                return;

            var host = discoveryContent.Curator.Host;
            var resourceName = discoveryContent.GetValue<string>(VisaSymbols.VisaResourceName);
            // The interface is derived from the resource name's board prefix. The match predicate
            // below needs the exact resource name, so only that one instrument counts as found.
            Func<int> refreshDeviceExternally = () => _hardwareDiscovery.IdentifyGpibInstrument(GetInterfaceNameForResource(resourceName), resourceName);
            Func<ISystemModelContent, bool> resourceMatchingPredicate = (content) => ContentMatchesResourceName(content, resourceName);
            var systemUniqueId = discoveryContent.GetPersistentSystemIdForContent();
            Func<Task<bool>> findMatchingDeviceResources = () => FindMatchingGpibResourcesAsync(host, systemUniqueId, resourceMatchingPredicate);

            var model = new VisaIdentifyGpibInstrumentViewModel(resourceName, LocalizedStrings.IdentifyGpibInstrumentWarning, host, refreshDeviceExternally, findMatchingDeviceResources, systemUniqueId);

            _identifyInstrumentDialogStrategy.ShowIdentifyGpibInstrumentDialog(model, LocalizedStrings.RefreshIdentityTitle, site);
        }

        public bool CanRefreshIdentitySerial(ISystemModelContent discoveryContent)
        {
            if (discoveryContent is null || !_hardwareDiscovery.IsValid)
                return false;

            var host = discoveryContent.Curator.Host;
            var resourceName = discoveryContent.GetValue<string>(VisaSymbols.VisaResourceName);
            // Looks up the discovered serial port by system id and VISA resource name, caching it
            // for RefreshIdentitySerial. No match disables the command.
            var discoveryAddress = new DiscoveryAddress(discoveryContent.GetPersistentSystemIdForContent(), resourceName);
            var discoveryCatalog = host.GetSharedExportedValue<IDiscoveryCatalog>();
            _serialPortContent = discoveryCatalog.FindDiscoveredContent(discoveryAddress);

            return _serialPortContent is not null && VisaSystemManagementUtilities.IsVisaInstalled(_serialPortContent);
        }

        public void RefreshIdentitySerial(ISystemModelContent discoveryContent, DocumentEditSite site)
        {
            if (discoveryContent is null)
                return;

            var host = discoveryContent.Curator.Host;

            // Only the cached port content goes to the view model; discoveryContent supplies just
            // the host.
            var model = new VisaIdentifySerialInstrumentViewModel(_serialPortContent, host, _hardwareDiscovery);

            _identifyInstrumentDialogStrategy.ShowIdentifySerialInstrumentDialog(model, LocalizedStrings.RefreshIdentityTitle, site);
        }

        private static IEnumerable<ISystemModelContent> GetSerialInterfaces(ISystemModelContent discoveryContent)
        {
            // Searches the content itself and all its descendants; an interface counts as enabled
            // only with both a serial port binding and a baud rate set.
            var serialInterfaces = discoveryContent.SelfAndDescendantContent.OfKind<SerialInterfaceKind>();
            var enabledSerialInterfaces = serialInterfaces.Where(c => VisaSystemManagementUtilities.SerialPortBindingIsSet(c) && c.IsValueSet(VisaSymbols.BaudRate));
            return enabledSerialInterfaces;
        }

        private static ISystemModelContent FindGpibControllerContent(ISystemModelContent diagramContent)
        {
            // Returns the nearest of self or ancestors whose hardware alias starts with "GPIB" and
            // which is not the system controller, or null.
            return diagramContent?.SelfAndAncestorContent.FirstOrDefault(c => c.CheckValue(DiscoverySymbols.HardwareAlias, x => x.StartsWith("GPIB")) && !c.IsSystemController());
        }

        private static string GetLabelFromAncestorPathForContent(ISystemModelContent content)
        {
            // Ancestors without a hardware alias are skipped.
            var path = content.AncestorContent.Where(c => c.IsValueSet(DiscoverySymbols.HardwareAlias))
                              .Select(c => c.GetValue<string>(DiscoverySymbols.HardwareAlias));

            // The order is reversed before joining. Ancestors with aliases A then B give "B \ A".
            return string.Join(" \\ ", path.Reverse());
        }

        private static async Task<bool> FindMatchingGpibResourcesAsync(ICompositionHost host, string systemUniqueName, Func<ISystemModelContent, bool> resourceMatchingPredicate)
        {
            // Awaits a rediscovery of the whole system, then checks the returned diagram's GPIB
            // resources against the predicate.
            var diagram = await host.GetSharedExportedValue<IDiscoveryManager>()
                                    .RefreshSystemAsync(systemUniqueName);

            return diagram.OfKind<VisaGpibResourceKind>().Any(resourceMatchingPredicate);
        }

        private static bool ContentMatchesInterfaceName(ISystemModelContent content, string name)
        {
            // True when the resource's board prefix plus "::INTFC" equals the given interface
            // name.
            return content.CheckValue(VisaSymbols.VisaResourceName, v => GetInterfaceNameForResource(v) == name);
        }

        private static bool ContentMatchesResourceName(ISystemModelContent content, string name)
        {
            return content.CheckValue(VisaSymbols.VisaResourceName, v => v == name);
        }

        private static string GetInterfaceNameForResource(string resourceName)
        {
            // The prefix before the first colon names the board, so a resource such as
            // "GPIB0::5::ALRIREN" maps to "GPIB0::INTFC". With no colon the result is empty, which
            // matches no interface name built in CanIdentifyGpib.
            var indexOfColon = resourceName.IndexOf(":");
            if (indexOfColon <= -1)
                return string.Empty;

            // Appends the same "::INTFC" suffix that CanIdentifyGpib builds, so the two names
            // compare equal.
            return resourceName.Substring(0, indexOfColon) + "::INTFC";
        }
    }
}
