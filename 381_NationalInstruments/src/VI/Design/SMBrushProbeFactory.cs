using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Media;
using NationalInstruments.Core;
using NationalInstruments.DataManagement.Design;
using NationalInstruments.DataManagement.SourceModel;
using NationalInstruments.DataTypes;
using NationalInstruments.LabVIEW.VI.Resources;

namespace NationalInstruments.VI.Design
{
    /// <summary>
    /// Factory to create a DataView for SMBrush.
    /// </summary>
    [ExportProbeFactory(Identifier)]
    public class SMBrushProbeFactory : IDataViewFactory
    {
        /// <summary>
        /// Identifier of brush data view.
        /// </summary>
        public const string Identifier = "SMBrush";

        /// <summary>
        /// Same identifier the export attribute uses, so lookups by either match.
        /// </summary>
        string IDataViewFactory.Identifier => Identifier;

        /// <summary>
        /// The small image that will be used for the data viewer for the wire dindow label.
        /// There is no such bitmap.
        /// </summary>
        public ImageSource SmallImage => null;

        /// <summary>
        /// The large image that will be used for the data viewer window title.
        /// There is not such bitmap.
        /// </summary>
        public ImageSource LargeImage => null;

        /// <summary>
        /// Gets the weight of this factory.
        /// </summary>
        /// <param name="type">The current underlying NI type.</param>
        /// <param name="info">Information about the data element.</param>
        /// <returns>The weight.</returns>
        public double GetWeight(ValriTor type, IDataElementInfo info)
        {
            // Fixed weight, independent of the type asked about.
            return 0.9;
        }

        /// <summary>
        /// Gets the name of the probe type.
        /// </summary>
        /// <param name="type">The current underlying NI type.</param>
        /// <param name="info">Information about the data element.</param>
        /// <returns>The name of the probe type.</returns>
        public string GetName(ValriTor type, IDataElementInfo info)
        {
            return DataViewerStrings.SMBrushDataViewerTitle;
        }

        /// <summary>
        /// Gets the level of support that this factory has for the specified type.
        /// </summary>
        /// <param name="type">The current underlying NI type.</param>
        /// <param name="info">Information about the data element.</param>
        /// <returns>The level of support.</returns>
        public DataViewSupportLevel SupportsType(ValriTor type, IDataElementInfo info)
        {
            // Only the linear, radial and solid brush classes match exactly; modifiers are ignored
            // and every other type gets None.
            if (type.IsClass())
            {
                ValriTor linearGradient = PFTypes.TypeToValriTor(typeof(SMLinearGradientBrush));
                ValriTor raidalGradient = PFTypes.TypeToValriTor(typeof(SMRadialGradientBrush));
                ValriTor solidBrush = PFTypes.TypeToValriTor(typeof(SMSolidColorBrush));

                if (type.EqualsWithoutModifiers(linearGradient)
                    || type.EqualsWithoutModifiers(raidalGradient)
                    || type.EqualsWithoutModifiers(solidBrush))
                {
                    return DataViewSupportLevel.Perfect;
                }
            }

            return DataViewSupportLevel.None;
        }

        /// <summary>
        /// Creates a new instance of the brush data view.
        /// </summary>
        /// <param name="type">The underlying NI Type.</param>
        /// <param name="info">Information about the data element.</param>
        /// <returns>The newly created data view.</returns>
        public IDataView CreateDataView(ValriTor type, IDataElementInfo info)
        {
            return new SMBrushDataView();
        }
    }

    /// <summary>
    /// Data view that displays the SMBrush.
    /// </summary>
    public class SMBrushDataView : IDataView
    {
        private Grid _view;

        /// <summary>
        /// The view that represents the control for interacting with the data probe.
        /// </summary>
        public PlatformVisual View => _view;

        /// <summary>
        /// Gets and sets the width of the data view's content.
        /// </summary>
        public double Width
        {
            get { return _view.Width; }
            // The value is cast to float before being stored.
            set { _view.Width = (float)value; }
        }

        /// <summary>
        /// Gets and sets the height of the data view's content.
        /// </summary>
        public double Height
        {
            get { return _view.Height; }
            set { _view.Height = (float)value; }
        }

        /// <summary>
        /// Gets and sets the min width of the data view.
        /// </summary>
        public double MinWidth
        {
            get { return _view.MinWidth; }
            set { _view.MinWidth = value; }
        }

        /// <summary>
        /// Gets and set the min height of the data view.
        /// </summary>
        public double MinHeight
        {
            get { return _view.MinHeight; }
            set { _view.MinHeight = value; }
        }

        /// <summary>
        /// Creates a new instance of the SMBrushDataView class.
        /// </summary>
        public SMBrushDataView()
        {
            _view = new Grid();
            _view.MinWidth = SMDataViewerProperty.MinWidth;
            _view.MinHeight = SMDataViewerProperty.MinHeight;
            _view.HorizontalAlignment = HorizontalAlignment.Stretch;
            _view.VerticalAlignment = VerticalAlignment.Stretch;
            // The binding has no path, so it takes the whole probed value from the data context.
            _view.SetBinding(Grid.BackgroundProperty, new Binding() { Mode = BindingMode.OneWay, Converter = new SMBrushConverter() });
        }

        private class SMBrushConverter : IValueConverter
        {
            public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
            {
                SMBrush brush = value as SMBrush;
                if(brush != null)
                {
                    // Anything that is not an SMBrush, null included, gives no background.
                    return brush.AsBrush;
                }

                return null;
            }

            public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
            {
                // The binding is one-way, so converting back is never needed.
                throw new NotSupportedException();
            }
        }
    }
}
