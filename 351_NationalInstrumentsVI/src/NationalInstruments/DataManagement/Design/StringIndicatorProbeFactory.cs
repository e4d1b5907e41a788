/*
 * Supplies a probe that shows a value as read-only, wrapping text in a TextBox.
 * StringIndicatorProbeFactory rates how well it fits a given type and builds a StringDataView for
 * it. The TextBox has two one-way bindings to its DataContext, because neither binding sets a
 * Source or Path. One binding turns the value into display text through the nested
 * StringViewerConverter. The other wraps the value in a DataElement through
 * ValueToDataItemConverter, which is defined alongside TableProbeFactory.
 */
using System;
using System.ComponentModel.Composition;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Media;
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.DataManagement.SourceModel;
using NationalInstruments.DataTypes;
using NationalInstruments.DataValues;
using NationalInstruments.MocCommon.Design;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.VI.Resources;

namespace NationalInstruments.DataManagement.Design
{
    /// <summary>
    /// Defines a string probe factory.
    /// </summary>
    [ExportProbeFactory(Identifier)]
    [BindsToKeyword("NationalInstruments.LabVIEW.VI.Modeling.VirtualInstrument")]
    [BindsToKeyword("DataDepotViewer")]
    public sealed class StringIndicatorProbeFactory : IDataViewFactory
    {
        /// <summary>
        /// <see cref="IDataViewFactory.Identifier"/>
        /// </summary>
        public const string Identifier = "VIString";

        /// <summary>
        /// Gets or sets the host.
        /// </summary>
        /// <value>The host.</value>
        [Import]
        public ICompositionHost Host { get; set; }

        /// <summary>
        /// <see cref="IDataViewFactory.Identifier"/>
        /// </summary>
        string IDataViewFactory.Identifier
        {
            get { return Identifier; }
        }

        /// <summary>
        /// <see cref="IDataViewFactory.SmallImage"/>
        /// </summary>
        public ImageSource SmallImage
        {
            get { return null; }
        }

        /// <summary>
        /// <see cref="IDataViewFactory.LargeImage"/>
        /// </summary>
        public ImageSource LargeImage
        {
            get { return null; }
        }

        /// <summary>
        /// <see cref="IDataViewFactory.GetWeight(ValriTor,IDataElementInfo)"/>
        /// </summary>
        public double GetWeight(ValriTor type, IDataElementInfo info)
        {
            // The weight is a constant, whatever the type or info. TableProbeFactory returns 0.92
            // in the same place.
            return 0.9;
        }

        /// <summary>
        /// <see cref="IDataViewFactory.GetName( ValriTor, IDataElementInfo )"/>
        /// </summary>
        public string GetName(ValriTor type, IDataElementInfo info)
        {
            return LocalizedStrings.StringIndicatorProbe_Name;
        }

        /// <summary>
        /// <see cref="IDataViewFactory.SupportsType(ValriTor,IDataElementInfo)"/>
        /// </summary>
        public DataViewSupportLevel SupportsType(ValriTor type, IDataElementInfo info)
        {
            // Every set type other than a string or path still gets Basic support, so this probe
            // is offered for clusters and other types too. Unset types are the only ones refused.
            if (type.IsUnset())
            {
                // Have an Unset type
                return DataViewSupportLevel.None;
            }
            else if (type.IsString() || type.IsPath())
            {
                // Have a String type like Path, Enum, String
                return DataViewSupportLevel.Strong;
            }
            else
            {
                // Have some other data type like cluster, ...
                return DataViewSupportLevel.Basic;
            }
        }

        /// <summary>
        /// <see cref="IDataViewFactory.CreateDataView(ValriTor,IDataElementInfo)"/>
        /// </summary>
        public IDataView CreateDataView(ValriTor type, IDataElementInfo info)
        {
            // A new view is built on every call; nothing is cached in the factory.
            return new StringDataView(info, type);
        }
    }

    /// <summary>
    /// Creates a TextBox data view for string values.
    /// </summary>
    public class StringDataView : IDataView
    {
        private readonly FrameworkElement _view;

        /// <summary>
        /// Creates a new instance of the StringDataView class.
        /// </summary>
        public StringDataView(IDataElementInfo info, ValriTor dataType)
        {
            var stringViewer = new TextBox();
            // The shared probe setup runs first, so the settings below override any of the same
            // properties it sets.
            DebuggingToolViewModel.SetupProbeControl(stringViewer);

            // Text wraps within a MaxWidth of 200, so scroll bars appear only when the content
            // grows past the 200 by 200 limits.
            stringViewer.VerticalScrollBarVisibility = ScrollBarVisibility.Auto;
            stringViewer.HorizontalScrollBarVisibility = ScrollBarVisibility.Auto;
            stringViewer.BorderThickness = new Thickness(0);
            stringViewer.TextWrapping = TextWrapping.Wrap;
            stringViewer.IsReadOnly = true;
            stringViewer.MaxWidth = 200;
            stringViewer.MaxHeight = 200;
            stringViewer.MinWidth = 100;
            stringViewer.MinHeight = 20;
            // With no Path or Source, this binding uses the DataContext itself, so the displayed
            // text follows whatever value is assigned as the DataContext.
            stringViewer.SetBinding(
                TextBox.TextProperty,
                new Binding
                {
                    Mode = BindingMode.OneWay,
                    Converter = new StringViewerConverter(stringViewer, dataType)
                });
            stringViewer.Resources = new ResourceDictionary();
            // This second binding also reads the DataContext and attaches the value, wrapped as a
            // DataElement, to the TextBox for data capture.
            stringViewer.SetBinding(
                DataCaptureHelper.DataElementProperty,
                new Binding
                {
                    Mode = BindingMode.OneWay,
                    Converter = new ValueToDataItemConverter(info, dataType)
                });
            stringViewer.VerticalAlignment = VerticalAlignment.Top;
            stringViewer.Background = Brushes.Transparent;

            _view = stringViewer;

            // The display mode is set only when info provides a StringDataDisplayFormat. Otherwise
            // the attached mode is left untouched.
            if (info is IDataDisplayFormatProvider provider && provider.DisplayFormat is StringDataDisplayFormat textFormat)
            {
                // Only the Escaped mode maps to escaped display. Every other DisplayMode falls
                // back to Default.
                var useEscapeSequences = textFormat.DisplayMode == SMTextDisplayMode.Escaped;
                NationalInstruments.Controls.StringControlBehavior.SetTextDisplayMode(stringViewer, useEscapeSequences ? NationalInstruments.Controls.TextDisplayMode.Escaped : NationalInstruments.Controls.TextDisplayMode.Default);
            }
        }

        /// <see cref="PlatformVisual.Child"/>
        public PlatformVisual View
        {
            // View is the TextBox itself, and the size properties below read and write it
            // directly.
            get { return _view; }
        }

        /// <summary>
        /// See <see cref="FrameworkElement.Width"/>
        /// </summary>
        public double Width
        {
            get { return _view.Width; }
            set { _view.Width = value; }
        }

        /// <summary>
        /// See <see cref="FrameworkElement.Height"/>
        /// </summary>
        public double Height
        {
            get { return _view.Height; }
            set { _view.Height = value; }
        }

        /// <summary>
        /// See <see cref="FrameworkElement.MinWidth"/>
        /// </summary>
        public double MinWidth
        {
            get { return _view.MinWidth; }
            set { _view.MinWidth = value; }
        }

        /// <summary>
        /// See <see cref="FrameworkElement.MinHeight"/>
        /// </summary>
        public double MinHeight
        {
            get { return _view.MinHeight; }
            set { _view.MinHeight = value; }
        }

        /// <summary>
        /// Converts a VIStringPrimitiveObservableValue value to "a single line description" and
        /// then to a string limited by a certain number of characters
        /// </summary>
        private class StringViewerConverter : IValueConverter
        {
            private readonly TextBox _textBox;
            private readonly ValriTor _dataType;

            public StringViewerConverter(TextBox textBox, ValriTor dataType)
            {
                _textBox = textBox;
                _dataType = dataType;
            }

            public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
            {
                // Strings pass through as they are. Any other value, including null, is rendered
                // by DataDisplayHelper, capped at 10000 characters and using the probe's data
                // type.
                var text = value as string;
                if (text == null)
                {
                    text = DataDisplayHelper.DataToDisplayString(value, 10000, _dataType);
                }

                // The mode is read from the TextBox on each conversion, so later conversions use
                // whatever mode is attached at that time. If there is no mode, or Format returns
                // null, the plain text is shown.
                var escapeSequences = NationalInstruments.Controls.StringControlBehavior.GetTextDisplayMode(_textBox);
                return escapeSequences?.Format(text) ?? text;
            }

            public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
            {
                // Both bindings are one-way, so converting back is never needed.
                throw new NotSupportedException();
            }
        }
    }
}
