using System.Windows.Controls;
using NationalInstruments.Controls;
using NationalInstruments.Controls.Design;
using NationalInstruments.Controls.SourceModel;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.DynamicProperties;
using NationalInstruments.SourceModel;
using System;

namespace NationalInstruments.Restricted.Controls.LabVIEW.Design.Designer
{
    /// <summary>
    /// View Model for LV Linear Progress bar
    /// </summary>
    public class LVLinearProgressBarViewModel : LVProgressBarViewModel
    {
        /// <summary>
        /// Handle the property changed.
        /// </summary>
        /// <param name="identifier">Identifier of the property.</param>
        /// <param name="value">New value of the property.</param>
        protected override void SetProperty(PropertySymbol identifier, object value)
        {
            // The as-cast gives null for a non-linear view, and the cases below would then throw.
            var progressBar = ProxiedElement as LVLinearProgressBar;
            switch (identifier.Name)
            {
                case "IsSegmented":
                    progressBar.IsSegmented = (bool)value;
                    break;
                // Overrides the base orientation case; here any value other than Vertical is shown
                // as horizontal.
                case "Orientation":
                    progressBar.Orientation = (((SMOrientation)value) == SMOrientation.Vertical ? Orientation.Vertical : Orientation.Horizontal);
                    break;
                default:
                    base.SetProperty(identifier, value);
                    break;
            }
        }

        /// <summary>
        /// Create LVLinearProgressBar
        /// </summary>
        /// <returns>The created instance</returns>
        public override object CreateView()
        {
            var progressBar = new LVLinearProgressBar();
            // Animation is turned off in the designer view.
            progressBar.IsAnimationVisible = false;
            return progressBar;
        }

        /// <summary>
        /// Creates commands that are applicable to a linear progress bar designer.
        /// </summary>
        /// <param name="context">The command context</param>
        public override void CreateCommandContent(ICommandPresentationContext context)
        {
            base.CreateCommandContent(context);

            using (context.AddConfigurationPaneContent())
            {
                // Orientation is offered only for the linear bar, which is the only one of these
                // bars that handles it locally.
                using (context.AddGroup(ConfigurationPaneCommands.LayoutGroupCommand))
                {
                    context.Add(NumericDesignerCommands.OrientationCommandInstance, ChoiceRadioGroupFactory.ForConfigurationPane);
                }
            }
        }

        /// <summary>
        /// Creates a LVLinearProgressBarViewModel for the given LVLinearProgressBarModel
        /// </summary>
        /// <param name="model">Element model.</param>
        public LVLinearProgressBarViewModel(Element model) : base(model)
        {
        }

        /// <summary>
        /// Gets the ResourceUri that represents the panel control's ForegroundResource.
        /// </summary>
        protected override ResourceUri ForegroundUri => new ResourceUri(typeof(LVLinearProgressBarViewModel), "Resources/FrontPanel/NeutralProgressBar");
    }
}
