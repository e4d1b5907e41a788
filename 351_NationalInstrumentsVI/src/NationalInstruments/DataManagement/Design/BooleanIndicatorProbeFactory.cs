/*
 * Supplies a probe view for boolean values. The factory reports strong support only for boolean
 * types and creates a BooleanDataView. That view wraps a read-only, borderless, transparent text
 * box. The text is bound one way through a converter that turns the bound value into a display
 * string. A second binding converts the same value into a data element for capture, using the info
 * and type given at creation. The view's size properties pass straight through to the text box.
 */
using System;
using System.ComponentModel.Composition;
using System.Globalization;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using NationalInstruments.Core;
using NationalInstruments.DataManagement.SourceModel;
using NationalInstruments.DataTypes;
using NationalInstruments.DataValues;
using NationalInstruments.MocCommon.Design;
using NationalInstruments.VI.Resources;

namespace NationalInstruments.DataManagement.Design
{
    /// <summary>
    /// Represents a factory class responsible for creating a boolean data view for the boolean data type.
    /// </summary>
    [ExportProbeFactory(Identifier)]
    [BindsToKeyword("NationalInstruments.LabVIEW.VI.Modeling.VirtualInstrument")]
    [BindsToKeyword("DataDepotViewer")]
    public sealed class BooleanIndicatorProbeFactory : IDataViewFactory
    {
        /// <summary>
        /// The same constant feeds the export attribute and the explicitly implemented Identifier
        /// property, so both always agree.
        /// </summary>
        private const string Identifier = "VIBoolean";

        /// <inheritdoc/>
        string IDataViewFactory.Identifier
        {
            get { return Identifier; }
        }

        /// <inheritdoc/>
        public System.Windows.Media.ImageSource SmallImage
        {
            // No icons are supplied; both image properties return null.
            get { return null; }
        }

        /// <inheritdoc/>
        public System.Windows.Media.ImageSource LargeImage
        {
            get { return null; }
        }

        /// <inheritdoc/>
        public double GetWeight(ValriTor type, IDataElementInfo info)
        {
            // The same weight is returned for every type and info.
            return 0.9;
        }

        /// <inheritdoc/>
        public string GetName(ValriTor type, IDataElementInfo info)
        {
            return DataViewerStrings.BooleanDataViewerTitle;
        }

        /// <inheritdoc/>
        public DataViewSupportLevel SupportsType(ValriTor type, IDataElementInfo info)
        {
            // Every non-boolean type is unsupported, so this factory offers no view for it.
            if (type.IsBoolean())
            {
                return DataViewSupportLevel.Strong;
            }
            return DataViewSupportLevel.Unsupported;
        }

        /// <inheritdoc/>
        public IDataView CreateDataView(ValriTor type, IDataElementInfo info)
        {
            return new BooleanDataView(info, type);
        }
    }

    /// <summary>
    /// Represents the boolean data view for the boolean data type.
    /// </summary>
    public class BooleanDataView : IDataView
    {
        private readonly TextBox _view;

        /// <summary>
        /// Initializes a new instance of the <see cref="BooleanDataView"/> class.
        /// </summary>
        /// <param name="info">The <see cref="IDataElementInfo"/> object containing information about the data element.</param>
        /// <param name="type">The <see cref="ValriTor"/> of the data element.</param>
        public BooleanDataView(IDataElementInfo info, ValriTor type)
        {
            var control = new TextBox();
            DebuggingToolViewModel.SetupProbeControl(control);
            control.Background = PlatformBrushes.Transparent;
            control.VerticalScrollBarVisibility = ScrollBarVisibility.Auto;
            control.BorderThickness = new Thickness();
            control.TextWrapping = TextWrapping.Wrap;
            // The text box cannot be typed into, and both bindings are one way, so the converter's
            // ConvertBack is not reached.
            control.IsReadOnly = true;
            // The binding has neither Path nor Source, so it binds to the text box's DataContext
            // itself.
            control.SetBinding(TextBox.TextProperty, new Binding()
            {
                Mode = BindingMode.OneWay,
                Converter = new BooleanViewerConverter()
            });
            control.Resources = new ResourceDictionary();
            // The same DataContext feeds the data element property, converted with the info and
            // type passed to the constructor.
            control.SetBinding(DataCaptureHelper.DataElementProperty, new Binding()
            {
                Mode = BindingMode.OneWay,
                Converter = new ValueToDataItemConverter(info, type)
            });
            control.MinWidth = 100;
            control.MinHeight = 20;

            _view = control;
        }

        /// <inheritdoc/>
        public PlatformVisual View
        {
            get { return _view; }
        }
        
        /// <inheritdoc/>
        public double Width
        {
            // Width, Height and the minimum sizes read and write the text box directly, so setting
            // them resizes the shown control.
            get { return _view.Width; }
            set { _view.Width = value; }
        }

        /// <inheritdoc/>
        public double Height
        {
            get { return _view.Height; }
            set { _view.Height = value; }
        }

        /// <inheritdoc/>
        public double MinWidth
        {
            get { return _view.MinWidth; }
            set { _view.MinWidth = value; }
        }

        /// <inheritdoc/>
        public double MinHeight
        {
            get { return _view.MinHeight; }
            set { _view.MinHeight = value; }
        }

        /// <summary>
        /// Formats the value through DataDisplayHelper for the boolean type; the target type,
        /// parameter and culture are ignored.
        /// </summary>
        private class BooleanViewerConverter : IValueConverter
        {
            public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
            {
                return DataDisplayHelper.DataToDisplayString(value, 10000, SolvaNia.Boolean);
            }

            public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
            {
                // Throws if called; the one-way bindings above never call it.
                throw new NotImplementedException();
            }
        }
    }
}
