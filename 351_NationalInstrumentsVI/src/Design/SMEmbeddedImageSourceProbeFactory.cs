/*
 * Provides a probe viewer for SMEmbeddedImageSource values. The factory reports support for that
 * type descriptor alone and creates an Image element whose Source is bound, through a converter,
 * to a picture built from the probed value. The binding has no path, so the value comes from the
 * element's data context. Weight, name and images do not depend on the type asked about.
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
    [ExportProbeFactory(SMEmbeddedImageSourceProbeFactory.Identifier)]
    public class SMEmbeddedImageSourceProbeFactory : IDataViewFactory
    {
        #region IDataViewFactory Members

        /// <summary>
        /// The export attribute shares this string, so both keys match.
        /// </summary>
        public const string Identifier = "SMEmbeddedImageSource";

        string IDataViewFactory.Identifier
        {
            get { return SMEmbeddedImageSourceProbeFactory.Identifier; }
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
        /// Constant weight; the type and element info are not consulted.
        /// </summary>
        public double GetWeight(ValriTor type, NationalInstruments.DataManagement.SourceModel.IDataElementInfo info)
        {
            return 0.9;
        }

        public string GetName(ValriTor type, NationalInstruments.DataManagement.SourceModel.IDataElementInfo info)
        {
            return VI.Resources.DataViewerStrings.SMEmbeddedImageSourceDataViewerTitle;
        }

        public DataViewSupportLevel SupportsType(ValriTor type, NationalInstruments.DataManagement.SourceModel.IDataElementInfo info)
        {
            // Non-class types are rejected before any descriptor is built.
            if (type.IsClass())
            {
                ValriTor SMEmbeddedImageSourceType = NationalInstruments.DataTypes.PFTypes.TypeToValriTor(typeof(SMEmbeddedImageSource));
                if (type.EqualsWithoutModifiers(SMEmbeddedImageSourceType))
                {
                    return DataViewSupportLevel.Default;
                }
            }
            return DataViewSupportLevel.None;
        }

        public IDataView CreateDataView(ValriTor type, NationalInstruments.DataManagement.SourceModel.IDataElementInfo info)
        {
            // Returns a new view on each call.
            return new SMEmbeddedImageSourceDataView();
        }
        #endregion
    }

    public class SMEmbeddedImageSourceDataView : IDataView
    {
        Image _view;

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

        public SMEmbeddedImageSourceDataView()
        {
            Image parent = new Image();
            // The minimum size comes from the shared viewer constants, 150 wide by 20 high, so an
            // empty image still takes up space.
            parent.MinWidth = SMDataViewerProperty.MinWidth;
            parent.MinHeight = SMDataViewerProperty.MinHeight;
            _view = parent;
            // With no Path the whole data context is converted. The binding is one-way, so the
            // converter runs only toward the view.
            _view.SetBinding(Image.SourceProperty, new Binding() { Mode = BindingMode.OneWay, Converter = new SMEmbeddedImageSourceConverter() });
            // Uniform scales the picture to fit the element while keeping its aspect ratio;
            // setting it after the binding does not change the result.
            parent.Stretch = System.Windows.Media.Stretch.Uniform;
        }

        #region Private

        private class SMEmbeddedImageSourceConverter : IValueConverter
        {
            public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
            {
                SMEmbeddedImageSource sourcce = value as SMEmbeddedImageSource;
                // A null value or any other type gives a null Source and a blank image. The
                // as-cast result is used only after this check, so it is never null when
                // dereferenced.
                if (!(value is SMEmbeddedImageSource))
                {
                    return null;
                }
                else
                {
                    // A new image is created from the source each time the binding converts, which
                    // happens whenever the bound value changes.
                    return sourcce.CreateImage().Image;
                }
            }

            public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
            {
                // Display only; the one-way binding never calls this.
                throw new NotSupportedException();
            }
        }
        #endregion


    }
}
