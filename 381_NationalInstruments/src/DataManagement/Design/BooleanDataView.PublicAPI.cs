/*
 * Supplies a read-only text view for boolean data. BooleanIndicatorProbeFactory reports Internal
 * support only for boolean ValriTor types, and it builds a BooleanDataView from the element info
 * and the type. That view is a wrapping, borderless TextBox with two one-way bindings to its own
 * DataContext. One binding turns the value into the localized true or false text. The other passes
 * the value through a ValueToDataItemConverter into DataCaptureHelper.DataElementProperty. The
 * size properties of the view read and write the TextBox directly.
 */
using System.ComponentModel.Composition;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Media;
using NationalInstruments.Core;
using NationalInstruments.DataManagement.SourceModel;
using NationalInstruments.DataTypes;
using NationalInstruments.LabVIEW.VI.Resources;
using NationalInstruments.MocCommon.Composition;
using NationalInstruments.MocCommon.Design;
using System;
using System.Globalization;

#pragma warning disable 1591

namespace NationalInstruments.DataManagement.Design
{
    /// <summary>
    /// The export attribute and the explicit Identifier property both use the Identifier constant,
    /// so the two always agree.
    /// </summary>
    [ExportProbeFactory(Identifier)]
    [BindsToKeywordAttribute("NationalInstruments.LabVIEW.VI.Modeling.VirtualInstrument")]
    [BindsToKeywordAttribute("DataDepotViewer")]
    public sealed class BooleanIndicatorProbeFactory : IDataViewFactory
    {
        private const string Identifier = "VIBoolean";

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
        /// Returns a fixed weight of 0.9 whatever the type or info is.
        /// </summary>
        public double GetWeight(ValriTor type, IDataElementInfo info)
        {
            return 0.9;
        }

        public string GetName(ValriTor type, IDataElementInfo info)
        {
            return DataViewerStrings.BooleanDataViewerTitle;
        }

        /// <summary>
        /// Only boolean types get Internal support. CreateDataView does not check the type itself,
        /// so this method is the only type check.
        /// </summary>
        public DataViewSupportLevel SupportsType(ValriTor type, IDataElementInfo info)
        {
            if (type.IsBoolean())
            {
                return DataViewSupportLevel.Internal;
            }
            return DataViewSupportLevel.NotSupported;
        }

        public IDataView CreateDataView(ValriTor type, IDataElementInfo info)
        {
            return new BooleanDataView(info, type);
        }

    }

    public class BooleanDataView : IDataView
    {
        /// <summary>
        /// Works one way only: ConvertBack throws, which matches the OneWay bindings in the
        /// constructor.
        /// </summary>
        private class BooleanViewerConverter : IValueConverter
        {
            public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
            {
                // Any value that is not a bool, including null, shows the False text. Only a boxed
                // true shows the True text.
                if (!(value is bool) || (bool)value == false)
                {
                    return DataViewerStrings.BooleanValueFalse;
                }
                
                return DataViewerStrings.BooleanValueTrue;
            }

            public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
            {
                throw new NotSupportedException();
            }
        }

        #region Constructors
        public BooleanDataView(IDataElementInfo info, ValriTor type)
        {
            TextBox view = new TextBox();
            DebuggingToolViewModel.SetupProbeControl(view);
            view.VerticalScrollBarVisibility = ScrollBarVisibility.Auto;
            view.BorderThickness = new Thickness(0);
            view.TextWrapping = TextWrapping.Wrap;
            view.IsReadOnly = true;

            // A Binding with no Path and no Source binds to the TextBox's DataContext itself, so
            // the data context must be the boolean value.
            view.SetBinding(TextBox.TextProperty, new Binding { Mode = BindingMode.OneWay, Converter = new BooleanViewerConverter() });
            view.Resources = new ResourceDictionary();
            // This binding reads the same DataContext, converts it with the element info and type
            // given to the constructor, and stores the result in the DataCaptureHelper attached
            // property.
            view.SetBinding(DataCaptureHelper.DataElementProperty, new Binding { Mode = BindingMode.OneWay, Converter = new ValueToDataItemConverter(info, type) });
            // Sets minimum sizes so that a short value still gets a usable area. The MinWidth and
            // MinHeight properties below can override them.
            view.MinWidth = 100;
            view.MinHeight = 20;
            _view = view;
        }
        #endregion

        #region Properties

        /// <summary>
        /// Hands out the TextBox that the constructor built. The same instance is returned on every
        /// call.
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
        /// Created once in the constructor and never replaced, so every size property acts on this
        /// one control.
        /// </summary>
        private readonly TextBox _view;
        #endregion
    }
}
