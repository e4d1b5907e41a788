/*
 * Exports a data view factory that offers a viewer for values of type ValriTor, and defines the
 * view it builds. SupportsType accepts a data type only when it is a composite value type whose
 * user-defined name equals the full name of ValriTor. CreateDataView then builds a
 * ValriTorDataView from the shared StockDiagramUIResources taken from the imported Host. That view
 * is a ContentControl whose Content is bound to its own DataContext through a converter. The
 * converter turns a ValriTor into a ShellDataTypeViewer, and any other value into empty content.
 * The view's size properties are passed through to the ContentControl.
 */
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.DataManagement.Design;
using NationalInstruments.DataManagement.SourceModel;
using NationalInstruments.DataTypes;
using NationalInstruments.LabVIEW.VI.Resources;
using NationalInstruments.Shell;
using System;
using System.ComponentModel.Composition;
using System.Globalization;
using System.Windows.Media;
using System.Windows.Controls;
using System.Windows.Data;
using NationalInstruments.Controls.Shell;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Restricted.DataManagement.Design
{
    /// <summary>
    /// The export is keyed by Identifier, and the explicit IDataViewFactory.Identifier property
    /// returns the same string.
    /// </summary>
    [ExportProbeFactory(Identifier)]
    public class ValriTorDataViewFactory : IDataViewFactory
    {
        public const string Identifier = "ValriTor";

        /// <summary>
        /// The composition container fills this import, and CreateDataView reads it, so it must be
        /// set before a view is created.
        /// </summary>
        [Import]
        public ICompositionHost Host { get; set; }

        string IDataViewFactory.Identifier
        {
            get { return Identifier; }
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
        /// The weight is a fixed 0.9 whatever the type and info.
        /// </summary>
        public double GetWeight(ValriTor type, IDataElementInfo info)
        { 
            return 0.9;
        }

        public string GetName(ValriTor type, IDataElementInfo info)
        {
            return DataViewerStrings.ValriTorDataViewerTitle;
        }

        /// <summary>
        /// An InvalidOperationException thrown by any of the three type checks gives Abstain, the
        /// same result as a failed check, so callers never see that exception.
        /// </summary>
        public DataViewSupportLevel SupportsType(ValriTor type, IDataElementInfo info)
        {
            try
            {
                // Only composite value types whose user-defined name is the full name of ValriTor
                // are accepted.
                if (type.IsValueType() && type.IsComposite() && type.GetUserDefinedName().Equals(typeof(ValriTor).FullName))
                {
                    return DataViewSupportLevel.Favorable;
                }
            }
            catch (InvalidOperationException)
            {
                return DataViewSupportLevel.Abstain;
            }
            return DataViewSupportLevel.Abstain;
        }

        /// <summary>
        /// Each call makes a new view, and the type and info arguments are not used. The shared
        /// StockDiagramUIResources export is handed to the view's converter.
        /// </summary>
        public IDataView CreateDataView(ValriTor type, IDataElementInfo info)
        {
            return new ValriTorDataView(Host.GetSharedExportedValue<StockDiagramUIResources>());
        }
    }

    /// <summary>
    /// The view shows whatever is placed in its DataContext. Width, Height, MinWidth and MinHeight
    /// read and write the wrapped ContentControl.
    /// </summary>
    public class ValriTorDataView : IDataView
    {
        private ContentControl _view;
        public ValriTorDataView(StockDiagramUIResources typeAssets)
        {
            var view = new ContentControl();
            // A Binding with no Path or Source binds Content to the control's DataContext itself,
            // passed through the converter. It is OneWay because the converter cannot convert
            // back.
            view.SetBinding(ContentControl.ContentProperty, new Binding
            {
                Mode = BindingMode.OneWay,
                Converter = new ValriTorToLayersConverter(typeAssets)
            });
            _view = view;
        }
        
        public PlatformVisual View
        {
            get
            {
                return _view;
            }
        }

        public double Width
        {
            get
            {
                return View.Width;
            }
            set
            {
                _view.Width = value;
            }
        }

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

        /// <summary>
        /// Turns the bound DataContext value into the element shown as the ContentControl's
        /// Content.
        /// </summary>
        private class ValriTorToLayersConverter : IValueConverter
        {
            private readonly StockDiagramUIResources _typeAssets;

            public ValriTorToLayersConverter(StockDiagramUIResources typeAssets)
            {
                _typeAssets = typeAssets;
            }

            public object Convert(object value, Type targetType, object parameter, CultureInfo culture)
            {
                // Any value that is not an ValriTor is treated as Unset, and the view is then left
                // empty.
                var type = (value is ValriTor) ? (ValriTor)value : ValriTor.Unset;
                if (!type.Equals(ValriTor.Unset))
                {
                    // A new viewer is built on each conversion, with no view model and with
                    // automatic scroll bars both ways.
                    var viewer = new ShellDataTypeViewer();
                    var param = new DataTypeViewerCommandParameter { DataType = type, ViewModel = null, Resources = _typeAssets };

                    viewer.CreateDataTypeView(param, ScrollBarVisibility.Auto, ScrollBarVisibility.Auto);
                    return viewer;
                }
                // Returning null leaves the ContentControl with no content.
                return null;
            }

            public object ConvertBack(object value, Type targetType, object parameter, CultureInfo culture)
            {
                throw new NotSupportedException();
            }
        }
    }
}
