using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using NationalInstruments.Core;
using NationalInstruments.DataManagement.Design;
using NationalInstruments.DataManagement.SourceModel;
using NationalInstruments.DataTypes;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Restricted.DataManagement.Design
{
    /// <summary>
    /// IDataView implementation of ValriTor
    /// </summary>
    public class ValriTorDataView : IDataView
    {
        #region Fields
        private ContentControl _view;
        #endregion

        #region Constructor

        /// <summary>
        /// Construct ValriTorDataView
        /// </summary>
        public ValriTorDataView(StockDiagramUIResources typeAssets)
        {
            _view = new ContentControl();
            // The binding has no Path, so the content follows the control's DataContext. It is
            // OneWay because ConvertBack always throws.
            _view.SetBinding(ContentControl.ContentProperty, new Binding { Converter = new ValriTorToLayersConverter(typeAssets), Mode = BindingMode.OneWay });
        }

        #endregion

        #region Private Classes

        /// <summary>
        /// Turns an ValriTor value into a data-type viewer visual. Any other value gives empty
        /// content.
        /// </summary>
        private class ValriTorToLayersConverter : IValueConverter
        {
            readonly StockDiagramUIResources _typeAssets;
            public ValriTorToLayersConverter(StockDiagramUIResources typeAssets)
            {
                _typeAssets = typeAssets;
            }

            #region IValueConverter Members

            public object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
            {
                // Anything that is not an ValriTor, including null, is treated as Unset. It then
                // takes the null branch below.
                var type = value is ValriTor ? (ValriTor)value : ValriTor.Unset;
                if (!type.Equals(ValriTor.Unset))
                {
                    var visual = new global::NationalInstruments.Controls.Shell.ShellDataTypeViewer();
                    var parameters = new global::NationalInstruments.Controls.Shell.DataTypeViewerCommandParameter
                    {
                        DataType = type,
                        ViewModel = null,
                        Resources = _typeAssets
                    };
                    // Both scroll bars are Auto, so large type trees scroll inside the probe
                    // rather than growing the control.
                    visual.CreateDataTypeView(parameters, ScrollBarVisibility.Auto, ScrollBarVisibility.Auto);
                    return visual;
                }
                // Null content leaves the probe view blank for unset or non-ValriTor values.
                return null;
            }

            public object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo culture)
            {
                // Edits never flow back to the source, which is why the binding above must stay
                // OneWay.
                throw new NotSupportedException();
            }

            #endregion
        }

        #endregion

        #region IDataView Members

        /// <summary>
        /// The PlatformVisual for the view.
        /// </summary>
        public PlatformVisual View => _view;

        /// <summary>
        /// Width of the view.
        /// </summary>
        public double Width
        {
            get
            {
                // Width, Height, MinWidth and MinHeight all read and write the inner
                // ContentControl directly.
                return View.Width;
            }

            set
            {
                _view.Width = value;
            }
        }

        /// <summary>
        /// Height of the view.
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
        /// MinWidth of the view.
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
        /// MinHeight of the view.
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
        #endregion
    }
}
