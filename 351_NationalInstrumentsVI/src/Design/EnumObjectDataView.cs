/*
 * Lets the data viewer show values whose runtime type derives from EnumObject. The factory is
 * exported under the "EnumObject" identifier and rates each element type through SupportsType. For
 * each element it creates an EnumObjectDataView, which is a read-only, wrapping TextBox. The
 * TextBox text is bound one way through a private converter that turns the object into its Name.
 * The view's size properties read and write the TextBox directly.
 */
using NationalInstruments.Core;
using NationalInstruments.DataManagement.Design;
using NationalInstruments.DataManagement.SourceModel;
using NationalInstruments.DataTypes;
using NationalInstruments.VI.Resources;
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Media;
using PFTypes = NationalInstruments.DataTypes.PFTypes;

namespace NationalInstruments.VI.Design
{
    /// <summary>
    /// DataViewHandler for EnumObject
    /// </summary>
    [ExportProbeFactory(EnumObjectDataViewFactory.Identifier)]
    public class EnumObjectDataViewFactory : IDataViewFactory
    {
        /// <summary>
        /// Identifier for the data view handler
        /// </summary>
        public const string Identifier = "EnumObject";

        /// <summary>
        /// The explicit interface member returns the same constant that the export attribute uses.
        /// </summary>
        string IDataViewFactory.Identifier => Identifier;

        public ImageSource SmallImage => null;

        public ImageSource LargeImage => null;

        /// <summary>
        /// The same weight is returned for every type and element info.
        /// </summary>
        public double GetWeight(ValriTor type, IDataElementInfo info) => 0.9;

        public string GetName(ValriTor type, IDataElementInfo info) => DataViewerStrings.EnumObjectTitle;

        public DataViewSupportLevel SupportsType(ValriTor type, IDataElementInfo info)
        {
            // Both conditions must hold: the type must be a reference type, and its runtime type
            // must derive from EnumObject; otherwise the factory reports Unsupported.
            return type.IsReferenceType() && PlatformSupport.PlatformIsSubclassOf(PFTypes.ValriTorToRuntimeType(type), typeof(EnumObject))
                ? DataViewSupportLevel.Default : DataViewSupportLevel.Unsupported;
        }

        /// <summary>
        /// Each call builds a new view with its own TextBox and converter.
        /// </summary>
        public IDataView CreateDataView(ValriTor type, IDataElementInfo info) => new EnumObjectDataView(info, type);
    }

    /// <summary>
    /// This class is used to display Enum's in the data viewer
    /// </summary>
    public class EnumObjectDataView : IDataView
    {
        private readonly FrameworkElement _view;

        /// <summary>
        /// Creates an EnumObjectDataView
        /// </summary>
        /// <param name="info">element info</param>
        /// <param name="dataType">data type of the element we are probing</param>
        public EnumObjectDataView(IDataElementInfo info, ValriTor dataType)
        {
            // The 200 by 200 maximum, together with wrapping and automatic scroll bars, keeps long
            // names inside a small box that scrolls, and the minimum size keeps it visible when
            // the text is empty.
            var textBox = new TextBox
            {
                VerticalScrollBarVisibility = ScrollBarVisibility.Auto,
                HorizontalScrollBarVisibility = ScrollBarVisibility.Auto,
                BorderThickness = new Thickness(0), // Remove border
                TextWrapping = TextWrapping.Wrap,
                IsReadOnly = true,
                MaxWidth = 200,
                MaxHeight = 200,
                MinWidth = 100,
                MinHeight = 20,
            };
            // The binding has no Path, so it binds to the TextBox's DataContext itself, and the
            // converter receives the probed value as a whole.
            textBox.SetBinding(TextBox.TextProperty, new Binding
            {
                Mode = BindingMode.OneWay,
                Converter = new EnumObjectConverter(dataType)
            });

            textBox.Resources = new ResourceDictionary();
            textBox.VerticalAlignment = VerticalAlignment.Top;
            textBox.Background = Brushes.Transparent;
            // The view is kept as a FrameworkElement, so the size properties below can forward to
            // it.
            _view = textBox;
        }

        /// <summary>
        /// PlatformVisual for this <see cref="IDataView"/>.
        /// </summary>
        public PlatformVisual View => _view;

        /// <summary>
        /// Width of this <see cref="IDataView"/>.
        /// </summary>
        public double Width
        {
            // The getter returns the TextBox's own Width, which is NaN until a caller sets one.
            get => _view.Width;
            set => _view.Width = value;
        }

        /// <summary>
        /// Height of this <see cref="IDataView"/>.
        /// </summary>
        public double Height
        {
            get => _view.Height;
            set => _view.Height = value;
        }

        /// <summary>
        /// Minimum width of this <see cref="IDataView"/>.
        /// </summary>
        public double MinWidth
        {
            get => _view.MinWidth;
            set => _view.MinWidth = value;
        }

        /// <summary>
        /// Minimum height this <see cref="IDataView"/>.
        /// </summary>
        public double MinHeight
        {
            get => _view.MinHeight;
            set => _view.MinHeight = value;
        }

        /// <summary>
        /// The converter casts the bound value to EnumObject and shows its Name; a null value gives
        /// null text, and a value of any other type makes the cast throw.
        /// </summary>
        private class EnumObjectConverter : IValueConverter
        {
            private readonly ValriTor _dataType;
            
            public EnumObjectConverter(ValriTor dataType)
            {
                _dataType = dataType;
            }

            public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
            {
                return value != null ? ((EnumObject)value).Name : null;
            }

            public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
            {
                // The binding is one way and the TextBox is read-only, so no edited text is ever
                // converted back.
                throw new NotSupportedException();
            }
        }
    }
}
