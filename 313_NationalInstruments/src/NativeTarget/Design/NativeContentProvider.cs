/*
 * Adds runtime-settings checkboxes to the configuration pane of component document editors, but
 * only for application components, and ties them to the native application's subtype properties.
 * CreateCommandContentForDocument chooses which commands appear and gives each one the in-edit
 * configuration view model as its parameter. Each Can handler copies the current property value
 * into the checkbox, and each Handle handler writes the new checked state back inside a
 * transaction. Both kinds of handler reach the properties through GetApplicationProperties.
 */
using NationalInstruments.Composition;
using NationalInstruments.Controls;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.MocCommon.Components;
using NationalInstruments.MocCommon.Components.Design;
using NationalInstruments.NativeTarget.Resources;
using NationalInstruments.NativeTarget.SourceModel;
using NationalInstruments.Shell;

namespace NationalInstruments.NativeTarget.Design;

/// <summary>
/// Content provider for native applications.
/// </summary>
[ExportPushCommandContent, BindsToKeyword("NationalInstruments.MocCommon.Components.Design.ComponentDocumentEditControl")] //$NON-NLS-1$
public class NativeContentProvider : PushCommandContent
{
    /// <summary>
    /// Every command's UniqueId starts with this prefix, so the group's id, for example, is
    /// "NI.NativeContentProvider:RuntimeGroup".
    /// </summary>
    private static readonly string _uniqueIdPrefix = "NI.NativeContentProvider:"; //$NON-NLS-1$

    /// <summary>
    /// Matched exactly against the target type reported for the document's envoy; any other value
    /// hides the Windows-only settings.
    /// </summary>
    private const string WindowsTarget = "Windows"; //$NON-NLS-1$
  
    /// <summary>
    /// Runtime group command.
    /// </summary>
    public static readonly ICommandEx RuntimeGroup = new Controls.Shell.ShellRelayCommand
    {
        LabelTitle = LocalizedStrings.Commands_RuntimeGroup,
        UniqueId = _uniqueIdPrefix + "RuntimeGroup", //$NON-NLS-1$
        Weight = 0.2f
    };

    /// <summary>
    /// Enable background execution warning command.
    /// </summary>
    public static readonly ICommandEx EnableBackgroundExecutionWarningCommand = 
        new Controls.Shell.ShellRelayCommand(
            HandleEnableBackgroundExecutionWarning,
            CanEnableBackgroundExecutionWarning)
        {
            LabelTitle = LocalizedStrings.Commands_EnableBackgroundExecutionWarning,
            UniqueId = _uniqueIdPrefix + "EnableBackgroundExecutionWarningCommand" //$NON-NLS-1$
        };

    /// <summary>
    /// Enable splash screen on launch command.
    /// </summary>
    public static readonly ICommandEx EnableSplashScreenOnLaunchCommand = 
        new Controls.Shell.ShellRelayCommand(
            HandleEnableSplashScreenOnLaunch,
            CanEnableSplashScreenOnLaunch)
        {
            LabelTitle = LocalizedStrings.Commands_EnableSplashScreenOnLaunch,
            UniqueId = _uniqueIdPrefix + "EnableSplashScreenOnLaunchCommand"  //$NON-NLS-1$
        };

    /// <summary>
    /// String list editor command for editing Additional Components list.
    /// </summary>
    public static readonly ICommandEx AdditionalBinaryLoadingLocationsEditorCommand = 
        new ShellRelayCommand(ShellDocumentCommandHelpers.HandleNoop)
        {
            LabelTitle = LocalizedStrings.AdditionalBinaryLoadingLocationsEditorCommand_ListTitle,
            UniqueId = _uniqueIdPrefix + "AdditionalBinaryLoadingLocationsEditor"  //$NON-NLS-1$
        };

    /// <inheritdoc />
    public override void CreateCommandContentForDocument(ICommandPresentationContext context, Document document)
    {
        // Base content is added first, so it appears even for documents that return early below.
        base.CreateCommandContentForDocument(context, document);
        // The null-conditional chain gives null when the document is not a ComponentDocument or a
        // view model is missing; null then differs from the application identifier, so the method
        // returns.
        var applicationProperties = (document as ComponentDocument)
            ?.ComponentEditorViewModel?.InEditConfigurationViewModel;
        if (applicationProperties?.ComponentConfiguration?.ComponentSubtypeIdentifier != ComponentEditor.SourceModel.ApplicationComponentSubtype.Identifier)
        {
            return; // No Runtime Settings for Library
        }

        // The group is opened inside the configuration pane content, and the two scopes are
        // disposed in reverse order: the group first, then the pane.
        using (ConfigurationPaneExtensions.AddConfigurationPaneContent(context))
        using (context.AddGroup(RuntimeGroup))
        {
            // Enable debugging is added for every application target, ahead of the Windows-only
            // entries.
            var enableDebugging = ComponentEditor.Design.ComponentCommands.EnableDebuggingCommand.SetParameter(applicationProperties);
            context.Add(enableDebugging, CheckBoxFactory.ForConfigurationPane);

            // Do not show Background Execution or Splash Screen for non Windows targets
            bool isWindowsTarget = ComponentEditor.SourceModel.ApplicationComponentSubtype.GetTargetType(document.Envoy) == WindowsTarget;
            // On a non-Windows target the runtime group ends up holding only the debugging
            // checkbox.
            if (isWindowsTarget)
            {
                var backgroundExecutionCheckBox = EnableBackgroundExecutionWarningCommand.SetParameter(applicationProperties);
                context.Add(backgroundExecutionCheckBox, CheckBoxFactory.ForConfigurationPane);

                var enableSplashScreen = EnableSplashScreenOnLaunchCommand.SetParameter(applicationProperties);
                context.Add(enableSplashScreen, CheckBoxFactory.ForConfigurationPane);

                // This command's handler is a no-op, so what this entry shows and does rests on
                // AdditionalBinaryLoadingLocationsEditorVisualFactory rather than on the command.
                var additionalBinaryLoadingLocationsEditor = AdditionalBinaryLoadingLocationsEditorCommand.SetParameter(applicationProperties);
                context.Add(additionalBinaryLoadingLocationsEditor, AdditionalBinaryLoadingLocationsEditorVisualFactory.ForConfigurationPane);
            }
        }
    }

    private static void HandleEnableBackgroundExecutionWarning(ICommandParameter parameter, ICompositionHost host,
        DocumentEditSite site)
    {
        // Only a checkable parameter carries a checked state to write back; any other parameter is
        // ignored.
        if (parameter is not CheckableCommandParameter)
        {
            return;
        }

        // Null when the parameter's configuration or subtype properties are missing, or when the
        // properties are not native application properties.
        var applicationProperties = GetApplicationProperties(parameter);
        if (applicationProperties is null)
        {
            return;
        }

        // The using disposes the transaction after Commit; if the assignment throws, the
        // transaction is disposed without being committed.
        using var transaction =
            applicationProperties.TransactionManager.BeginTransaction("Set enable background execution warning");
        // With no checked state on the parameter, the default false turns the warning off.
        applicationProperties.EnableBackgroundExecutionWarning = CheckableCommandParameter.IsCheckedOrDefault(parameter, false);
        transaction.Commit();
    }

    private static void HandleEnableSplashScreenOnLaunch(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
    {
        if (parameter is not CheckableCommandParameter)
        {
            return;
        }

        var applicationProperties = GetApplicationProperties(parameter);
        if (applicationProperties is null)
        {
            return;
        }

        using var transaction = applicationProperties.TransactionManager.BeginTransaction("Set enable splash screen");
        // Same pattern as the background warning: a parameter without a checked state turns the
        // splash screen off.
        applicationProperties.EnableSplashScreenOnLaunch = CheckableCommandParameter.IsCheckedOrDefault(parameter, false);
        transaction.Commit();
    }

    private static bool CanEnableBackgroundExecutionWarning(ICommandParameter parameter, ICompositionHost host,
        DocumentEditSite site)
    {
        var applicationProperties = GetApplicationProperties(parameter);
        if (applicationProperties is null)
        {
            return false;
        }
        
        // The Can handler also syncs the checkbox: each time it runs, it pushes the model's
        // current value into the parameter, so changes made elsewhere show up.
        CheckableCommandParameter.SetChecked(parameter, applicationProperties.EnableBackgroundExecutionWarning);
        return true;
    }

    private static bool CanEnableSplashScreenOnLaunch(ICommandParameter parameter, ICompositionHost host,
        DocumentEditSite site)
    {
        var applicationProperties = GetApplicationProperties(parameter);
        if (applicationProperties is null)
        {
            return false;
        }
        
        // Unlike the background warning, the splash screen checkbox is disabled while the active
        // document is locked.
        if (site.ActiveDocument.IsLocked)
        {
            return false;
        }

        CheckableCommandParameter.SetChecked(parameter, applicationProperties.EnableSplashScreenOnLaunch);
        return true;
    }

    /// <summary>
    /// A null Parameter gives null through the ?. chain, and subtype properties of another type
    /// give null through as. A non-null Parameter that is not a ComponentConfigurationViewModel
    /// makes the cast throw.
    /// </summary>
    private static NativeApplicationComponentSubtypeProperties GetApplicationProperties(ICommandParameter parameter) =>
        ((ComponentConfigurationViewModel)parameter.Parameter)?.ComponentConfiguration?.ComponentSubtypeProperties as
        NativeApplicationComponentSubtypeProperties;
}
