/*
 * Provides four shared build commands, one per place a build button appears, that all use the same
 * static CanBuild and StartBuild handlers. For each query, CanBuild gets the component command
 * service from the ComponentEditorViewModel carried by the command parameter and asks whether the
 * edit site can build. As a side effect of that query, it also refreshes the button's icon and
 * tooltip to match the answer. StartBuild fetches the same service and starts an asynchronous
 * build. Only the instance-level usage decides whether the icon is swapped.
 */
using System.Globalization;
using System.Windows;
using System.Windows.Media;
using NationalInstruments.Compiler;
using NationalInstruments.ComponentEditor.Resources;
using NationalInstruments.ComponentEditor.SourceModel;
using NationalInstruments.ContextualHelp;
using NationalInstruments.Core;
using NationalInstruments.Composition;
using NationalInstruments.Shell;

namespace NationalInstruments.ComponentEditor.Design
{
    /// <summary>
    /// Builds the current component.
    /// </summary>
    public class BuildComponentCommand : BaseComponentCommand
    {
        /// <summary>
        /// Command used for the toolbar, the command displays as <code>Build</code>.
        /// </summary>
        public static readonly BuildComponentCommand ForToolBarButton = new BuildComponentCommand(ComponentCommandUsage.ToolBarButton);

        /// <summary>
        /// Used for the build method dropdown button, the command displays as <code>Build</code>.
        /// </summary>
        public static readonly BuildComponentCommand ForToolBarDropDownChoice = new BuildComponentCommand(ComponentCommandUsage.ToolBarDropDownChoice);

        /// <summary>
        /// Command set up for the build section of the right rail
        /// </summary>
        public static readonly BuildComponentCommand ForRightRailBuildGroup = new BuildComponentCommand(ComponentCommandUsage.RightRailBuildGroup);

        /// <summary>
        /// Command set up for the default(-) section of the right rail.
        /// </summary>
        public static readonly BuildComponentCommand ForRightRailDefaultGroup = new BuildComponentCommand(ComponentCommandUsage.RightRailDefaultGroup);


        /// <summary>
        /// Private, so the four static fields are the only instances. The id takes the enum name,
        /// so ToolBarButton gives "NI.AppBuilder:ToolBarButtonBuildCommand", which keeps the four
        /// ids distinct.
        /// </summary>
        private BuildComponentCommand(ComponentCommandUsage usage)
            : base(StartBuild, CanBuild)
        {
            UniqueId = "NI.AppBuilder:" + usage + "BuildCommand";
            LabelTitle = Resources.LocalizedStrings.Commands_Build;

            _usage = usage;
        }

        /// <summary>
        /// A null site, parameter or parameter payload disables the command before any view model
        /// cast is attempted.
        /// </summary>
        private static bool CanBuild(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
       {
            
            if (site == null || parameter == null || parameter.Parameter == null)
                return false;

            var commandService = GetCommandService(parameter);
            // With no component definition, GetCommandService returns null and the null-coalescing
            // turns that into false, so the button shows its not-buildable state.
            bool result = commandService?.CanBuild(site) ?? false;
            // Icon and tooltip are reapplied on every CanBuild query, so they follow the build
            // state each time the shell re-queries the command.
            ApplyIcon(parameter, result);
            ApplyToolTip(parameter, result);
            return result;
        }

        private static void StartBuild(ICommandParameter parameter, ICompositionHost host, DocumentEditSite site)
        {
            Verifier.VerifyArgumentIsNotNull(parameter, "parameter");
            Verifier.VerifyArgumentIsNotNull(host, "host");
            Verifier.VerifyArgumentIsNotNull(site, "site");

            var commandService = GetCommandService(parameter);
            // The build task is not awaited: the handler returns as soon as the build starts, and
            // the task is passed to IgnoreAwait2 with the label "StartBuild".
            commandService.BuildComponentAsync(new ProgressToken(), site).IgnoreAwait2("StartBuild");
        }

        private static void ApplyIcon(ICommandParameter parameter, bool canBuild)
        {
            var command = parameter.AssociatedVisual?.Command as ShellCommandInstance;
            // Only the ToolBarButton and RightRailBuildGroup instances pass ShouldShowIcon, so the
            // drop-down choice and default right-rail entries keep the image they already have.
            if (((ShellCommandInstance)command)?.Command as BuildComponentCommand is BuildComponentCommand buildCommand && buildCommand.ShouldShowIcon)
            {
                parameter.SmallImageSource = GetImageSourceForCommand(canBuild);
            }
        }

        private static void ApplyToolTip(ICommandParameter parameter, bool canBuild)
        {
            var component = GetComponentEnvoy(parameter).GetSelfOrOwningComponentDefinition();
            var visual = PlatformVisual.CastToVisual(parameter.AssociatedVisual).AsFrameworkElement;
            if (visual is object && component is object)
            {
                // The component type's display name is inserted into whichever of the two
                // localized formats canBuild selects.
                var componentType = component.ComponentType.GetComponentDisplayName();
                InfoTipFramework.RemoveInfoTip((PlatformVisual)visual);
                visual.ToolTip = string.Format(CultureInfo.CurrentCulture, canBuild ? LocalizedStrings.Tooltip_BuildComponent : LocalizedStrings.Tooltip_CannotBuildComponent, componentType);
            }
        }

        private static ImageSource GetImageSourceForCommand(bool canBuild)
        {
            // The build icon and the not-buildable icon are loaded relative to the
            // ComponentCommands type's resources.
            var resource = canBuild ? "Resources/Build_16x16.png" : "Resources/NotBuildable_16x16.png";
            return ResourceHelpers.LoadBitmapImage(typeof(ComponentCommands), resource);
        }

        private bool ShouldShowIcon => _usage == ComponentCommandUsage.ToolBarButton || _usage == ComponentCommandUsage.RightRailBuildGroup;

        private readonly ComponentCommandUsage _usage;
    }
}
