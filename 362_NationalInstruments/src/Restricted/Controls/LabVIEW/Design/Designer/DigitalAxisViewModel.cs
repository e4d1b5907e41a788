using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using NationalInstruments.Controls;
using System.Windows.Data;
using NationalInstruments.Controls.LabVIEW.Design.Resources;
using NationalInstruments.Controls.Primitives;
using NationalInstruments.Controls.SourceModel;
using NationalInstruments.Controls.Shell;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.DynamicProperties;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Restricted.Controls.LabVIEW.Design.Designer
{
    /// <summary>
    /// The designer view model class for the DigitalAxis graph.
    /// </summary>
    public class DigitalAxisViewModel : ScaleBaseViewModel, IGraphViewModelComponent
    {
        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="model">The DigitalAxis model used to construct this view model.</param>
        public DigitalAxisViewModel(DigitalAxisModel model) : base(model)
        {
        }
        /// <summary>
        /// Gets the DigitalAxis model element that corresponds to this view model.
        /// </summary>
        public DigitalAxis DigitalAxisElement
        {
            get { return (DigitalAxis)ProxiedElement; }
        }
        /// <summary>
        /// Gets the DigitalAxis source model associated with this view model.
        /// </summary>
        public DigitalAxisModel DigitalAxisModel
        {
            get { return (DigitalAxisModel)Element; }
        }
        /// <summary>
        /// <see cref="NationalInstruments.Controls.Design.ControlViewModel.CreateScaleView()"/>
        /// </summary>
        protected override NationalInstruments.Controls.Primitives.Scale CreateScaleView()
        {
            DigitalAxis axis = new DigitalAxis();
            axis.Label = LocalizedStrings.DigitalAxisLabel_DisplayName;
            // The axis label text is set, but it is hidden on the preview.
            axis.LabelVisibility = Visibility.Collapsed;
            return axis;
        }
        /// <summary>
        /// <see cref="NationalInstruments.Controls.Design.ControlViewModel.InitializeView(object)"/>
        /// </summary>
        protected override void InitializeView(object view)
        {
            DigitalAxis dialAxis = (DigitalAxis)view;
            UpdatePlotLabelTemplate(dialAxis);
            SMFont axisFont = DigitalAxisModel.ContentFont;
            // Group height follows the content font size, so each group is sized to fit its text.
            dialAxis.GroupHeight = DigitalAxisModel.GetGroupHeightFromFontSize(axisFont.AsWpfFontSize);
            // Group height and the label template are set before the base initialisation runs.
            base.InitializeView(view);
        }
        
        /// <summary>
        /// Creates the view monitor for the given scale view.
        /// </summary>
        protected override object CreateScaleMonitor(Scale scale)
        {
            return new DigitalAxisViewMonitor(this, (DigitalAxis)scale);
        }
        /// <summary>
        /// <see cref="ElementViewModel.SetProperty(PropertySymbol, object)"/>
        /// </summary>
        protected override void SetProperty(PropertySymbol identifier, object value)
        {
            string propertySymbolName = identifier.Name;
            switch (propertySymbolName)
            {
                // These names are applied straight to the view element and return without calling
                // the base; any other name falls through to the base handler.
                case "GroupHeightValue":
                    // The cast assumes the value arrives as a double; any other type throws.
                    DigitalAxisElement.GroupHeight = (double)value;
                    return;
                case "ScreenOffset":
                    DigitalAxisElement.ScreenOffset = (double)value;
                    return;
                case "ScaleColor":
                    SolidColorBrush scaleColorBrush = new SolidColorBrush(((SMColor)value).ToPlatformColor());
                    DigitalAxisElement.ExpanderStroke = scaleColorBrush;
                    // The plot labels take their foreground from the scale colour, so the label
                    // template is rebuilt here; changing only the expander stroke would leave the
                    // labels in the old colour.
                    UpdatePlotLabelTemplate(DigitalAxisElement);
                    return;
                default:
                    base.SetProperty(identifier, value);
                    return;
            }                
        }

        #region IGraphViewModelComponent Members

        GraphBaseViewModel IGraphViewModelComponent.GraphOwner { get; set; }

        IViewMonitor IGraphViewModelComponent.ViewMonitor
        {
            // The graph sees the scale monitor created by CreateScaleMonitor as this component's
            // view monitor.
            get { return (IViewMonitor)ScaleMonitor; }
        }

        #endregion

        /// <summary>
        /// The view monitor for the DigitalAxis view.
        /// </summary>
        private sealed class DigitalAxisViewMonitor : ScaleBaseViewModel.ScaleViewMonitor<DigitalAxis, NationalInstruments.Controls.SourceModel.DigitalAxisModel>
        {
            /// <summary>
            /// Constructor.
            /// </summary>
            /// <param name="owner">The owning <see cref="IElementViewModel"/>.</param>
            /// <param name="axis">The view.</param>
            public DigitalAxisViewMonitor(DigitalAxisViewModel owner, DigitalAxis axis)
                : base(owner, axis, ScreenOffsetProperty)
            {
            }

            /// <summary>
            /// Sets a property on the source model.
            /// </summary>
            /// <param name="model">The model whose property to set.</param>
            /// <param name="propertyName">The name of the property on the model to set.</param>
            /// <param name="value">The new value for the property.</param>
            protected override void SetProperty(NationalInstruments.Controls.SourceModel.DigitalAxisModel model, string propertyName, object value)
            {
                // ScreenOffset is written to the model directly because it is the property this
                // monitor registers for itself; every other name goes to the base monitor.
                if (propertyName == "ScreenOffset")
                {
                    model.ScreenOffset = (double)value;
                    return;
                }
                base.SetProperty(model, propertyName, value);
            }

            /// <summary>
            /// The screen offset value that links to <see cref="DigitalAxis.ScreenOffset"/>
            /// </summary>
            public static readonly DependencyProperty ScreenOffsetProperty = DependencyProperty.Register(
                "ScreenOffset", typeof(object), typeof(DigitalAxisViewMonitor),
                new PropertyMetadata(OnPropertyChanged));
        }
        protected override IEnumerable<RenderData> RenderData
        {
            get
            {
                yield return new ViewModelIconData(this) { ImageUri = new ResourceUri(typeof(DigitalAxisViewModel), "Resources/FrontPanel/NeutralDigitalAxis") };
            }
        }


        /// <summary>
        /// <see cref="IContentControlViewModel.SetLabelFontToView"/>
        /// </summary>
        public override void SetLabelFontToView()
        {
            UpdatePlotLabelTemplate(DigitalAxisElement);
        }
        /// <summary>
        /// <see cref="IContentControlViewModel.SetContentFontToView"/>
        /// </summary>
        public override void SetContentFontToView()
        {
            // The DigitalAxis does not have tick marks. So no need to update the content template here.
        }

        /// <summary>
        /// Update the label template based on the <see cref="ScaleBaseModel.LabelFont"/>. Also update the 
        /// <see cref="DigitalAxis.PlotLabelTemplate"/> to reflect the font color.
        /// </summary>
        /// <param name="axis">The view.</param>
        private void UpdatePlotLabelTemplate(DigitalAxis axis)
        {
            SMColorToSMBrushConverter converter = new SMColorToSMBrushConverter();
            // The scale colour is turned into a solid brush for the label foreground, so the plot
            // labels always follow the scale colour rather than a colour of their own.
            axis.PlotLabelTemplate = GetLabelTemplateForView(DigitalAxisModel.LabelFont,
                (SMSolidColorBrush)converter.Convert(((ScaleBaseModel)Model).ScaleColor, null, null, null),
                _labelDataTemplateStringFormat);
        }
        /// <summary>
        /// The template for Plot Labels.
        /// </summary>
        private static readonly string _labelDataTemplateStringFormat = LocalizationHelpers.NotLocalized(@"<DataTemplate xmlns=""http://schemas.microsoft.com/winfx/2006/xaml/presentation"" xmlns:x=""http://schemas.microsoft.com/winfx/2006/xaml"">
                <TextBlock Text=""{{Binding Path=., Mode=TwoWay}}"" Cursor=""IBeam"" TextAlignment=""Center"" FontFamily=""{0}"" FontSize=""{1}"" FontStyle=""{2}"" FontWeight=""{3}"" TextDecorations=""{4}"" Foreground=""{5}""/>
              </DataTemplate>");
    }
}
