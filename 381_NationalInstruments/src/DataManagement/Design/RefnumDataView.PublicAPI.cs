/*
 * Supplies a read-only text view for refnum data. RefnumValueProbeFactory reports Internal support
 * for ValriTor types that are refnums or .NET refnums, and it creates a RefnumDataView from the
 * element info and the type. The view is a wrapping, borderless TextBox with two one-way bindings
 * to its DataContext. One binding shows Refnum values as text through DataDisplayHelper. The other
 * feeds a ValueToDataItemConverter result into DataCaptureHelper.DataElementProperty. The view's
 * size properties read and write the TextBox directly.
 */
using System;
using System.ComponentModel.Composition;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Media;
using NationalInstruments.DataManagement.SourceModel;
using NationalInstruments.DataTypes;
using NationalInstruments.LabVIEW.VI.Resources;
using NationalInstruments.DataValues;
using NationalInstruments.MocCommon.Composition;
using NationalInstruments.MocCommon.Design;
using NationalInstruments.Core;

#pragma warning disable 1591

namespace NationalInstruments.DataManagement.Design
{
    /// <summary>
    /// The export attribute and the explicit Identifier property share the Identifier constant, so
    /// the two stay the same.
    /// </summary>
    [ExportProbeFactory(Identifier)]
    [BindsToKeywordAttribute("NationalInstruments.LabVIEW.VI.Modeling.VirtualInstrument")]
    public sealed class RefnumValueProbeFactory : IDataViewFactory
    {
        private const string Identifier = "RefnumValue";

        string IDataViewFactory.Identifier
        {
            get { return Identifier; }
        }

        public ImageSource SmallImage
        {
            get { return null;  }
        }

        public ImageSource LargeImage
        {
            get { return null;  }
        }

        /// <summary>
        /// Returns a constant weight of 0.9 whatever the type or info is.
        /// </summary>
        public double GetWeight(ValriTor type, IDataElementInfo info)
        {
            return 0.9;
        }

        public string GetName(ValriTor type, IDataElementInfo info)
        {
            return DataViewerStrings.RefnumViewerName;
        }

        /// <summary>
        /// Plain refnums and .NET refnums are both accepted. Every other type is NotSupported.
        /// CreateDataView does not repeat this check.
        /// </summary>
        public DataViewSupportLevel SupportsType(ValriTor type, IDataElementInfo info)
        {
            if (type.IsRefnum() || type.IsDotNetRefnum())
            {
                return DataViewSupportLevel.Internal;
            }
            return DataViewSupportLevel.NotSupported;
        }

        public IDataView CreateDataView(ValriTor type, IDataElementInfo info)
        {
            return new RefnumDataView(info, type);
        }

    }

    public class RefnumDataView : IDataView
    {
        /// <summary>
        /// One-way converter: ConvertBack throws, which the OneWay bindings never call.
        /// </summary>
        private class RefnumViewerConverter : IValueConverter
        {
            public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
            {
                // Only Refnum instances are formatted, with 10000 passed to
                // DataDisplayHelper.DataToDisplayString. Null and every other type show an empty
                // string.
                if (value is Refnum)
                {
                    return DataDisplayHelper.DataToDisplayString(value, 10000);
                }
                return string.Empty;
            }

            public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
            {
                throw new NotSupportedException();
            }
        }

        #region Constructors
        public RefnumDataView(IDataElementInfo info, ValriTor type)
        {
            TextBox view = new TextBox();
            DebuggingToolViewModel.SetupProbeControl(view);
            view.VerticalScrollBarVisibility = ScrollBarVisibility.Auto;
            view.BorderThickness = new Thickness(0);
            view.TextWrapping = TextWrapping.Wrap;
            view.IsReadOnly = true;
            // A Binding with no Path or Source uses the TextBox's DataContext itself as the value
            // to convert.
            view.SetBinding(TextBox.TextProperty, new Binding { Mode = BindingMode.OneWay, Converter = new RefnumViewerConverter() });
            view.Resources = new ResourceDictionary();
            // Reads the same DataContext, converts it with the constructor's info and type, and
            // stores the result on the DataCaptureHelper attached property.
            view.SetBinding(DataCaptureHelper.DataElementProperty, new Binding { Mode = BindingMode.OneWay, Converter = new ValueToDataItemConverter(info, type) });
            // Default minimum size. It can be replaced through MinWidth and MinHeight.
            view.MinWidth = 100;
            view.MinHeight = 20;
            _view = view;
        }
        #endregion

        #region Properties

        /// <summary>
        /// Always returns the single TextBox created in the constructor.
        /// </summary>
        public PlatformVisual View
        {
            get
            {
                return _view;
            }
        }

        public double Width
        {
            get { return _view.Width; }
            set { _view.Width = value; }
        }

        public double Height
        {
            get { return _view.Height; }
            set { _view.Height = value; }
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
        #endregion

        #region Private
        /// <summary>
        /// Set once in the constructor. All size properties pass through to this control.
        /// </summary>
        private readonly TextBox _view;
        #endregion
    }
}
