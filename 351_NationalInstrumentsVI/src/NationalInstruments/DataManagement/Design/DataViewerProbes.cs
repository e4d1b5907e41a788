/*
 * Adds themed probe controls to a virtual instrument and supplies a text viewer for refnum probe
 * values. Both CreateProbeControlAsync overloads delegate to AddDefaultControlAsync and then apply
 * the default control design inside a model-to-view transaction. RadixBaseToStringConverter maps
 * radix values to localized labels in one direction only. RefnumValueProbeFactory offers itself
 * for refnum and .NET reference types and builds a RefnumDataView. That view is a read-only,
 * wrapping TextBox whose text and data element are both bound to its DataContext through
 * converters.
 */
using System;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Media;
using NationalInstruments.Controls;
using NationalInstruments.Core;
using NationalInstruments.DataInfrastructure;
using NationalInstruments.DataManagement.SourceModel;
using NationalInstruments.DataTypes;
using NationalInstruments.DataValues;
using NationalInstruments.MocCommon.Design;
using NationalInstruments.PanelCommon.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.VI.Resources;
using NationalInstruments.VI.SourceModel;
using ImageSourceTypeConverter = System.Windows.Media.ImageSourceConverter;

namespace NationalInstruments.DataManagement.Design
{
    /// <summary>Extensions for building the view model.</summary>
    public static class ProbeVirtualInstrumentExtensions
    {
        /// <summary>
        /// Add a probe control to diagram, currently only take Non ObservationWireType control or indicator, put in ProbeVirtualInstrumentExtensions to keep in same namespace with ControlWithDataVirtualInstrumentExtensions Design namespace
        /// </summary>
        /// <param name="vi">current virtualInstrument</param>
        /// <param name="type">control/indicator type, currently only indicator supported</param>
        public static async Task<VisualModel> CreateProbeControlAsync(this VirtualInstrument vi, ValriTor type)
        {
            // No element info is passed here, so the control is built from the type alone. A null
            // result skips theming and is returned as null.
            var model = await ControlWithDataVirtualInstrumentExtensions.AddDefaultControlAsync(vi, type, true, null);
            // The theme is set through the model's own TransactionManager with purpose
            // ModelToView. The cast throws if the created model does not implement
            // IControlDesignable.
            model?.TransactionManager.Transact("Set theme", TransactionPurpose.ModelToView, () =>
            {
                ((IControlDesignable)model).ControlDesignInfo = ControlColorTable.DefaultControlDesign;
            });
            return model;
        }

        /// <summary>
        /// Add a probe control to diagram, currently only take Non ObservationWireType control or indicator, put in ProbeVirtualInstrumentExtensions to keep in same namespace with ControlWithDataVirtualInstrumentExtensions Design namespace
        /// </summary>
        /// <param name="vi">current virtualInstrument</param>
        /// <param name="info"> element to get type and location info</param>
        public static async Task<VisualModel> CreateProbeControlAsync(this VirtualInstrument vi, IDataElementInfo info)
        {
            // Works like the type-only overload, but the type comes from info.DataType and info
            // itself is forwarded. A null info therefore throws before any control is created.
            var model = await ControlWithDataVirtualInstrumentExtensions.AddDefaultControlAsync(vi, info.DataType, true, info);
            model?.TransactionManager.Transact("Set theme", TransactionPurpose.ModelToView, () =>
            {
                ((IControlDesignable)model).ControlDesignInfo = ControlColorTable.DefaultControlDesign;
            });
            return model;
        }
    }

    
    /// <summary>
    /// A value that is not a RadixBase, or a RadixBase outside the four handled members, converts
    /// to an empty string rather than null.
    /// </summary>
    [ValueConversion(typeof(RadixBase), typeof(string))]
    internal class RadixBaseToStringConverter : IValueConverter
    {
        ///<summary>Converts RadixType value to corresponding string value</summary>
        public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            string correspondingStringValue = string.Empty;
            if (value is RadixBase)
            {
                switch ((RadixBase)value)
                {
                    case RadixBase.Binary:
                        correspondingStringValue = LocalizedStrings.VISamplingProbeGraphRadixBaseLabel_Binary;
                        break;
                    case RadixBase.Octal:
                        correspondingStringValue = LocalizedStrings.VISamplingProbeGraphRadixBaseLabel_Octal;
                        break;
                    case RadixBase.Decimal:
                        correspondingStringValue = LocalizedStrings.VISamplingProbeGraphRadixBaseLabel_Decimal;
                        break;
                    case RadixBase.Hexadecimal:
                        correspondingStringValue = LocalizedStrings.VISamplingProbeGraphRadixBaseLabel_Hexadecimal;
                        break;
                }
            }

            return correspondingStringValue;
        }

        ///<summary>Converting back is not supported.</summary>
        public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
        {
            throw new NotImplementedException();
        }
    }

    #region RefnumValueProbe

    /// <summary>
    /// Factory class for creating RefNumViews
    /// </summary>
    [ExportProbeFactory(Identifier)]
    [BindsToKeyword("NationalInstruments.LabVIEW.VI.Modeling.VirtualInstrument")]
    public sealed class RefnumValueProbeFactory : IDataViewFactory
    {
        /// <summary>
        /// The same constant names the export in the ExportProbeFactory attribute and is returned
        /// by the explicit IDataViewFactory.Identifier property.
        /// </summary>
        private const string Identifier = "RefnumValue";

        string IDataViewFactory.Identifier
        {
            get { return Identifier; }
        }

        /// <summary>
        /// No icons are supplied, so both image properties are always null.
        /// </summary>
        public ImageSource SmallImage => null;
        public ImageSource LargeImage => null;

        /// <summary>
        /// The same weight is returned for every type and info, so this factory's ranking does not
        /// depend on what SupportsType decides.
        /// </summary>
        public double GetWeight(ValriTor type, IDataElementInfo info)
        {
            // High priority so any refnum views supercede the default
            return 0.9;
        }

        public string GetName(ValriTor type, IDataElementInfo info)
        {
            return DataViewerStrings.RefnumViewerName;
        }

        public DataViewSupportLevel SupportsType(ValriTor type, IDataElementInfo info)
        {
            // Only refnums and .NET references get Default support; every other type is
            // Unsupported, so this factory offers a view only for those two kinds.
            return (RefnumAttributes.IsRefnum(type) || type.IsDotNetReference()) ? DataViewSupportLevel.Default : DataViewSupportLevel.Unsupported;
        }

        public IDataView CreateDataView(ValriTor type, IDataElementInfo info)
        {
            return new RefnumDataView(info, type);
        }
    }

    /// <summary>
    /// Read-only text probe view that shows a refnum's display string. It exposes its TextBox and
    /// that control's sizing.
    /// </summary>
    public class RefnumDataView : IDataView
    {
        private readonly TextBox _view;

        private class RefnumViewerConverter : IValueConverter
        {
            public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
            {
                if (value is Refnum)
                {
                    // Only Refnum instances are formatted by DataDisplayHelper. Nulls and any
                    // other object show as empty text.
                    return DataDisplayHelper.DataToDisplayString(value, 10000);
                }

                return string.Empty;
            }

            public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
            {
                throw new NotImplementedException();
            }
        }

        public RefnumDataView(IDataElementInfo info, ValriTor type)
        {
            var view = new TextBox();
            // The shared probe setup runs first, so the scrollbar, border, wrapping and read-only
            // settings that follow take precedence over it.
            DebuggingToolViewModel.SetupProbeControl(view);
            view.VerticalScrollBarVisibility = ScrollBarVisibility.Auto;
            view.BorderThickness = new Thickness();
            view.TextWrapping = TextWrapping.Wrap;
            view.IsReadOnly = true;
            // The binding has no Path, so the text follows the whole DataContext value. It must
            // stay OneWay because the converter's ConvertBack throws.
            view.SetBinding(
                TextBox.TextProperty,
                new Binding()
                {
                    Mode = BindingMode.OneWay,
                    Converter = new RefnumViewerConverter()
                });

            view.Resources = new();
            // The same DataContext is also passed through a ValueToDataItemConverter built from
            // this view's info and type, and the result is stored in the
            // DataCaptureHelper.DataElementProperty attached value.
            view.SetBinding(
                DataCaptureHelper.DataElementProperty,
                new Binding()
                {
                    Mode = BindingMode.OneWay,
                    Converter = new ValueToDataItemConverter(info, type)
                });

            // With these minimums the box keeps a visible size when no explicit Width or Height is
            // set. They can be changed later through MinWidth and MinHeight.
            view.MinWidth = 100;
            view.MinHeight = 20;
            _view = view;
        }

        public PlatformVisual View
        {
            // The TextBox is exposed to callers through an explicit cast to PlatformVisual.
            get { return (PlatformVisual)_view; }
        }

        public double Width
        {
            // The size properties pass straight through to the TextBox. An unset Width or Height
            // therefore reads as NaN, the WPF default.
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
    }
    #endregion
}
