/*
 * Provides a probe viewer for SMColor values. The factory reports support only for the SMColor
 * type descriptor and creates a stretching Grid whose background is bound, through a converter, to
 * a solid brush of the probed color. The binding has no path, so the value reaches the converter
 * as the view's data context. Weight, name and images are fixed whatever type is asked about.
 */
using System;
using System.Windows.Controls;
using System.Windows.Media;
using NationalInstruments.DataManagement;
using NationalInstruments.DataTypes;
using NationalInstruments.Design;
using NationalInstruments.DataManagement.Design;
using System.Windows;
using System.Windows.Data;
using NationalInstruments.Core;

namespace NationalInstruments.VI.Design
{
    [ExportProbeFactory(SMColorProbeFactory.Identifier)]
    public class SMColorProbeFactory : IDataViewFactory
    {
        #region IDataViewFactory Members

        /// <summary>
        /// The export attribute also uses this string, which keeps the registration key and the
        /// interface Identifier in step.
        /// </summary>
        public const string Identifier = "SMColor";

        string IDataViewFactory.Identifier
        {
            get { return Identifier; }
        }

        public ImageSource SmallImage
        {
            get { return null; }
        }

        public ImageSource LargeImage
        {
            get { return null; }
        }

        /// <summary>
        /// Ignores both arguments and returns one constant weight.
        /// </summary>
        public double GetWeight(ValriTor type, NationalInstruments.DataManagement.SourceModel.IDataElementInfo info)
        {
            return 0.9;
        }

        public string GetName(ValriTor type, NationalInstruments.DataManagement.SourceModel.IDataElementInfo info)
        {
            return VI.Resources.DataViewerStrings.SMColorDataViewerTitle;
        }

        public DataViewSupportLevel SupportsType(ValriTor type, NationalInstruments.DataManagement.SourceModel.IDataElementInfo info)
        {
            // Only class types are compared; anything else gets None.
            if (type.IsClass())
            {
                // The local holds the descriptor for SMColor, the only type this factory accepts.
                ValriTor SMLinearGradientType = NationalInstruments.DataTypes.PFTypes.TypeToValriTor(typeof(SMColor));
                if (type.EqualsWithoutModifiers(SMLinearGradientType))
                {
                    return DataViewSupportLevel.Default;
                }
            }
            return DataViewSupportLevel.None;
        }

        public IDataView CreateDataView(ValriTor type, NationalInstruments.DataManagement.SourceModel.IDataElementInfo info)
        {
            // Each call returns a fresh view that is not shared.
            return new SMColorDataView();
        }
        #endregion
    }

    public class SMColorDataView : IDataView
    {
        Grid _view;

        public PlatformVisual View
        {
            get { return _view; }
        }

        public double Width
        {
            get { return _view.Width; }
            set
            { _view.Width = (float)value;
            }
        }

        public double Height
        {
            get { return _view.Height; }
            set { _view.Height = (float)value; }
        }

        public double MinWidth
        {
            get { return _view.MinWidth; }
            set { _view.MinWidth = value; }
        }

        public double MinHeight
        {
            get { return _view.MinHeight; }
            set { _view.MinHeight = value; }
        }

        public SMColorDataView()
        {
            Grid parent = new Grid();
            parent.MinWidth = SMDataViewerProperty.MinWidth;
            parent.MinHeight = SMDataViewerProperty.MinHeight;
            parent.HorizontalAlignment = HorizontalAlignment.Stretch;
            parent.VerticalAlignment = VerticalAlignment.Stretch;
            _view = parent;
            // With no Path, the binding source is the data context itself; one-way mode means
            // ConvertBack is never used.
            _view.SetBinding(Panel.BackgroundProperty, new Binding() { Mode = BindingMode.OneWay, Converter = new SMColorConverter() });
        }

        #region Private

        private class SMColorConverter : IValueConverter
        {
            public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
            {
                // The is test followed by a direct cast works whether SMColor is a value type or a
                // reference type. A null or any other value returns null, and the panel stays
                // unfilled.
                if (value is NationalInstruments.Core.SMColor)
                {
                    NationalInstruments.Core.SMColor color = (NationalInstruments.Core.SMColor)value;
                    // Each channel maps straight onto the ARGB color. For example, alpha 255 and
                    // red 255 with green and blue 0 gives an opaque red brush.
                    return new SolidColorBrush(System.Windows.Media.Color.FromArgb(color.Alpha, color.Red, color.Green, color.Blue));
                }
                return null;
            }

            public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
            {
                // Display only; with a one-way binding no value is written back.
                throw new NotSupportedException();
            }
        }

        #endregion
    }
}
