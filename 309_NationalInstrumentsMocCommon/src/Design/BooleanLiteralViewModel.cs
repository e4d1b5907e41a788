using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Data;
using NationalInstruments.Controls;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.SourceModel;

namespace NationalInstruments.MocCommon.Design
{
    /// <summary>
    /// View model for a boolean constant; it draws True or False images and builds XAML for array
    /// elements.
    /// </summary>
    public class BooleanLiteralViewModel : LiteralViewModel, ILiteralModelXamlGeneratorHelper
    {
        private BooleanLiteralControl _button;

        /// <summary>
        /// Gets the Width of the Boolean Button
        /// </summary>
        public double ToggleButtonWidth { get; set; }

        /// <summary>
        /// Gets the Height of the Boolean Button
        /// </summary>
        public double ToggleButtonHeight { get; set; }

        /// <summary>
        /// Gets the Margin of the Boolean Button
        /// </summary>
        public System.Windows.Thickness ToggleButtonMargin { get; set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="BooleanLiteralViewModel"/> class.
        /// </summary>
        /// <param name="literal">Literal model to support the view model.</param>
        public BooleanLiteralViewModel(Literal literal)
            : base(literal)
        {
        }

        /// <summary>
        /// Defines the Content of this view model
        /// </summary>
        public override object Content
        {
            get
            {
                // Size and margin are reset on every read, but only the first control built takes
                // them.
                ToggleButtonWidth = 13;
                ToggleButtonHeight = 15;
                ToggleButtonMargin = new Thickness(0, 0, 0, 0);

                // The control is built once and reused, so its binding is set up only one time.
                if (_button == null)
                {
                    _button = new BooleanLiteralControl();
                    _button.Width = ToggleButtonWidth;
                    _button.Height = ToggleButtonHeight;
                    // A two-way binding to Data, so toggling the button writes the value back to
                    // the literal.
                    _button.SetBinding(NationalInstruments.Controls.BooleanButton.ValueProperty, new Binding("Data") { Mode = BindingMode.TwoWay });
                    _button.Margin = ToggleButtonMargin;
                }
                return _button;
            }
        }

        /// <summary>
        /// Represents the VIRenderData for the visual element data.
        /// </summary>
        public override IEnumerable<NineGridData> IconData
        {
            get
            {
                NineGridData imageData = BackgroundImageData;

                // Centers the image inside the icon area.
                imageData.VerticalAlignment = VerticalAlignment.Center;
                imageData.HorizontalAlignment = HorizontalAlignment.Center;
                yield return imageData;

                // When the literal is linked to a type definition, the type definition mark is
                // drawn on top of the base image.
                if (TypeDefinitionHelpers.IsConnectedToTypeDefinition(Element))
                {
                    yield return TypeDefinitionImageData;
                }
            }
        }

        /// <summary>
        /// Represents the visual element data in Everest style.
        /// </summary>
        public override System.Collections.Generic.IEnumerable<RenderData> RenderData
        {
            get
            {
                return NineGridRenderData;
            }
        }

        /// <summary>
        /// Represents the visual element data in Everest style.
        /// </summary>
        public override IEnumerable<NineGridData> NineGridRenderData
        {
            get
            {
                //no nubs
                yield return BackgroundImageData;
                if (TypeDefinitionHelpers.IsConnectedToTypeDefinition(Element))
                {
                    yield return TypeDefinitionImageData;
                }
            }
        }

        /// <summary>
        /// Gets the on-canvas image data of the base layer.
        /// </summary>
        public override NineGridData BackgroundImageData
        {
            get
            {
                string path = "Resources/Diagram/Constants/";
                string imageId = path + "FalseConstant";
                // A null or non-boolean Data shows the False image.
                if ((bool?)Data == true)
                {
                    imageId = path + "TrueConstant";
                }
                return new ViewModelImageData(this)
                {
                    ImageUri = new NationalInstruments.SourceModel.ResourceUri(typeof(MocCommonResource), imageId)
                };
            }
        }

        /// <summary>
        /// Gets or sets the value.
        /// </summary>
        public override object Data
        {
            get
            {
                return base.Data;
            }

            set
            {
                base.Data = value;
            }
        }

        /// <summary>
        /// Gets the on-canvas image data of the foreground layer (none).
        /// </summary>
        public override NineGridData ForegroundImageData
        {
            get
            {
                return null;
            }
        }

        public override void ModelPropertyChanged(Element modelElement, string propertyName, TransactionItem transactionItem)
        {
            base.ModelPropertyChanged(modelElement, propertyName, transactionItem);

            // The image depends on Data, so a value change refreshes it and reselects the literal.
            if (propertyName == "Data")
            {
                NotifyPropertyChanged("BackgroundImageData");
                Reselect();
            }
        }

        public TypelessXamlElement Generate(MarkupExtension valueBinding)
        {
            // Array elements are shown with BooleanArrayLiteralElementView, not with this view
            // model's button.
            TypelessXamlElement element = XamlGenerationHelper.CreateTypelessElementForType(typeof(BooleanArrayLiteralElementView));
            // With no binding, Value is left at its default.
            if (valueBinding != null)
            {
                element.AttributePropertyValues.Add(new NameWithNamespace(nameof(BooleanArrayLiteralElementView.Value), string.Empty), valueBinding);
            }

            NameWithNamespace anIsConnectedToTypeDefinitionProperty = new NameWithNamespace(nameof(BooleanArrayLiteralElementView.IsConnectedToTypeDefinition), string.Empty);
            // The link state is written as a fixed attribute, so it is not updated if the link
            // changes later.
            element.AttributePropertyValues.Add(anIsConnectedToTypeDefinitionProperty, TypeDefinitionHelpers.IsConnectedToTypeDefinition(Element));

            return element;
        }
    }
}
