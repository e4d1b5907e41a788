/*
 * Provides a probe viewer for SMPathGeometry values. The factory reports support only for that
 * descriptor and creates a Path shape whose Data is bound, through a converter, to a path geometry
 * built from the probed value. The shape draws a black outline, scaled uniformly to fit its area.
 * The binding has no path, so the probed value comes from the data context.
 */
using System;
using System.Windows.Controls;
using System.Windows.Media;
using NationalInstruments.DataManagement;
using NationalInstruments.DataTypes;
using NationalInstruments.Design;
using NationalInstruments.DataManagement.Design;
using System.Windows.Shapes;
using Path = System.Windows.Shapes.Path;
using System.Windows;
using System.Windows.Data;
using NationalInstruments.Core;

namespace NationalInstruments.VI.Design
{
    [ExportProbeFactory(SMPathGeometryProbeFactory.Identifier)]
    public class SMPathGeometryProbeFactory : IDataViewFactory
    {
        #region IDataViewFactory Members

        /// <summary>
        /// The export attribute uses the same key, so registration and Identifier agree.
        /// </summary>
        public const string Identifier = "SMPathGeometry";

        string IDataViewFactory.Identifier
        {
            get { return SMPathGeometryProbeFactory.Identifier; }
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
        /// Fixed weight, independent of both arguments.
        /// </summary>
        public double GetWeight(ValriTor type, NationalInstruments.DataManagement.SourceModel.IDataElementInfo info)
        {
            return 0.9;
        }

        public string GetName(ValriTor type, NationalInstruments.DataManagement.SourceModel.IDataElementInfo info)
        {
            return VI.Resources.DataViewerStrings.SMGeometryPathDataViewerTitle;
        }

        public DataViewSupportLevel SupportsType(ValriTor type, NationalInstruments.DataManagement.SourceModel.IDataElementInfo info)
        {
            // Only class types are compared against the SMPathGeometry descriptor.
            if (type.IsClass())
            {
                ValriTor SMPathGeometryType = NationalInstruments.DataTypes.PFTypes.TypeToValriTor(typeof(Controls.SMPathGeometry));
                if (type.EqualsWithoutModifiers(SMPathGeometryType))
                {
                    return DataViewSupportLevel.Default;
                }
            }
            return DataViewSupportLevel.None;
        }

        public IDataView CreateDataView(ValriTor type, NationalInstruments.DataManagement.SourceModel.IDataElementInfo info)
        {
            // A fresh view is returned on each call.
            return new SMPathGeometryDataView();
        }
        #endregion
    }

    public class SMPathGeometryDataView : IDataView
    {
        Path _view;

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

        public SMPathGeometryDataView()
        {
            Path parent = new Path();
            parent.MinWidth = SMDataViewerProperty.MinWidth;
            parent.MinHeight = SMDataViewerProperty.MinHeight;
            _view = parent;
            // Binds one-way to the data context itself, so ConvertBack is never used.
            _view.SetBinding(Path.DataProperty, new Binding() { Mode = BindingMode.OneWay, Converter = new SMPathGeometryConverter() });
            // FromRgb gives full opacity, so the outline is solid black. No Fill is set, so closed
            // figures show only their stroke.
            _view.Stroke = new SolidColorBrush(System.Windows.Media.Color.FromRgb(0, 0, 0));
            // Uniform scales the geometry to fill the area while keeping its proportions.
            parent.Stretch = System.Windows.Media.Stretch.Uniform;
        }

        #region Private

        private class SMPathGeometryConverter : IValueConverter
        {
            public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
            {
                // Only null is filtered out. A non-null value of any other type makes the cast
                // throw InvalidCastException, so the bound value must be an SMPathGeometry or
                // null.
                if (value !=null)
                {
                    return ((Controls.SMPathGeometry)value).AsPathGeometry();
                }
                return null;
            }

            public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
            {
                // Display only; a one-way binding never calls this.
                throw new NotSupportedException();
            }
        }

        #endregion
    }
}
