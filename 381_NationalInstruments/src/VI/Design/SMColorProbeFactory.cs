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
    /// Factory to create a DataView for SMColor.
    /// </summary>
    [ExportProbeFactory(Identifier)]
    public class SMColorProbeFactory : IDataViewFactory
    {
        /// <summary>
        /// Identifier of color data view.
        /// </summary>
        public const string Identifier = "SMColor";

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
            return DataViewerStrings.SMColorDataViewerTitle;
        }

        /// <summary>
        /// Gets the level of support that this factory has for the specified type.
        /// </summary>
        /// <param name="type">The current underlying NI type.</param>
        /// <param name="info">Information about the data element.</param>
        /// <returns>The level of support.</returns>
        public DataViewSupportLevel SupportsType(ValriTor type, IDataElementInfo info)
        {
            // Only the SMColor type is supported, with modifiers ignored.
            if (type.IsClass())
            {
                ValriTor smColor = PFTypes.TypeToValriTor(typeof(SMColor));

                if (type.EqualsWithoutModifiers(smColor))
                {
                    return DataViewSupportLevel.Perfect;
                }
            }

            return DataViewSupportLevel.None;
        }

        /// <summary>
        /// Creates a new instance of the color data view.
        /// </summary>
        /// <param name="type">The underlying NI Type.</param>
        /// <param name="info">Information about the data element.</param>
        /// <returns>The newly created data view.</returns>
        public IDataView CreateDataView(ValriTor type, IDataElementInfo info)
        {
            return new SMColorDataView();
        }
    }

    /// <summary>
    /// Data view that displays an SMColor.
    /// </summary>
    public class SMColorDataView : IDataView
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
        /// Creates a new instance of the SMColorDataView class.
        /// </summary>
        public SMColorDataView()
        {
            _view = new Grid();
            _view.MinWidth = SMDataViewerProperty.MinWidth;
            _view.MinHeight = SMDataViewerProperty.MinHeight;
            _view.HorizontalAlignment = HorizontalAlignment.Stretch;
            _view.VerticalAlignment = VerticalAlignment.Stretch;
            // The binding has no path, so the whole probed value becomes the background.
            _view.SetBinding(Grid.BackgroundProperty, new Binding() { Mode = BindingMode.OneWay, Converter = new SMColorConverter() });
        }

        private class SMColorConverter : IValueConverter
        {
            public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
            {
                // A boxed SMColor is matched by type; other values, null included, give no
                // background.
                if (value is SMColor)
                {
                    SMColor color = (SMColor)value;
                    // Channels go straight into a WPF ARGB colour, so alpha keeps its
                    // transparency.
                    return new SolidColorBrush(System.Windows.Media.Color.FromArgb(color.Alpha, color.Red, color.Green, color.Blue));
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

    /// <summary>
    /// SMDataViewerProperty
    /// </summary>
    public static class SMDataViewerProperty
    {
        /// <summary>
        /// minimum height
        /// </summary>
        public static readonly int MinHeight = 20;

        /// <summary>
        /// minimum width
        /// </summary>
        public static readonly int MinWidth = 150;
    }
}
