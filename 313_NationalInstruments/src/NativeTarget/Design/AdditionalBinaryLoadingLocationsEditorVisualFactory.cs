/*
 * Creates and wires the path editor for a configuration pane. `CreateVisual` wraps a new editor
 * control in a `ShellContentControl`. `Attach` builds a view model from the native application
 * subtype properties found through the command's parameter and binds it as the control's
 * `DataContext`. `Detach` removes that view model's observers and clears the binding.
 * `GetEditorControl` expects the visual to be a label container wrapping that content control.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.MocCommon.Components.Design;
using NationalInstruments.NativeTarget.SourceModel;
using NationalInstruments.Shell;

namespace NationalInstruments.NativeTarget.Design
{
    internal class AdditionalBinaryLoadingLocationsEditorVisualFactory : VisualFactory
    {
        /// <summary>
        /// Shared factory instance, created on the first read of `ForConfigurationPane`.
        /// </summary>
        private static readonly Lazy<AdditionalBinaryLoadingLocationsEditorVisualFactory> _forConfigurationPaneInstance
            = new(() => new AdditionalBinaryLoadingLocationsEditorVisualFactory());

        public static ICommandVisualFactory ForConfigurationPane => _forConfigurationPaneInstance.Value;

        public AdditionalBinaryLoadingLocationsEditorVisualFactory()
        {
            // The factory creates a label for the editor, oriented vertically.
            CreateLabel = true;
            LabelOrientation = Orientation.Vertical;
        }

        protected override PlatformVisual CreateVisual()
        {
            var shellContentControl = new ShellContentControl
            {
                Content = new AdditionalBinaryLoadingLocationsEditorControl()
            };

            return shellContentControl;
        }

        public override void Attach(ICommandEx command, PlatformVisual visual, ICommandAttachContext context)
        {
            AdditionalBinaryLoadingLocationsEditorControl editorControl = GetEditorControl(visual);

            var shellCommandInstance = command as ShellCommandInstance;
            // If the parameter is not a configuration view model, or its subtype properties are
            // not native application properties, `applicationProperties` is null and the view
            // model constructor's argument check rejects it.
            var configurationViewModel = shellCommandInstance.CommandParameter as ComponentConfigurationViewModel;
            var applicationProperties =
                configurationViewModel?.ComponentConfiguration
                    ?.ComponentSubtypeProperties as NativeApplicationComponentSubtypeProperties;
            var editorViewModel = new AdditionalBinaryLoadingLocationsEditorViewModel(applicationProperties);
            editorViewModel.BindToView(editorControl);

            base.Attach(command, visual, context);
        }

        public override void Detach(PlatformVisual visual)
        {
            AdditionalBinaryLoadingLocationsEditorControl editorControl = GetEditorControl(visual);
            if (editorControl != null)
            {
                // Unhooks model and item observers before dropping the data context, so the
                // detached editor stops syncing.
                editorControl.ViewModel?.RemoveObservers();
                editorControl.DataContext = null;
            }

            base.Detach(visual);
        }

        private AdditionalBinaryLoadingLocationsEditorControl GetEditorControl(PlatformVisual visual)
        {
            // Unwraps the label container, then the content control from `CreateVisual`, to reach
            // the editor. The casts throw if the visual has another shape.
            var labelContainer = (ConfigurationPaneLabelContainer)visual.AsFrameworkElement;
            var shellContentControl = (ShellContentControl)labelContainer.Control;
            return (AdditionalBinaryLoadingLocationsEditorControl)shellContentControl.Content;
        }
    }
}
