/*
 * Adds one command to the shell's ribbon and context menus that starts an external front-panel
 * executable for a selected oscilloscope device, and registers this plug-in's diagram namespace
 * schema and palette metadata for several PXI oscilloscope models. The shell calls the
 * create-content overrides, which offer the command only when every selected system item is one of
 * three scope module kinds. When the shell evaluates the command, the can-execute check and the
 * launch handler each read the first selected discovery item's hardware alias. The executable's
 * folder is read from the 32-bit registry view, and the alias is passed to it as a "/device:"
 * argument. The schema and the display-info classes are attribute-driven and hold no state.
 */
using System;
using System.Linq;
using System.Reflection;
using NationalInstruments.Shell;
using NationalInstruments.Controls.Shell;
using System.ComponentModel.Composition;
using NationalInstruments.SoftFrontPanel.Design;
using NationalInstruments.Core;
using System.Collections.Generic;
using NationalInstruments.SystemManagement;
using NationalInstruments.SourceModel;
using Microsoft.Win32;
using NationalInstruments.SourceModel.Persistence;
using NationalInstruments.DynamicProperties;
using NationalInstruments.MetaDiagram.SourceModel;
using NationalInstruments.MetaDiagram.Design;
using NationalInstruments.SourceModel.Design.Core;
using NationalInstruments.SystemDesigner;
using NationalInstruments.Core.Design;
using NationalInstruments.SystemDiagram.Design;
using NationalInstruments.SystemDiagram.SourceModel;
using System.Diagnostics;
using System.Globalization;
using NationalInstruments.Core.IO;
using System.ComponentModel;
using NationalInstruments.Scope.SystemDesign.plugin.SystemModel;

namespace NationalInstruments.Scope.SystemDesign.plugin.SystemDiagram
{
    #region ScopePushCommandContent

    /// <summary>
    /// Defines the class that adds system-specific commands to the shell.
    /// </summary>
    [ExportPushCommandContent, BindsToKeyword("StudioWindow")]
    internal class ScopePushCommandContent : PushCommandContent
    {
        private const double ConfigurationCommandWeight = 0.06;
        /// <summary>
        /// A single static command is shared by every selection and menu; its delegates are the
        /// launch and can-launch methods below, and with multiple selection off it is meant to act
        /// on one device at a time.
        /// </summary>
        internal static readonly ShellSelectionRelayCommand LaunchLaunchSoftFrontPanelCommand = new ShellSelectionRelayCommand(LaunchLaunchSoftFrontPanel, CanLaunchLaunchSoftFrontPanel) { UniqueId = "Scope:LaunchLaunchSoftFrontPanelCommand", LargeImageSource = ResourceHelpers.LoadBitmapImage(new Uri("pack://application:,,,/NationalInstruments.Scope.SystemDesign.plugin;component/ScopeSFP_32x32.png")), LabelTitle = LocalizedStrings.Launch_Soft_Front_Panel, UIType = "button", SupportsMultipleSelection = false };
        /// <inheritdoc />
        public override void CreateCommandContentForElement(ICommandPresentationContext context)
        {
            // The base content is created first, then the scope command is appended, so the base
            // class's commands keep their place ahead of it.
            base.CreateCommandContentForElement(context);
            CreateCommandContent(context, forContextMenu: false);
        }

        /// <inheritdoc />
        public override void CreateCommandContentForSelection(ICommandPresentationContext context)
        {
            // Selection content follows the same order as element content: base commands first,
            // then the scope command, never for a context menu.
            base.CreateCommandContentForSelection(context);
            CreateCommandContent(context, forContextMenu: false);
        }
        /// <inheritdoc />
        public override void CreateContextMenuContent(ICommandPresentationContext context, PlatformVisual sourceVisual)
        {
            // Base menu items come first; the scope command is only added when the menu is raised
            // from a system document view.
            base.CreateContextMenuContent(context, sourceVisual);
            // The "as" cast yields null for any other kind of context, so such menus get only the
            // base content.
            CreateContextMenuRoutedEventArgs contextMenuArgs = context as CreateContextMenuRoutedEventArgs;
            if (contextMenuArgs != null && contextMenuArgs.ViewModelSource is ISystemDocumentContentViewModel)
            {
                // The true flag tells the shared helper to build the command for a context menu
                // instead of the ribbon.
                CreateCommandContent(context, true);
            }
        }
        
        private void CreateCommandContent(ICommandPresentationContext context, bool forContextMenu)
        {
            // The selected view models are reduced to their system model contents, and the kind
            // checks below run against those.
            var selectedContents = SystemDiagramCommandHelpers.GetSelectedSystemModelContents(context.Selection);
            // With nothing selected, no command is offered at all.
            if (!selectedContents.Any())
            {
                return;
            }
            else if (selectedContents.All(sc => sc.IsKind<ScopePxiModuleKind>()))
            {
                // Each check needs every selected item to be of that one kind, so a selection that
                // mixes PXI, device and desktop modules gets no command.
                SoftFrontPanelUtilities.CreateSoftFrontPanelCommandContent(context, new ICommandEx[] { LaunchLaunchSoftFrontPanelCommand }, forContextMenu);
            }
            // This is a separate if and not an else-if, so it is evaluated even after the PXI
            // branch has added the command.
            if (selectedContents.All(sc => sc.IsKind<ScopeDeviceModuleKind>()))
            {
                SoftFrontPanelUtilities.CreateSoftFrontPanelCommandContent(context, new ICommandEx[] { LaunchLaunchSoftFrontPanelCommand }, forContextMenu);
            }
            if (selectedContents.All(sc => sc.IsKind<ScopeDesktopModuleKind>()))
            {
                SoftFrontPanelUtilities.CreateSoftFrontPanelCommandContent(context, new ICommandEx[] { LaunchLaunchSoftFrontPanelCommand }, forContextMenu);
            }
        }

        /// <summary>
        /// The result may be null or empty when the registry key or value is missing; the
        /// can-launch check then fails the file-exists test, which disables the command.
        /// </summary>
        private static string GetLaunchSoftFrontPanelExecutablePath()
        {

            // Registry32 makes a 64-bit process read the 32-bit view of the local machine hive,
            // where the stored path value is looked up.
            return ResolveExecutable(RegistryHive.LocalMachine, RegistryView.Registry32,"SOFTWARE\\National Instruments\\NI-SCOPE\\SFP","Path","NI-SCOPE Soft Front Panel.exe");
        }

        /// <summary>
        /// Only the first discovery content in the selection is used. Nothing happens if it lacks a
        /// hardware alias, and the executable's existence is not checked again here.
        /// </summary>
        private static void LaunchLaunchSoftFrontPanel(ICommandParameter parameter, IEnumerable<IViewModel> selection, Composition.ICompositionHost host, DocumentEditSite site)
        {
            string commandLine;
            IEnumerable<ISystemModelContent> discoveryContents = SystemDiagramCommandHelpers.FindSelectedDiscoveryContents(selection);
            ISystemModelContent modelContent = discoveryContents.FirstOrDefault();
            if (modelContent != null && TryGetLaunchSoftFrontPanelArguments(modelContent, out commandLine))
            {
                // UseShellExecute false starts the file directly as a process, and the window is
                // requested maximized.
                ProcessStartInfo processStartInfo = new ProcessStartInfo()
                {
                    FileName = GetLaunchSoftFrontPanelExecutablePath(),
                    WindowStyle = ProcessWindowStyle.Maximized,
                    UseShellExecute = false,
                    Arguments = commandLine
                };
                // Start failures of type Win32Exception are swallowed inside LaunchProcess, so a
                // failed launch shows no error.
                LaunchProcess(processStartInfo);
            }
        }

        /// <summary>
        /// The command is enabled only when three conditions hold: a discovery content is selected,
        /// the resolved executable exists on disk, and that content yields launch arguments.
        /// </summary>
        private static bool CanLaunchLaunchSoftFrontPanel(ICommandParameter parameter, IEnumerable<IViewModel> selection, Composition.ICompositionHost host, DocumentEditSite site)
        {
            IEnumerable<ISystemModelContent> discoveryContents = SystemDiagramCommandHelpers.FindSelectedDiscoveryContents(selection);
            ISystemModelContent modelContent = discoveryContents.FirstOrDefault();
            // The null check comes first, so the registry and file system are not touched when
            // nothing suitable is selected.
            if (modelContent == null 
                || !LongPathFile.Exists(GetLaunchSoftFrontPanelExecutablePath()))
            {
                return false;
            }
            // The argument text is discarded; only whether it could be built matters here.
            string s;
            return TryGetLaunchSoftFrontPanelArguments(modelContent, out s);
        }

        /// <summary>
        /// Builds the command line from the content's hardware alias. For an alias "Dev1" the
        /// result is "/device:Dev1", and on failure the result is an empty string with false
        /// returned.
        /// </summary>
        private static bool TryGetLaunchSoftFrontPanelArguments(ISystemModelContent content, out string arguments)
        {
            arguments = String.Empty;
            // Starting from true and and-ing in each lookup's result lets more lookups be chained;
            // currently the alias lookup is the only one.
            bool found = true;
            object hardwareAliasArgument = null;
            found &= TryGetHardwareAliasSymbol(content, out hardwareAliasArgument);
            if (found)
            {
                // Invariant culture keeps the formatted argument independent of the user's locale.
                arguments = String.Format(CultureInfo.InvariantCulture, "/device:{0}", hardwareAliasArgument);
            }
            return found;
        }

        /// <summary>
        /// Returns the registry value joined with the executable name, for example a stored folder
        /// "C:\Tools" and "app.exe" give "C:\Tools\app.exe". It returns empty when the key is
        /// missing and null when the value is missing, without joining.
        /// </summary>
        private static string ResolveExecutable(RegistryHive hive, RegistryView view, String key, String value, String executable)
        {
            string path;
            // Both keys are disposed by the using blocks after the value is read; OpenSubKey
            // returns null for a missing key rather than throwing.
            using (RegistryKey baseKey = RegistryKey.OpenBaseKey(hive, view))
            using (RegistryKey regKey = baseKey.OpenSubKey(key))
            {
                // The cast to string throws if the value exists but is stored as a non-string type
                // such as a DWORD.
                path = (regKey != null) ? (string)regKey.GetValue(value) : String.Empty;
            }
            // Combining is skipped when either part is empty, so a missing path is never turned
            // into a bare executable name.
            return (String.IsNullOrEmpty(path) || String.IsNullOrEmpty(executable)) ? path : LongPath.Combine(path, executable);
        }

        /// <summary>
        /// Only Win32Exception is caught, which is what Process.Start throws when the file cannot
        /// be found or started; other exceptions still propagate to the caller.
        /// </summary>
        private static void LaunchProcess(ProcessStartInfo processStartInfo)
        {
            try
            {
                Process.Start(processStartInfo);
            }
            catch (Win32Exception)
            {
            }
        }

        /// <summary>
        /// Wraps the content's typed string lookup into an object output, so callers get null and
        /// false when the hardware alias symbol is absent.
        /// </summary>
        private static bool TryGetHardwareAliasSymbol(ISystemModelContent content, out object value)
        {
            string symbolValue;
            if (content.TryGetValue(DiscoverySymbols.HardwareAlias, out symbolValue))
            {
                value = symbolValue;
                return true;
            }

            value = null;
            return false;
        }
    }
    #endregion
    #region ScopeSystemDesignpluginSystemDiagramNamespaceSchema

    ///<summary>
    /// ScopeSystemDesignpluginSystemDiagram language element definitions.
    ///</summary>
    [ParsableNamespaceSchema(ParsableNamespaceName, CurrentVersion)]
    [Foundation.Preserve(AllMembers = true)]
    [PartCreationPolicy(CreationPolicy.Shared)]
    public sealed class ScopeSystemDesignpluginSystemDiagramNamespaceSchema : NamespaceSchema
    {
        /// <summary>
        /// The schema's name.
        /// </summary>
        public const string ParsableNamespaceName = "http://www.ni.com/Scope.SystemDesign.plugin/SystemDiagram";

        /// <summary>
        /// The schema's layer name.
        /// </summary>
        public const string NamespaceSchemaLayerName = "http://www.ni.com/Scope.SystemDesign.plugin";


        /// <summary>
        /// The schema's version.
        /// </summary>
        public const string CurrentVersion = "5.1.0f0";

        /// <summary>
        /// Registers <see cref="ScopeSystemDesignpluginSystemDiagramNamespaceSchema"/>.
        /// </summary>
        public ScopeSystemDesignpluginSystemDiagramNamespaceSchema() : base( Assembly.GetExecutingAssembly())
        {
            // Version and oldest compatible version are both parsed from the same constant, so
            // they are always equal.
            this.Version = CurrentVersion.Parse();
            this.OldestCompatibleVersion = CurrentVersion.Parse();
        }

        /// <inheritdoc />
        public override string FeatureSetName
        {
            // The feature set name is localized, unlike the namespace and layer names, which are
            // fixed constants.
            get { return LocalizedStrings.ScopeSystemDesignpluginSystemDiagramFeatureName;}
        }

        /// <inheritdoc />
        public override string NamespaceName
        {
            // The namespace name is the same constant that is passed to the
            // ParsableNamespaceSchema attribute, so the attribute and the property cannot
            // disagree.
            get { return ParsableNamespaceName; }
        }

        /// <summary>
        /// The schema's layer name.
        /// </summary>
        public string  LayerName
        {
            // LayerName is a new property on this class, not an override, and returns the constant
            // layer identifier.
            get { return NamespaceSchemaLayerName; }
        }

    }

    #endregion
    #region NIPXI5105DisplayInfo

    ///<summary>
    /// Defines the PXI-5105 resource.
    ///</summary>
    [AddMetadataToCatalog(typeof(NIPXI5105DisplayInfo))]
    [WithPaletteDisplayInfoMetadata(typeof(NIPXI5105DisplayInfo), "NI_PXI_5105", Weight = 0.00, SmallIconPath = "pack://application:,,,/NationalInstruments.Scope.SystemDesign.plugin;component/ScopeModule_16x16.xml", ParentCategory=typeof(PxiOscilloscopesPaletteCategory), PaletteIconPath="pack://application:,,,/NationalInstruments.Scope.SystemDesign.plugin;component/ScopeModule_40x40.xml")]
    [WithDiagramIconsMetadata(SearchIconPath = "pack://application:,,,/NationalInstruments.Scope.SystemDesign.plugin;component/ScopeModule_40x40.xml", PartsViewIconPath = "pack://application:,,,/NationalInstruments.Scope.SystemDesign.plugin;component/ScopeModule_24x24.xml", IconViewIconPath = "pack://application:,,,/NationalInstruments.Scope.SystemDesign.plugin;component/ScopeModule_40x40.xml")]
    [WithContextHelpMetadata("PXI-5105", "Model")]
    [WithExampleIdentifierMetadata("{AA4CF9AB-1D4D-4CBF-BFF6-0209CFB58F02}")]
    public class NIPXI5105DisplayInfo : ICatalogMetadataAddendum<NIPXI5105CatalogItem>{}
    #endregion
    #region NIPXI5114DisplayInfo

    ///<summary>
    /// Defines the PXI-5114 resource.
    ///</summary>
    [AddMetadataToCatalog(typeof(NIPXI5114DisplayInfo))]
    [WithPaletteDisplayInfoMetadata(typeof(NIPXI5114DisplayInfo), "NI_PXI_5114", Weight = 0.01, SmallIconPath = "pack://application:,,,/NationalInstruments.Scope.SystemDesign.plugin;component/ScopeModule_16x16.xml", ParentCategory=typeof(PxiOscilloscopesPaletteCategory), PaletteIconPath="pack://application:,,,/NationalInstruments.Scope.SystemDesign.plugin;component/ScopeModule_40x40.xml")]
    [WithDiagramIconsMetadata(SearchIconPath = "pack://application:,,,/NationalInstruments.Scope.SystemDesign.plugin;component/ScopeModule_40x40.xml", PartsViewIconPath = "pack://application:,,,/NationalInstruments.Scope.SystemDesign.plugin;component/ScopeModule_24x24.xml", IconViewIconPath = "pack://application:,,,/NationalInstruments.Scope.SystemDesign.plugin;component/ScopeModule_40x40.xml")]
    [WithContextHelpMetadata("PXI-5114", "Model")]
    [WithExampleIdentifierMetadata("{AA4CF9AB-1D4D-4CBF-BFF6-0209CFB58F02}")]
    public class NIPXI5114DisplayInfo : ICatalogMetadataAddendum<NIPXI5114CatalogItem>{}
    #endregion
    #region NIPXI5122DisplayInfo

    ///<summary>
    /// Defines the PXI-5122 resource.
    ///</summary>
    [AddMetadataToCatalog(typeof(NIPXI5122DisplayInfo))]
    [WithPaletteDisplayInfoMetadata(typeof(NIPXI5122DisplayInfo), "NI_PXI_5122", Weight = 0.02, SmallIconPath = "pack://application:,,,/NationalInstruments.Scope.SystemDesign.plugin;component/ScopeModule_16x16.xml", ParentCategory=typeof(PxiOscilloscopesPaletteCategory), PaletteIconPath="pack://application:,,,/NationalInstruments.Scope.SystemDesign.plugin;component/ScopeModule_40x40.xml")]
    [WithDiagramIconsMetadata(SearchIconPath = "pack://application:,,,/NationalInstruments.Scope.SystemDesign.plugin;component/ScopeModule_40x40.xml", PartsViewIconPath = "pack://application:,,,/NationalInstruments.Scope.SystemDesign.plugin;component/ScopeModule_24x24.xml", IconViewIconPath = "pack://application:,,,/NationalInstruments.Scope.SystemDesign.plugin;component/ScopeModule_40x40.xml")]
    [WithContextHelpMetadata("PXI-5122", "Model")]
    [WithExampleIdentifierMetadata("{AA4CF9AB-1D4D-4CBF-BFF6-0209CFB58F02}")]
    public class NIPXI5122DisplayInfo : ICatalogMetadataAddendum<NIPXI5122CatalogItem>{}
    #endregion
    #region NIPXI5124DisplayInfo

    ///<summary>
    /// Defines the PXI-5124 resource.
    ///</summary>
    [AddMetadataToCatalog(typeof(NIPXI5124DisplayInfo))]
    [WithPaletteDisplayInfoMetadata(typeof(NIPXI5124DisplayInfo), "NI_PXI_5124", Weight = 0.03, SmallIconPath = "pack://application:,,,/NationalInstruments.Scope.SystemDesign.plugin;component/ScopeModule_16x16.xml", ParentCategory=typeof(PxiOscilloscopesPaletteCategory), PaletteIconPath="pack://application:,,,/NationalInstruments.Scope.SystemDesign.plugin;component/ScopeModule_40x40.xml")]
    [WithDiagramIconsMetadata(SearchIconPath = "pack://application:,,,/NationalInstruments.Scope.SystemDesign.plugin;component/ScopeModule_40x40.xml", PartsViewIconPath = "pack://application:,,,/NationalInstruments.Scope.SystemDesign.plugin;component/ScopeModule_24x24.xml", IconViewIconPath = "pack://application:,,,/NationalInstruments.Scope.SystemDesign.plugin;component/ScopeModule_40x40.xml")]
    [WithContextHelpMetadata("PXI-5124", "Model")]
    [WithExampleIdentifierMetadata("{AA4CF9AB-1D4D-4CBF-BFF6-0209CFB58F02}")]
    public class NIPXI5124DisplayInfo : ICatalogMetadataAddendum<NIPXI5124CatalogItem>{}
    #endregion
    #region NIPXI5142DisplayInfo

    ///<summary>
    /// Defines the PXI-5142 resource.
    ///</summary>
    [AddMetadataToCatalog(typeof(NIPXI5142DisplayInfo))]
    [WithPaletteDisplayInfoMetadata(typeof(NIPXI5142DisplayInfo), "NI_PXI_5142", Weight = 0.04, SmallIconPath = "pack://application:,,,/NationalInstruments.Scope.SystemDesign.plugin;component/ScopeModule_16x16.xml", ParentCategory=typeof(PxiOscilloscopesPaletteCategory), PaletteIconPath="pack://application:,,,/NationalInstruments.Scope.SystemDesign.plugin;component/ScopeModule_40x40.xml")]
    [WithDiagramIconsMetadata(SearchIconPath = "pack://application:,,,/NationalInstruments.Scope.SystemDesign.plugin;component/ScopeModule_40x40.xml", PartsViewIconPath = "pack://application:,,,/NationalInstruments.Scope.SystemDesign.plugin;component/ScopeModule_24x24.xml", IconViewIconPath = "pack://application:,,,/NationalInstruments.Scope.SystemDesign.plugin;component/ScopeModule_40x40.xml")]
    [WithContextHelpMetadata("PXI-5142", "Model")]
    [WithExampleIdentifierMetadata("{AA4CF9AB-1D4D-4CBF-BFF6-0209CFB58F02}")]
    public class NIPXI5142DisplayInfo : ICatalogMetadataAddendum<NIPXI5142CatalogItem>{}
    #endregion
}
