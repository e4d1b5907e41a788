/*
 * Provides the design-time view model for the variant control. It creates a VariantControl view
 * attached to the edit panel for focus handling and forwards model property changes to that view.
 * It picks a foreground resource by the control's directionality and adds show-data and show-type
 * commands to the configuration pane and the context menu. It also renders a placeholder image
 * from the variant value's text.
 */
using System.Collections.Generic;
using System.Globalization;
using NationalInstruments.Core;
using NationalInstruments.PanelCommon.Design;
using NationalInstruments.PanelCommon.SourceModel;
using NationalInstruments.Controls.SourceModel;
using NationalInstruments.Design;
using NationalInstruments.Controls;
using NationalInstruments.DataValues;
using NationalInstruments.DynamicProperties;
using NationalInstruments.MocCommon.Design;
using NationalInstruments.SourceModel;
using NationalInstruments.RuntimeSerialization;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Automation.Peers;

namespace NationalInstruments.Restricted.Controls.LabVIEW.Design.Designer
{
    /// <summary>
    /// ViewModel for VariantControl
    /// </summary>
    public class VariantControlViewModel : PanelControlViewModel
    {
        /// <summary>
        /// Instantiates new instance of this class.
        /// </summary>
        public VariantControlViewModel(Element model) : base(model)
        {
        }

        /// <inheritdoc />
        protected override ResourceUri ForegroundUri
        {
            get
            {
                // The directionality value's text is appended to the resource path, so each
                // directionality selects its own image resource.
                var directionality =
                    (Model as IDirectionalControl).GetValueOrDefault(c => c.Directionality);
                return new ResourceUri(typeof(VariantControlViewModel),
                    string.Format(CultureInfo.InvariantCulture, "Resources/FrontPanel/NeutralVariant{0}", directionality));
            }
        }

        /// <summary>
        /// CreateView
        /// </summary>
        /// <returns></returns>
        public override object CreateView()
        {
            // Remains null when there is no EditControl, and the focus behaviour is then set with
            // null.
            var attachedTo = default(PlatformVisual);
            var view = new VariantControl();
            if (EditControl != null)
            {
                attachedTo = EditControl.EditPanel;
            }
            ControlFocusBehavior.SetIsAttachedControlFocusBehavior(view, attachedTo);
            return view;
        }

        /// <summary>
        /// Sets property on the control
        /// </summary>
        protected override void SetProperty(PropertySymbol identifier, object value)
        {
            VariantControl variantControl = ProxiedElement as VariantControl;
            // Returns without calling the base when the proxied element is not a VariantControl,
            // so even default properties are not applied then.
            if (variantControl == null)
            {
                return;
            }
            switch (identifier.Name)
            {
                case "VariantValue":
                    variantControl.VariantValue = value as NIVariant;
                    break;
                case "IsIndicator":
                    variantControl.IsIndicator = (bool)value;
                    // Besides the control flag, the indicator state is also applied to the view's
                    // rendering appearance.
                    ViewAppearance.SetRenderIndicator(variantControl, (bool)value);
                    break;
                case "ShowData":
                    variantControl.ShowData = (bool)value;
                    break;
                case "ShowInnerType":
                    variantControl.ShowInnerType = (bool)value;
                    break;
                case "TextAlignment":
                    ((TextBox)variantControl).TextAlignment = SMTextAlignmentConverter.ToTextAlignment((SMTextAlignment)value);
                    break;
                default:
                    base.SetProperty(identifier, value);
                    break;
            }
        }

        /// <inheritdoc />
        public override void CreateCommandContent(ICommandPresentationContext context)
        {
            base.CreateCommandContent(context);

            using (context.AddConfigurationPaneContent())
            {
                using (context.AddGroup(ConfigurationPaneCommands.LayoutGroupCommand))
                {
                    VariantCommands.AddShowDataAndTypeContent(context);
                }
            }
        }

        /// <summary>
        /// Extends the context menu.
        /// </summary>
        /// <param name="args"></param>
        protected override void OnCreateContextMenu(CreateContextMenuRoutedEventArgs args)
        {
            // Only menus whose source is a ViewElementViewModel are handled; any other source
            // returns before the base is called.
            if (!(args.ViewModelSource is ViewElementViewModel viewElementViewModel))
            {
                return;
            }

            var element = viewElementViewModel.Model as Element;
            // The show data and type items are offered only when the element has no type
            // definition dependency.
            if (!TypeDefinitionSupport.HasTypeDefinitionDependency(element))
            {
                VariantCommands.AddShowDataAndTypeContent(args);
            }

            base.OnCreateContextMenu(args);
        }

        /// <inheritdoc />
        public override PlatformImage GetContentPlaceholderImage(string name, SMRect bounds)
        {
            // The placeholder text comes from VariantValue.ToString(), so the model must be a
            // VariantControlModel with a non-null value.
            return ControlEditInitializeHelpers.CreateImageFromContent(Model, bounds, ((VariantControlModel)Model).VariantValue.ToString(), Model.Font, new SMSolidColorBrush(Model.Foreground));
        }
    }
}
