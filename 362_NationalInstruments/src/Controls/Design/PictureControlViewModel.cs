/*
 * Design-time view model for the picture control. CreateView returns a plain PictureControl, and
 * SetProperty maps the model's Data, scroll-bar visibility, ZoomFactor and EraseFirst values onto
 * it, handing other properties to the base class. CreateCommandContent adds the zoom, erase and
 * scroll-bar commands to the configuration pane. After a run, OnRunFinished copies the runtime
 * control's image and scroll offsets onto the design-time control, so the editor keeps the state
 * the run ended in.
 */
using NationalInstruments;
using NationalInstruments.Controls;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.DynamicProperties;
using NationalInstruments.SourceModel;
using System.Windows;
using System.Windows.Controls;

namespace NationalInstruments.Controls.Design
{
    /// <summary>
    /// PictureControlViewModel provides the design-time functionality for the PictureControl control.
    /// </summary>
    public class PictureControlViewModel : NationalInstruments.PanelCommon.Design.PanelControlViewModel
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="model">The model.</param>
        public PictureControlViewModel(NationalInstruments.SourceModel.Element model) : base(model)
        {
        }

        /// <inheritdoc/>
        public override object CreateView()
        {
            return new PictureControl();
        }

        /// <inheritdoc/>
        public override void OnRunFinished(PlatformVisual runtimeVisual)
        {
            // Base handling runs first, before state is copied from the runtime visual.
            base.OnRunFinished(runtimeVisual);
            // Both casts use as, so either reference is null when its element is not a
            // PictureControl.
            var runtimePictureControl = runtimeVisual.AsFrameworkElement as Controls.PictureControl;
            var adaptedElement = ProxiedElement as Controls.PictureControl;
            // The runtime control's image source is carried over to the design-time element.
            PictureImageSourceBehavior.UpdatePictureControlImageSource(adaptedElement, runtimePictureControl);
            // Copy the scroll offsets of the runtime control to the design-time control.
            RuntimeAttachedBehaviors.SetVerticalScrollOffset(adaptedElement, RuntimeAttachedBehaviors.GetVerticalScrollOffset(runtimePictureControl));
            RuntimeAttachedBehaviors.SetHorizontalScrollOffset(adaptedElement, RuntimeAttachedBehaviors.GetHorizontalScrollOffset(runtimePictureControl));
        }

        /// <inheritdoc/>
        protected override void SetProperty(NationalInstruments.DynamicProperties.PropertySymbol identifier, object value)
        {
            var pictureControl = ProxiedElement as PictureControl;
            switch (identifier.Name)
            {
                case "Data":
                    {
                        pictureControl.Data = (string)value;
                        break;
                    }
                case "HorizontalScrollBarVisibility":
                    {
                        // The model stores a source-model scroll-bar enum, and the helper maps it
                        // to the value the control takes.
                        pictureControl.HorizontalScrollBarVisibility = ScrollBarVisibilityHelper.GetScrollBarVisibility((SMScrollBarVisibility)value);
                        break;
                    }
                case "VerticalScrollBarVisibility":
                    {
                        pictureControl.VerticalScrollBarVisibility = ScrollBarVisibilityHelper.GetScrollBarVisibility((SMScrollBarVisibility)value);
                        break;
                    }
                case "ZoomFactor":
                    {
                        // Unboxing needs a boxed double; a boxed int here would throw
                        // InvalidCastException.
                        pictureControl.ZoomFactor = (double)value;
                        break;
                    }
                case "EraseFirst":
                    {
                        pictureControl.EraseFirst = (bool)value;
                        break;
                    }
                default:
                {
                    base.SetProperty(identifier, value);
                    break;
                }
            }
        }
        /// <inheritdoc/>
        public override void CreateCommandContent(NationalInstruments.Core.ICommandPresentationContext context)
        {
            // Base command content is added before the configuration pane entries below.
            base.CreateCommandContent(context);

            using (context.AddConfigurationPaneContent())
            {
                // Zoom factor and erase-first use the default presentation in the behavior group.
                using (context.AddGroup(ConfigurationPaneCommands.BehaviorGroupCommand))
                {
                    context.Add(PictureControlCommands.ZoomFactorCommand);
                    context.Add(PictureControlCommands.EraseFirstCommand);
                }
                using (context.AddGroup(ConfigurationPaneCommands.LayoutGroupCommand))
                {
                    // Both scroll-bar visibility commands appear in the layout group as radio
                    // choice groups.
                    context.Add(PictureControlCommands.HorizontalScrollBarVisibilityCommand, ChoiceRadioGroupFactory.ForConfigurationPane);
                    context.Add(PictureControlCommands.VerticalScrollBarVisibilityCommand, ChoiceRadioGroupFactory.ForConfigurationPane);
                }
            }
        }
     }
}
