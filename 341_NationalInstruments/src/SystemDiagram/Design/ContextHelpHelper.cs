using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Xml;
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.Restricted.SystemDesigner.Resources;
using NationalInstruments.Controls.Shell;
using NationalInstruments.ContextualHelp;
using NationalInstruments.MetaDiagram.Design;
using NationalInstruments.MetaDiagram.SourceModel;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.PlatformFramework;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Envoys;
using NationalInstruments.SystemDiagram.SourceModel;
using NationalInstruments.SystemModel.Envoys;

namespace NationalInstruments.SystemDiagram.Design
{
    /// <summary>
    /// A static helper class to export help resources and commands.
    /// </summary>
    [StableApi()]
    public static class ContextHelpHelper
    {
        /// <summary>
        /// Built on first use, so the mapping XML files are read only when a help id is first
        /// created, and then only once for the process.
        /// </summary>
        private static readonly Lazy<ContextHelpMapper> _helpDictionaryMapper = new Lazy<ContextHelpMapper>();

        /// <summary>
        /// Id prefix used for the definition of the Category tags.
        /// </summary>
        public const string CategoryString = "CategoryDefinition";

        /// <summary>
        /// <see cref="ICommandEx"/> instance for  the User's Manual menu item.
        /// </summary>
        public static readonly ICommandEx UserManualCommand = new ShellSelectionRelayCommand(OnUserManualExecuted, CanExecuteUserManualCommand)
        {
            UniqueId = "NI.ShellCommands:UserManual",
            LabelTitle = LocalizedStrings.ContextHelp_UserManualCommandLabel,
            LargeImageSource = ResourceHelpers.LoadImage(typeof(PlatformFrameworkResourceKey), @"ContextHelp/Images/Manual_32x32.png"),
            UIType = "button",
            MultipleSelectionBehavior = MultipleSelectionSupport.FirstElementOnly,
        };

        /// <summary>
        /// <see cref="ICommandEx"/> instance for the Specifications menu item.
        /// </summary>
        public static readonly ICommandEx SpecsCommand = new ShellSelectionRelayCommand(OnSpecsExecuted, CanExecuteSpecsCommand)
        {
            UniqueId = "NI.ShellCommands:Specs",
            LabelTitle = LocalizedStrings.ContextHelp_SpecsCommandLabel,
            LargeImageSource = ResourceHelpers.LoadImage(typeof(PlatformFrameworkResourceKey), @"ContextHelp/Images/Specifications_32x32.png"),
            UIType = "button",
            MultipleSelectionBehavior = MultipleSelectionSupport.FirstElementOnly,
        };

        /// <summary>
        /// The domain for System Diagram help objects, used by ContextualHelp.dll
        /// </summary>
        public static readonly string DomainId = "NI.SystemDiagram";

        /// <summary>
        /// Returns null when the view model does not provide system content or the content is not
        /// rooted, so callers must treat null as "no help for this item".
        /// </summary>
        internal static string GetViewModelHelpId(IViewModel viewModel)
        {
            // From the viewModel we first need to get the systemModelContent to generate the
            // appropriate HelpIdInfo Service.
            var systemModelContent= (viewModel as NationalInstruments.MetaDiagram.SourceModel.IProvideSystemDocumentContent)?.SystemModelContent;

            if (systemModelContent == null)
            {
                return null;
            }
            var contextHelpIdInfo = GetContextHelpIdInfo(null, null, systemModelContent);

            if (contextHelpIdInfo == null)
            {
                return null;
            }

            // If the viewModel is attached to a view and context help is via mouse-over, we need to
            // first identify the context help id of where the user is currently hovering the mouse; it modifies the help id.
            return viewModel.View.IsEmpty
                ? contextHelpIdInfo.GetHelpId() 
                : contextHelpIdInfo.GetHelpId(UIPosition.GetCurrentMousePosition(viewModel.View));
        }

        /// <summary>
        /// Takes the first item whose id is neither null nor empty; ids later in the selection are
        /// never looked at, and an empty selection gives null.
        /// </summary>
        private static string GetFirstViewModelHelpId(IEnumerable<IViewModel> selection)
        {
            return selection.Select(GetViewModelHelpId).FirstOrDefault(id => !string.IsNullOrEmpty(id));
        }

        /// <summary>
        /// Hides the menu item as well as disabling it, so it only appears when the selection
        /// resolves to an id that has a manual link.
        /// </summary>
        private static bool CanExecuteUserManualCommand(ICommandParameter parameter, IEnumerable<IViewModel> selection,
            ICompositionHost host, DocumentEditSite site)
        {
            var id = GetFirstViewModelHelpId(selection);
            if ((id != null) && (HelpCommonHelpers.GetMoreHelpLink(id, host) != null))
            {
                parameter.Visible = true;
                return true;
            }
            parameter.Visible = false;
            return false;
        }

        private static void OnUserManualExecuted(ICommandParameter parameter, IEnumerable<IViewModel> selection,
            ICompositionHost host, DocumentEditSite site)
        {
            var id = GetFirstViewModelHelpId(selection);
            if (id != null)
            {
                // The link is looked up again here rather than reused from the can-execute check,
                // so it may be null if help content changed in between.
                HelpCommonHelpers.InvokeNIHelpLink(host, HelpCommonHelpers.GetMoreHelpLink(id, host));
            }
        }

        /// <summary>
        /// Same visibility rule as the manual command, but keyed on a specifications link.
        /// </summary>
        private static bool CanExecuteSpecsCommand(ICommandParameter parameter, IEnumerable<IViewModel> selection,
            ICompositionHost host, DocumentEditSite site)
        {
            var id = GetFirstViewModelHelpId(selection);
            if ((id != null) && (HelpCommonHelpers.GetSpecificationsLink(id, host) != null))
            {
                parameter.Visible = true;
                return true;
            }
            parameter.Visible = false;
            return false;
        }

        private static void OnSpecsExecuted(ICommandParameter parameter, IEnumerable<IViewModel> selection,
            ICompositionHost host, DocumentEditSite site)
        {
            var id = GetFirstViewModelHelpId(selection);
            if (id != null)
            {
                HelpCommonHelpers.InvokeNIHelpLink(host, HelpCommonHelpers.GetSpecificationsLink(id, host));
            }
        }

        /// <summary>
        /// Helper to create a new device routes command.
        /// </summary>
        public static ICommandEx GetDeviceRoutesCommand(string uniqueId)
        {
            return new ShellSelectionRelayCommand(ExecuteDeviceRoutes, CanExecuteDeviceRoutes)
            {
                LabelTitle = LocalizedStrings.DeviceRoutes,
                UniqueId = uniqueId,
                LargeImageSource = SystemDiagramCommandImages.DeviceRoutesLarge.Value,
                RequiredKeywords = OSInformation.WindowsKeyword.ToEnumerable(),
                MultipleSelectionBehavior = MultipleSelectionSupport.FirstElementOnly
            };
        }

        private static void ExecuteDeviceRoutes(
            ICommandParameter parameter,
            IEnumerable<IViewModel> selection,
            ICompositionHost host,
            DocumentEditSite site)
        {
            var model = SystemDiagramCommandHelpers.FindSelectedDiscoveryContents(selection).FirstOrDefault();
            if (model != null)
            {
                // Fire-and-forget: the launch is not awaited, so failures never reach the command
                // caller.
                LaunchApplicationAsync(host, model).IgnoreAwait();
            }
        }

        private static bool CanExecuteDeviceRoutes(
            ICommandParameter parameter,
            IEnumerable<IViewModel> selection,
            ICompositionHost host,
            DocumentEditSite site)
        {
            // Disabled while an earlier launch is still pending, which stops the user from
            // starting a second launch before the first completes.
            return NiMaxLauncherUtilities.IsInstalled && NiMaxLauncherUtilities.LastLaunch.IsCompleted;
        }

        private static async Task LaunchApplicationAsync(ICompositionHost host, ISystemModelContent content)
        {
            // When no argument can be formatted for the content, the fixed GUID argument is passed
            // instead; 5000 is passed through to the launcher unchanged.
            await NiMaxLauncherUtilities.LaunchApplicationAsync(await NiMaxLauncherUtilities.FormatMaxArgumentAsync(host, content)
                ?? "{445BED7A-A46D-419A-83AF-EB9A5F6E63ED}", 5000);
        }

        /// <summary>
        /// Creates an <see cref="IContextHelpInfoService"/> for the specified Id.
        /// </summary>
        /// <param name="domain">The domain for which the Id is defined.</param>
        /// <param name="id">The id of the HelpInfo to create.</param>
        /// <param name="mocName">The id of the MocName.</param>
        /// <param name="displayName">The display name of this help item.</param>
        /// <param name="differentiator">An additional differentiator looked up if the specified id is not found.</param>
        public static IContextHelpInfoService CreateContextHelpIdInfo(string domain, string id, string mocName, string displayName, string differentiator)
        {
            // Null or empty domain falls back to the System Diagram domain, which also decides the
            // key used for the legacy mapping lookup.
            if (string.IsNullOrEmpty(domain))
            {
                domain = DomainId;
            }

            // Handle legacy c series modules
            HelpIdMapping idMapping = _helpDictionaryMapper.Value.GetMapped(domain, id);
            string helpId;
            if (idMapping != null)
            {
                // A mapped entry replaces both domain and id, and its variant replaces the
                // caller's differentiator even when the variant is empty, which then drops
                // differentiated lookup.
                helpId = HelpCommonHelpers.CreateFullHelpId(idMapping.Domain, idMapping.Id, mocName);
                differentiator = idMapping.Variant;
            }
            else
            {
                helpId = HelpCommonHelpers.CreateFullHelpId(domain, id, mocName);
            }
            if (!string.IsNullOrEmpty(differentiator))
            {
                // If a differentiator is present, the help id can match either the base help id or the one that is differentiated.  
                // The differentiator helps find component-specific help files, such as c-series, or ethernet_pxi versions of a device.
                var differentiatorResolver = new HelpMetadataLocator(differentiator, (XmlReader reader) => reader.GetAttribute("subtype") == differentiator ? differentiator : null);
                return new DefaultContextHelpInfoService(helpId, displayName, true, differentiatorResolver);
            }
            return new DefaultContextHelpInfoService(helpId, displayName, true);
        }

        /// <summary>
        /// Returns an <see cref="IContextHelpInfoService"/> for a given content.
        /// </summary>
        public static IContextHelpInfoService GetContextHelpIdInfo(string? domain, string? mocName, ISystemModelContent content)
        {
            IContextHelpInfoService? contextHelpIdInfo = null;
            // Unrooted content gets no help service and the method returns null, despite the
            // non-nullable return type.
            if (content.IsRooted())
            {
                contextHelpIdInfo = ContextHelpService.GetContextHelpIdInfo(content, domain, mocName);
            }
            return contextHelpIdInfo;
        }

        /// <summary>
        /// Returns an <see cref="IContextHelpInfoService"/> for the content of a view model, or null when it has none.
        /// </summary>
        public static IContextHelpInfoService GetContextHelpIdInfo(this ISystemDocumentContentViewModel viewModel)
        {
            var content = viewModel.SystemModelContent;
            return content == null ? null : GetContextHelpIdInfo(null, null, content);
        }

        /// <summary>
        /// Returns an <see cref="IContextHelpInfoService"/> for a given envoy.
        /// </summary>
        public static IContextHelpInfoService GetContextHelpIdInfo(string? domain, string? mocName, Envoy envoy)
        {
            var systemModelFacade = envoy.FindSystemModelFacade();
            var content = systemModelFacade?.GetAssociatedContent(envoy);
            // Null when the envoy has no facade or no associated content.
            return content == null ? null : GetContextHelpIdInfo(domain, mocName, content);
        }

        internal static string GetPaletteHelpId(ContextHelpMetadata contextHelpMetadata, string? displayName, string defaultName)
        {
            // Without an explicit metadata id, the id comes from the default name with whitespace
            // removed, e.g. "Analog Input" becomes "AnalogInput" in the System Diagram domain.
            if (!string.IsNullOrEmpty(contextHelpMetadata?.Id))
            {
                return CreateContextHelpIdInfo(contextHelpMetadata.Domain, contextHelpMetadata.Id, contextHelpMetadata.Moc, displayName, contextHelpMetadata.Differentiator)
                    .GetHelpId();
            }
            return CreateContextHelpIdInfo(DomainId, StringUtilities.RemoveAllWhiteSpace(defaultName), string.Empty, string.Empty, string.Empty).GetHelpId();
        }

        internal static string GetPaletteHelpId(ISystemDiagramPaletteDisplayInfo displayInfo, string displayName, string defaultName)
        {
            // Both domain and id must be set; a palette entry with only one of them falls back to
            // the default name.
            if (!string.IsNullOrEmpty(displayInfo?.ContextHelpDomain) && !string.IsNullOrEmpty(displayInfo.ContextHelpId))
            {
                return CreateContextHelpIdInfo(displayInfo.ContextHelpDomain, displayInfo.ContextHelpId, displayInfo.ContextHelpMoc, displayName, displayInfo.ContextHelpDifferentiator)
                    .GetHelpId();
            }
            return CreateContextHelpIdInfo(DomainId, StringUtilities.RemoveAllWhiteSpace(defaultName), string.Empty, string.Empty, string.Empty).GetHelpId();
        }

        internal static IContextHelpDynamicContentService GetContextHelpDynamicContent(ISystemModelContent content)
        {
            if (content.IsRooted())
            {
                var propertyMapper = content.QueryService<IPropertyMapperService>().FirstOrDefault();
                if (propertyMapper?.DynamicContextHelpContent != null)
                {
                    var resourceNameAndValuePairs = new List<Tuple<object, object>>();
                    foreach (var prop in propertyMapper.DynamicContextHelpContent)
                    {
                        // Properties whose value cannot be read for this content are left out
                        // rather than failing the whole list; an empty list is still returned as a
                        // service.
                        if (prop.TryGetValue(content, out object propValue))
                        {
                            resourceNameAndValuePairs.Add(new Tuple<object, object>(prop.Label, propValue));
                        }
                    }
                    return new DefaultContextHelpDynamicContentService(resourceNameAndValuePairs);
                }
            }
            // Null both for unrooted content and when no property mapper supplies dynamic content.
            return null;
        }

        /// <summary>
        /// Returns an <see cref="IContextHelpDynamicContentService"/> for a given envoy.
        /// </summary>
        public static IContextHelpDynamicContentService GetContextHelpDynamicContent(Envoy envoy)
        {
            var content = envoy.GetAssociatedContent();
            return content == null ? null : GetContextHelpDynamicContent(content);
        }

        /// <summary>
        /// Returns the help id of the category definition for a given category name.
        /// </summary>
        /// <remarks>
        /// To compound a user friendly category name, we strip all whitespace out of a string. You
        /// can specify this help id in the Category element of the Component attributes, i.e. [Component(Category = "User Friendly Category")]
        /// </remarks>
        /// <param name="categoryName">The category name.</param>
        /// <returns>The help id that should be written in the source code</returns>
        public static string CategoryHelpId(string categoryName)
        {
            // Whitespace is stripped after validation, so a name made only of spaces passes the
            // check and gives an empty suffix.
            Verifier.VerifyArgumentIsNotNullOrEmpty(categoryName, "categoryName");

            // Strip all whitespace out of the category name.
            categoryName = StringUtilities.RemoveAllWhiteSpace(categoryName);
            // E.g. "User Friendly Category" yields the id built from "NI.SystemDiagram" and
            // "CategoryDefinition.UserFriendlyCategory".
            return HelpCommonHelpers.CreateFullHelpId(DomainId, CategoryString + '.' + categoryName);
        }

        /// <summary>
        /// Generates an appropriate help id for a command given an id.
        /// </summary>
        /// <param name="commandName">The name of the command.</param>
        public static string CreateCommandHelpId(string commandName)
        {
            return HelpCommonHelpers.CreateFullHelpId("NI.SystemDiagramRibbonCommand", StringUtilities.RemoveAllWhiteSpace(commandName));
        }

        /// <summary>
        /// Generates an appropriate help id for a command given a help domain and command Id.
        /// </summary>
        public static string CreateCommandHelpId(string domain, string commandId)
        {
            return HelpCommonHelpers.CreateFullHelpId(domain, StringUtilities.RemoveAllWhiteSpace(commandId));
        }

        /// <summary>
        /// Generates an appropriate help dummy  command given an Id.
        /// </summary>
        /// <param name="commandId">The id of the command.</param>
        public static ICommandEx CreateDummyCommandForHelpId(string commandId)
        {
            // The command does nothing when run; it exists only to carry a help id as its
            // UniqueId.
            var newRelayCommand = new ShellRelayCommand((something, somehtingelse, anotherthing) => { });
            newRelayCommand.UniqueId = CreateCommandHelpId("NI.SystemDiagramRibbonCommand", commandId);

            return newRelayCommand;
        }

        private sealed class DefaultContextHelpDynamicContentService : IContextHelpDynamicContentService
        {
            public DefaultContextHelpDynamicContentService(IEnumerable<Tuple<object, object>> resourceProperties)
            {
                ResourceProperties = resourceProperties;
            }

            public IEnumerable<Tuple<object, object>> ResourceProperties { get; }
        }
    }
}
