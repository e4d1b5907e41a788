/*
 * Design-time view model base for image boolean buttons that builds a content button as the
 * platform view and keeps it in step with the model. SetProperty sends image models to the
 * button's true or false content slot through child view models and turns background brushes into
 * local theme color overrides. ModelPropertyChanged resizes the button when an image changes on an
 * externally managed entry, while text edits never change the size. The command pane offers a
 * false background color override, an image visibility check box and two image pickers.
 */
using Controls =  NationalInstruments.Controls;
using SourceModel = NationalInstruments.SourceModel;
using System.Windows.Media;
using NationalInstruments.Controls.Design;
using NationalInstruments.Controls.Primitives;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Controls.SourceModel;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.DynamicProperties;
using NationalInstruments.PanelCommon.Design;
using NationalInstruments.RuntimeSerialization;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Restricted.Controls.LabVIEW.Design.Designer
{
    /// <summary>
    /// Base class for the <see cref="BooleanToggleImageButtonViewModel"/>  and <see cref="BooleanCheckBoxViewModel"/> classes.
    /// </summary>
    public abstract class BooleanImageButtonBaseViewModel : BooleanControlViewModel
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="BooleanImageButtonBaseViewModel"/> class.
        /// </summary>
        /// <param name="model">The model.</param>
        protected BooleanImageButtonBaseViewModel(BooleanImageButtonBaseModel model) : base(model)
        {
        }

        /// <inheritdoc />
        /// <remarks>Called when creating a new <see cref="BooleanToggleImageButtonViewModel"/> or <see cref="BooleanCheckBoxViewModel"/>.</remarks>
        protected override NationalInstruments.Controls.BooleanButton CreatePlatformView(BooleanControlModel booleanControlModel)
        {
            // Every model gets the same content button; the argument's shape or other settings are
            // not read.
            return new NationalInstruments.Controls.BooleanContentButton();
        }

        /// <summary>
        /// This is a direct cast, so a proxied element of any other type throws here, and a null
        /// element yields null.
        /// </summary>
        private NationalInstruments.Controls.BooleanContentButton BooleanContentElement => (NationalInstruments.Controls.BooleanContentButton) ProxiedElement;

        /// <inheritdoc />
        public override object CreateView()
        {
            var button = CreatePlatformView((BooleanImageButtonBaseModel)Model);
            this.RegisterValueChangeFromView(button); // Add handler for value change initiated by view
            return button;
        }

        /// <summary>
        /// Sets the properties.
        /// </summary>
        /// <param name="identifier">The identifier.</param>
        /// <param name="value">The value.</param>
        protected override void SetProperty(PropertySymbol identifier, object value)
        {
            // Only image models take this branch; any other UI model, or a value that is not a
            // model, goes on to the background cases or the base class.
            if (value is UIModel uiModel && uiModel is ImageModel)
            {
                // The child view model is found or created before the property name is checked, so
                // it exists even when the name matches neither image case.
                var contentViewModel = this.FindOrCreateChildViewModel(uiModel) as IUIViewModel;
                // Any BooleanButton is on an image, change the old image to the new image
                switch (identifier.Name)
                {
                    case "TrueImage":
                        {
                            // The view must exist before its platform-specific element is read and
                            // placed in the true content slot.
                            contentViewModel.EnsureViewCreated();
                            BooleanContentElement.SetValue(NationalInstruments.Controls.BooleanContentButton.TrueContentProperty, contentViewModel.View.AsPlatformSpecificView);
                            return;
                        }

                    case "FalseImage":
                        {
                            // The same as the true image case, but the element fills the false
                            // content slot.
                            contentViewModel.EnsureViewCreated();
                            BooleanContentElement.SetValue(NationalInstruments.Controls.BooleanContentButton.FalseContentProperty, contentViewModel.View.AsPlatformSpecificView);
                            return;
                        }
                }

                // An image model under any other property name is dropped here and never reaches
                // the base SetProperty.
                return;
            }

            switch (identifier.Name)
            {
                // The true background uses the "true_dynamic" key and the false background uses
                // "brush08"; a null brush passes null through to the helper.
                case nameof(BooleanControlModel.TrueBackground):
                    NationalInstruments.Controls.Primitives.ThemeColorOverrideHelper.UpdateLocalThemeColorAndAssociatedBrushes(BooleanContentElement, "true_dynamic", ((SMBrush)value)?.AsBrush);
                    break;
                case nameof(BooleanControlModel.FalseBackground):
                    NationalInstruments.Controls.Primitives.ThemeColorOverrideHelper.UpdateLocalThemeColorAndAssociatedBrushes(BooleanContentElement, "brush08", ((SMBrush)value)?.AsBrush);
                    break;
                default:
                    base.SetProperty(identifier, value);
                    break;
            }
        }

        /// <inheritdoc />
        /// <remarks>
        /// An image button shows images, not text: a text edit leaves its size and minimums as the model holds them.
        /// </remarks>
        protected override NationalInstruments.PanelCommon.Design.SizeWithMinimums CalculateSizeForUpdatedTextContent(string content)
        {
            // The size comes straight from the model's width, height and minimums, whatever the
            // content string is.
            return new NationalInstruments.PanelCommon.Design.SizeWithMinimums(Model.Width, Model.Height, Model.MinWidth, Model.MinHeight);
        }

        /// <inheritdoc />
        public override void ModelPropertyChanged(Element modelElement, string propertyName, TransactionItem transactionItem)
        {
            base.ModelPropertyChanged(modelElement, propertyName, transactionItem);

            // The base handling always runs first; the resize below happens only for the two image
            // properties.
            if ((propertyName == nameof(BooleanImageButtonBaseModel.TrueImage)) || (propertyName == nameof(BooleanImageButtonBaseModel.FalseImage)))
            {
                //Only change button size on rendering property.
                if (Entry != null && Entry.IsExternallyManaged)
                {
                    // Rolled back and rolled forward transactions leave the size alone; any other
                    // state goes on to the resize.
                    if (transactionItem.State == TransactionState.RolledBack || transactionItem.State == TransactionState.RolledForward)
                    {
                        return;
                    }
                    var model = (BooleanImageButtonBaseModel)Model;
                    // The image that matches the changed property is used, so a FalseImage change
                    // sizes the button from the false image.
                    var imageContent = (propertyName == nameof(BooleanImageButtonBaseModel.TrueImage)) ? model.TrueImage : model.FalseImage;

                    // This runs at once on the calling thread, with no dispatcher deferral.
                    BooleanResizeHelper.UpdateContent(Model, BooleanContentElement, imageContent);
                }
            }
        }

        public override void CreateCommandContent(ICommandPresentationContext context)
        {
            base.CreateCommandContent(context);

            using (context.AddConfigurationPaneContent())
            {
                using (context.AddGroup(ConfigurationPaneCommands.VisualStyleGroupCommand))
                {
                    // Only the false background command is passed for override, with false as the
                    // flag and no border command.
                    BooleanControlCommands.AddOverrideableColorCommands(context, false, BooleanControlCommands.FalseBackgroundCommand, null);

                    using (context.AddGroup(BooleanControlCommands.ValuesSubgroupCommand))
                    {
                        context.Add(BooleanControlCommands.ImageVisibilityCommand, CheckBoxFactory.ForConfigurationPane);
                        // Both image pickers use large buttons with 32 by 32 previews, uniform
                        // stretch, and the image drawn in full rather than as a mask.
                        context.Add(BooleanControlCommands.TrueImageContentCommand, new ButtonFactory { Large = true, ImageSize = new System.Windows.Size(32, 32), ImageStretch = Stretch.Uniform, RenderImageAsMask = false });
                        context.Add(BooleanControlCommands.FalseImageContentCommand, new ButtonFactory { Large = true, ImageSize = new System.Windows.Size(32, 32), ImageStretch = Stretch.Uniform, RenderImageAsMask = false });
                    }
                }
            }
        }
    }
}
