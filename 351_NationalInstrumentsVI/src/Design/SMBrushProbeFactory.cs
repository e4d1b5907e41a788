/*
 * Provides a probe viewer for three brush value types. The factory reports support only for their
 * type descriptors, and the data view it creates is a stretching Grid whose background is bound to
 * the probed value through a converter that turns the value into a platform brush. The binding
 * names no path, so the view gets the value as its data context. The factory's weight, name and
 * image members return fixed results whatever type is passed.
 */
using System;
using System.Windows.Controls;
using System.Windows.Media;
using NationalInstruments.Core;
using NationalInstruments.DataManagement;
using NationalInstruments.DataTypes;
using NationalInstruments.Design;
using NationalInstruments.DataManagement.Design;
using System.Windows;
using System.Windows.Data;

namespace NationalInstruments.VI.Design
{
    [ExportProbeFactory(SMBrushProbeFactory.Identifier)]
    public class SMBrushProbeFactory : IDataViewFactory
    {
        #region IDataViewFactory Members

        /// <summary>
        /// The export attribute above uses this same string, so the registration key and the
        /// interface's Identifier always agree.
        /// </summary>
        public const string Identifier = "SMBrush";

        string IDataViewFactory.Identifier
        {
            get { return SMBrushProbeFactory.Identifier; }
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
        /// Returns the same weight for every type and element info; both arguments are ignored.
        /// </summary>
        public double GetWeight(ValriTor type, NationalInstruments.DataManagement.SourceModel.IDataElementInfo info)
        {
            return 0.9;
        }

        public string GetName(ValriTor type, NationalInstruments.DataManagement.SourceModel.IDataElementInfo info)
        {
            return VI.Resources.DataViewerStrings.SMBrushDataViewerTitle;
        }

        public DataViewSupportLevel SupportsType(ValriTor type, NationalInstruments.DataManagement.SourceModel.IDataElementInfo info)
        {
            // Non-class types return None straight away, without building any descriptors.
            if (type.IsClass())
            {
                ValriTor SMLinearGradientType = NationalInstruments.DataTypes.PFTypes.TypeToValriTor(typeof(SMLinearGradientBrush));
                ValriTor SMRadialGradientType = NationalInstruments.DataTypes.PFTypes.TypeToValriTor(typeof(SMRadialGradientBrush));
                ValriTor SMSolidBrushType = NationalInstruments.DataTypes.PFTypes.TypeToValriTor(typeof(SMSolidColorBrush));
                // A match on any one of the three descriptors gives Default. For example, a type
                // equal to the solid color brush descriptor passes the third test, while any other
                // class falls through to None.
                if (type.EqualsWithoutModifiers(SMLinearGradientType) || type.EqualsWithoutModifiers(SMRadialGradientType) || type.EqualsWithoutModifiers(SMSolidBrushType))
                {
                    return DataViewSupportLevel.Default;
                }
            }
            return DataViewSupportLevel.None;
        }

        public IDataView CreateDataView(ValriTor type, NationalInstruments.DataManagement.SourceModel.IDataElementInfo info)
        {
            // A new view is built on every call; nothing is cached or shared between probes.
            return new SMBrushDataView();
        }
        #endregion
    }

    public class SMBrushDataView : IDataView
    {
        Grid _view;

        public PlatformVisual View
        {
            get { return _view; }
        }

        public double Width
        {
            get { return _view.Width; }
            set { _view.Width = (float)value; }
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

        public SMBrushDataView()
        {
            Grid parent = new Grid();
            parent.MinWidth = SMDataViewerProperty.MinWidth;
            parent.MinHeight = SMDataViewerProperty.MinHeight;
            parent.HorizontalAlignment = System.Windows.HorizontalAlignment.Stretch;
            parent.VerticalAlignment = System.Windows.VerticalAlignment.Stretch;
            _view = parent;
            // A Binding with no Path uses the element's data context itself as the source, so the
            // whole probed value goes through the converter. In OneWay mode updates flow only to
            // the display, so ConvertBack is never called.
            _view.SetBinding(Panel.BackgroundProperty, new Binding() { Mode = BindingMode.OneWay, Converter = new SMBrushConverter() });
        }

        #region Private
        private class SMBrushConverter : IValueConverter
        {
            public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
            {
                // Any value that is not an SMBrush, including null, gives a null background, so
                // the panel shows no fill.
                SMBrush brush = value as SMBrush;
                if (brush != null)
                {
                    return brush.ToBrush();
                }
                return null;
            }

            public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
            {
                // Throws because the view only displays values; the one-way binding never writes
                // back.
                throw new NotSupportedException();
            }
        }
        #endregion


    }
}
