using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using NationalInstruments.Core;
using NationalInstruments.Design;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.SourceModel.Persistence;

namespace NationalInstruments.MocCommon.Design
{
    /// <summary>
    /// ViewModel for ColorBoxLiteral.
    /// </summary>
    public class ColorBoxLiteralViewModel : LiteralViewModel, ILiteralModelXamlGeneratorHelper
    {
        #region Private Members

        private ColorBoxLiteralControl _colorBoxLiteralControl;

        #endregion Private Members

        #region Public Members

        /// <summary>
        /// Initializes a new instance of the <see cref="ColorBoxLiteralViewModel"/> class.
        /// </summary>
        /// <param name="literal">The color box literal for this ViewModel.</param>
        public ColorBoxLiteralViewModel(ILiteralModel literal)
            : base(literal)
        {
            // Only a behavior that is an Element is observed; any other implementation, or none at
            // all, leaves this view model unsubscribed from behavior changes.
            if (literal.QueryService<IColorBoxBehavior>().FirstOrDefault() is Element behavior)
            {
                NotificationManager.AddObserver(behavior, this);
            }
        }

        /// <summary>
        /// Gets the content to place inside the control.
        /// </summary>
        public override object Content
        {
            get
            {
                // The control is built once on first access and reused, so the binding and
                // converter are attached only a single time for the lifetime of this view model.
                if (_colorBoxLiteralControl == null)
                {
                    // The model stores the colour as a UInt32 while the control works with a
                    // Brush; the converter translates in both directions so edits on the control
                    // are written back to Data.
                    var binding = new Binding("Data")
                    {
                        Mode = BindingMode.TwoWay,
                        Converter = new Controls.BrushToUInt32Converter()
                    };

                    _colorBoxLiteralControl = new ColorBoxLiteralControl
                    {
                        ShowNub = ShowNub
                    };

                    _colorBoxLiteralControl.SetBinding(Controls.LVColorBox.BrushProperty, binding);
                }

                return _colorBoxLiteralControl;
            }
        }

        /// <summary>
        /// Notify the attached presenters of a change to a property.
        /// Override this method to call NotifyPropertyChanged for all the properties of the view model.
        /// </summary>
        /// <param name="name">Name of the property that changed.</param>
        protected override void NotifyPropertyChanged(string name)
        {
            base.NotifyPropertyChanged(name);

            // ShowNub is copied by hand because the cached control takes it once at creation;
            // without this the control would keep showing the old nub state.
            if (name == nameof(ShowNub))
            {
                // Before Content is first read there is no control yet, and it will pick up the
                // current ShowNub when it is created.
                if (_colorBoxLiteralControl != null)
                {
                    _colorBoxLiteralControl.ShowNub = ShowNub;
                }
            }
        }

        /// <summary>
        /// Gets the data necessary to construct the constant on the paint surface, in terms of NineGrid. Each
        /// NineGridData corresponds to one layer in the constant.
        /// </summary>
        public override IEnumerable<NationalInstruments.Core.NineGridData> NineGridRenderData
        {
            get
            {
                // No layers are returned, so the paint surface draws nothing from nine-grid data
                // for this literal; the control returned by Content provides the visuals.
                yield break;
            }
        }

        /// <summary>
        /// Specifies the icon data for a view model.  If it returns null or has no data, the VisualizationService
        /// will obtain the Icon from an associated IVisualFactory.
        /// </summary>
        public override IEnumerable<NationalInstruments.Core.NineGridData> IconData
        {
            get
            {
                var nineGrid = new ViewModelIconData(this)
                {
                    ImageUri = new ResourceUri(GetType(), @"Resources/Diagram/Nodes/ColorPickerConstant")
                };

                // This result is not used; only reading ImageSource is needed here, which may load
                // the image before the icon data is handed out.
                var icon = nineGrid.ImageSource;
                yield return nineGrid;
            }
        }

        /// <summary>
        /// Gets the color literal background data.
        /// </summary>
        private NationalInstruments.Core.NineGridData ColorLiteralBackgroundData
        {
            get
            {
                return new ViewModelImageData(this)
                {
                    ImageUri = new ResourceUri(GetType(), @"Resources/Diagram/Constants/ColorPickerConstantBackground")
                };
            }
        }

        /// <summary>
        /// Gets the color literal background data no nub.
        /// </summary>
        private NationalInstruments.Core.NineGridData ColorLiteralBackgroundDataNoNub
        {
            get
            {
                return new ViewModelImageData(this)
                {
                    ImageUri = new ResourceUri(GetType(), @"Resources/Diagram/Constants/ColorPickerConstantBackground_NoNub")
                };
            }
        }

        /// <summary>
        /// Gets the color literal foreground data.
        /// </summary>
        private NationalInstruments.Core.NineGridData ColorLiteralForegroundData
        {
            get
            {
                return new ViewModelImageData(this)
                {
                    ImageUri = new ResourceUri(GetType(), @"Resources/Diagram/Constants/ColorPickerConstantForeground")
                };
            }
        }

        /// <summary>
        /// Gets the color literal foreground data no nub.
        /// </summary>
        private NationalInstruments.Core.NineGridData ColorLiteralForegroundDataNoNub
        {
            get
            {
                return new ViewModelImageData(this)
                {
                    ImageUri = new ResourceUri(GetType(), @"Resources/Diagram/Constants/ColorPickerConstantForeground_NoNub")
                };
            }
        }

        /// <summary>
        /// Generates a TypelessXamlElement wrapper for the color box literal. Will be embedded in the Gooey control.
        /// </summary>
        /// <param name="valueBinding">The data binding of the parent Gooey control.</param>
        /// <returns>a TypelessXamlElement wrapper for the color box literal.</returns>
        public TypelessXamlElement Generate(MarkupExtension valueBinding)
        {
            var colorBoxElement = XamlGenerationHelper.CreateTypelessElementForType(typeof(ArrayLiteralElementStockNineGridBackgroundView));
            var colorBoxLiteralControlElement = XamlGenerationHelper.CreateTypelessElementForType(typeof(ColorBoxLiteralControl));
            // The Resources property element takes the namespace of the control's parsed type.
            var resourcesNamespace = new NameWithNamespace("Resources", colorBoxLiteralControlElement.ParsedType.Namespace);
            var resources = new TypelessXamlElement(new NameWithNamespace("ResourceDictionary", "http://schemas.microsoft.com/winfx/2006/xaml/presentation"));

            var converterElement = XamlGenerationHelper.CreateTypelessElementForType(typeof(Controls.BrushToUInt32Converter));
            // The x:Key must match the ResourceKey of the StaticResource built below, or the
            // converter lookup fails when the markup is loaded.
            converterElement.AttributePropertyValues.Add(new NameWithNamespace("Key", "http://schemas.microsoft.com/winfx/2006/xaml"), "BrushToUInt32Converter");
            resources.ContentObjects.Add(converterElement);
            colorBoxElement.ElementPropertyValues.Add(resourcesNamespace, resources);

            // With no binding, the markup still carries the converter resource but the control's
            // Brush is left unbound.
            if (valueBinding != null)
            {
                var converterBinding = new MarkupExtension
                {
                    Name = new NameWithNamespace("StaticResource", "http://schemas.microsoft.com/winfx/2006/xaml/presentation")
                };
                converterBinding.Properties["ResourceKey"] = "BrushToUInt32Converter";

                // The parent binding is changed in place, so the caller's MarkupExtension gains
                // the Converter entry as well.
                valueBinding.Properties["Converter"] = converterBinding;
                colorBoxLiteralControlElement.AttributePropertyValues.Add(new NameWithNamespace("Brush", string.Empty), valueBinding);
            }

            // The embedded control is always written without a nub, whatever ShowNub is on this
            // view model.
            colorBoxLiteralControlElement.AttributePropertyValues.Add(new NameWithNamespace("ShowNub", string.Empty), false);
            colorBoxElement.ContentObjects.Add(colorBoxLiteralControlElement);
            return colorBoxElement;
        }

        #endregion Public Members
    }
}
