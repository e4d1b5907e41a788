using System;
using System.ComponentModel.Composition;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Media;
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.DataTypes;
using NationalInstruments.DataValues;
using NationalInstruments.DataManagement;
using NationalInstruments.DataManagement.SourceModel;
using NationalInstruments.Design;
using NationalInstruments.MocCommon.Design;
using NationalInstruments.LabVIEW.VI;
using NationalInstruments.LabVIEW.VI.Resources;

namespace NationalInstruments.DataManagement.Design
{
    /// <summary>
    /// Provides the string probe factory implementation.
    /// </summary>
    [ExportProbeFactory(Identifier)]
    [BindsToKeyword("NationalInstruments.LabVIEW.VI.Modeling.VirtualInstrument")]
    [BindsToKeyword("DataDepotViewer")]
    public sealed class StringIndicatorProbeFactory : IDataViewFactory
    {
        /// <summary>Identifier</summary>
        public const string Identifier = "VIString";

        /// <summary>
        /// Gets or sets the composition host
        /// </summary>
        [Import]
        public ICompositionHost? Host { get; set; }

        string IDataViewFactory.Identifier => Identifier;

        /// <summary>
        /// Gets the factory small icon.
        /// </summary>
        public ImageSource? SmallImage => null;

        /// <summary>
        /// Gets the factory big icon.
        /// </summary>
        public ImageSource? LargeImage => null;

        /// <summary>
        /// Gets the weight the IDataViewFactory can support a given data type.
        /// </summary>
        /// <param name="type">the data type</param>
        /// <param name="info">data element serializer</param>
        /// <returns>the weight of the supported data</returns>
        public double GetWeight(ValriTor type, IDataElementInfo? info)
        {
            // Fixed weight regardless of type; TableProbeFactory returns 0.92, so where both apply
            // this one weighs less.
            return 0.9;
        }

        /// <summary>
        /// Gets the name of the Data Viewer.
        /// </summary>
        /// <param name="type">the data type</param>
        /// <param name="info">data element serializer</param>
        /// <returns>the name of the Data Viewer</returns>
        public string GetName(ValriTor type, IDataElementInfo? info)
        {
            return LocalizedStrings.StringIndicatorProbe_Name;
        }

        /// <summary>
        /// Gets whether the IDataViewFactory support the type.
        /// </summary>
        /// <param name="type">the data type</param>
        /// <param name="info">data element serializer</param>
        /// <returns>the supports of the IDataViewFactory support. DataViewSupportLevel.NotSupported means not, DataViewSupportLevel.Default means default, otherwise weighted</returns>
        public DataViewSupportLevel SupportsType(ValriTor type, IDataElementInfo? info)
        {
            // An unset type is rejected before the string and path checks.
            if (type.IsUnset())
            {
                return DataViewSupportLevel.NotSupported;
            }
            if (type.IsString())
            {
                // string data should be the default viewer to match existing LV behavior, LVRTM-48403
                return DataViewSupportLevel.Default;
            }
            // Paths are also treated as a default for this viewer.
            if (PFTypes.IsPath(type))
            {
                return DataViewSupportLevel.Default;
            }
            // Every other set type is accepted as a non-default choice, with the text coming from
            // the display-string conversion.
            return DataViewSupportLevel.Supported;
        }

        /// <summary>
        /// Creates an IDataView for use in a DataViewer.
        /// </summary>
        /// <param name="type">the data type</param>
        /// <param name="info">data element serializer</param>
        /// <returns></returns>
        public IDataView CreateDataView(ValriTor type, IDataElementInfo? info)
        {
            // Host and info are nullable here but are passed on as non-null; the composition
            // import is expected to have filled Host.
            return new StringDataView(Host!, info!, type);
        }
    }

    /// <summary>
    /// The IDataView implementation for displaying string data.
    /// </summary>
    public class StringDataView : IDataView
    {
        private readonly FrameworkElement _view;

        /// <summary>
        /// Creates a new instance of <see cref="StringDataView"/>.
        /// </summary>
        public StringDataView(ICompositionHost host, IDataElementInfo info, ValriTor dataType)
        {
            var textBox = new TextBox();
            DebuggingToolViewModel.SetupProbeControl(textBox);

            textBox.VerticalScrollBarVisibility = ScrollBarVisibility.Auto;
            textBox.HorizontalScrollBarVisibility = ScrollBarVisibility.Auto;

            textBox.BorderThickness = new Thickness();
            textBox.TextWrapping = TextWrapping.Wrap;
            textBox.IsReadOnly = true;
            // Bounded to 100 to 200 wide and 20 to 200 high; longer text wraps and scrolls inside
            // these bounds.
            textBox.MaxWidth = 200;
            textBox.MaxHeight = 200;
            textBox.MinWidth = 100;
            textBox.MinHeight = 20;
            // The binding has no path, so the whole DataContext value is converted to text.
            textBox.SetBinding(TextBox.TextProperty, new Binding()
            {
                Mode = BindingMode.OneWay,
                Converter = new StringViewerConverter(dataType)
            });

            textBox.Resources = new ResourceDictionary();
            // Also has no path and turns the same DataContext value into a data element for
            // capture.
            textBox.SetBinding(DataCaptureHelper.DataElementProperty, new Binding()
            {
                Mode = BindingMode.OneWay,
                Converter = new ValueToDataItemConverter(info, dataType)
            });
            textBox.VerticalAlignment = VerticalAlignment.Top;

            textBox.Background = Brushes.Transparent;

            _view = textBox;
        }

        /// <summary>
        /// Gets the view.
        /// </summary>
        public PlatformVisual View
        {
            get { return _view; }
        }

        /// <summary>
        /// Gets or sets the width of the view.
        /// </summary>
        public double Width
        {
            get
            {
                return _view.Width;
            }
            set
            {
                _view.Width = value;
            }
        }

        /// <summary>
        /// Gets or sets the height of the view.
        /// </summary>
        public double Height
        {
            get
            {
                return _view.Height;
            }
            set
            {
                _view.Height = value;
            }
        }

        /// <summary>
        /// Gets or sets the minimum width of the view.
        /// </summary>
        public double MinWidth
        {
            get
            {
                return _view.MinWidth;
            }
            set
            {
                _view.MinWidth = value;
            }
        }

        /// <summary>
        /// Gets or sets the minimum height of the view.
        /// </summary>
        public double MinHeight
        {
            get
            {
                return _view.MinHeight;
            }
            set
            {
                _view.MinHeight = value;
            }
        }

        private class StringViewerConverter : IValueConverter
        {
            private readonly ValriTor _dataType;

            public StringViewerConverter(ValriTor dataType)
            {
                _dataType = dataType;
            }

            object? IValueConverter.Convert(object? value, Type targetType, object? parameter, System.Globalization.CultureInfo culture)
            {
                if (value is string)
                    return value;
                // Non-string values are formatted with a limit of 10000 passed to the display
                // helper, using the probe's declared type.
                return DataDisplayHelper.DataToDisplayString(value!, 10000, _dataType);
            }

            object? IValueConverter.ConvertBack(object? value, Type targetType, object? parameter, System.Globalization.CultureInfo culture)
            {
                throw new NotImplementedException();
            }
        }
    }
}
