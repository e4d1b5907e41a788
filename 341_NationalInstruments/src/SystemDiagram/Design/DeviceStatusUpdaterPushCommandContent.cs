/*
 * Adds a checkbox for turning the network device status updater on or off to the configuration
 * pane of system diagram documents. CreateCommandContentForDocument places the command in the
 * collapsed Troubleshooting group. The can-execute handler syncs the checkbox with the
 * definition's DeviceStatusUpdaterEnabled flag, and the execute handler writes the checkbox state
 * back inside a user transaction. Both handlers find the SystemDesignDefinition through
 * GetSystemDesignDefinition.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.Restricted.SystemDesigner.Resources;
using NationalInstruments.Restricted.SystemDiagram.Design;
using NationalInstruments.Restricted.SystemDiagram.SourceModel;
using NationalInstruments.Shell;
using NationalInstruments.SourceModel;
using NationalInstruments.SystemDiagram.SourceModel;
using NationalInstruments.SystemModel.Envoys;

namespace NationalInstruments.SystemDiagram.Design
{
    /// <summary>
    /// Exported as push command content and bound to the system diagram and system management
    /// definition keywords.
    /// </summary>
    [ExportPushCommandContent]
    [BindsToKeyword("NationalInstruments.SystemDesigner.SystemDiagram.SystemDiagramDefinition")]
    [BindsToKeyword("SystemManagementDefinition")]
    internal sealed class DeviceStatusUpdaterPushCommandContent : PushCommandContent
    {
        /// <summary>
        /// The command itself is bound to the live-system and system-design definition keywords.
        /// Its help ID uses the "SystemDiagramCommands" prefix.
        /// </summary>
        public static readonly ICommandEx EnableNetworkDeviceUpdater = new ShellRelayCommand(
            OnToggleNetworkDeviceUpdater, CanToggleNetworkDeviceUpdater) 
            {
                UniqueId = ContextHelpHelper.CreateCommandHelpId("SystemDiagramCommands", nameof(EnableNetworkDeviceUpdater)),
                LabelTitle = LocalizedStrings.SystemDiagramCommands_EnableNetworkDeviceUpdater,
                BindsToKeywords = new []{ LiveSystemDefinition.ModelDefinitionTypeKeyword, SystemDesignDefinition.ModelDefinitionTypeKeyword},
            };

        /// <summary>
        /// The base content is added first. The checkbox is added only for SystemDiagramDocument,
        /// and other documents get only the base content.
        /// </summary>
        public override void CreateCommandContentForDocument(ICommandPresentationContext context, Document document)
        {
            base.CreateCommandContentForDocument(context, document);

            if (document is SystemDiagramDocument)
            {
                using (context.AddConfigurationPaneContent())
                {
                    using (context.AddGroup(TroubleshootingCommands.Group, CategoryLayoutFactory.ForConfigurationPaneCollapsed))
                    {
                        context.Add(EnableNetworkDeviceUpdater, CheckBoxFactory.ForConfigurationPane);
                    }
                }
            }
        }
        /// <summary>
        /// The change is wrapped in a user transaction on the definition's transaction manager. A
        /// null IsChecked is stored as false.
        /// </summary>
        private static void OnToggleNetworkDeviceUpdater(
            ICommandParameter parameter,
            [SuppressMessage("Microsoft.Design", "CA1062:InvalidOperationException", Justification = "We need a composition host and site.")]
            Composition.ICompositionHost host,
            DocumentEditSite site)
        {
            var checkBoxParameter = (CheckableCommandParameter)parameter;
            var systemDefinition = GetSystemDesignDefinition(site);
            TransactionManagerExtensions.TransactUser(systemDefinition.TransactionManager, "Toggle enable hardware matching", () =>
            {
                systemDefinition.DeviceStatusUpdaterEnabled = checkBoxParameter.IsChecked.GetValueOrDefault();
            });
        }

        /// <summary>
        /// Also pushes the current flag into the checkbox, so the UI reflects the definition.
        /// Returns false, which disables the command, when no definition is found, and the checkbox
        /// then shows unchecked.
        /// </summary>
        private static bool CanToggleNetworkDeviceUpdater(ICommandParameter parameter, Composition.ICompositionHost host, DocumentEditSite site)
        {
            var checkboxParameter = (CheckableCommandParameter)parameter;
            var systemDefinition = GetSystemDesignDefinition(site);
            checkboxParameter.IsChecked = systemDefinition?.DeviceStatusUpdaterEnabled ?? false;

            return systemDefinition != null;
        }

        /// <summary>
        /// Casts the open SystemDesignDocument's definition directly. For any other active
        /// document, it falls back to a project-wide search through the document's envoy, which may
        /// return null.
        /// </summary>
        private static SystemDesignDefinition? GetSystemDesignDefinition(DocumentEditSite site)
        {
            if (site.ActiveDocument is SystemDesignDocument document)
            {
                return (SystemDesignDefinition)document.Definition;
            }
            
            //When the document is not currently open, the definition will be null and we will have to find it from envoy.
            return EnvoyManagementUtilities.FindSystemDiagramDefinition(site.ActiveDocument.Envoy.Project);
        }
    }
}
