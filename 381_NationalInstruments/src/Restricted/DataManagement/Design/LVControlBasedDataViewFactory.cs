using System.ComponentModel.Composition;
using System.Linq;
using System.Windows.Media;
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.DataManagement.Design;
using NationalInstruments.DataManagement.SourceModel;
using NationalInstruments.DataTypes;
using NationalInstruments.SourceModel;

namespace NationalInstruments.Restricted.DataManagement.Design
{
    /// <summary>
    /// IDataViewFactory that creates views for LVControls
    /// </summary>
    [ExportProbeFactory(Identifier)]
    [BindsToKeyword("DataDepotViewer")]
    internal class LVControlBasedDataViewFactory : IDataViewFactory
    {
        /// <summary>
        /// IDataViewFactory settings identifier
        /// </summary>
        public const string Identifier = "LVControl";

        /// <summary>
        /// Composition host, which can be used for resolving dependencies
        /// </summary>
        [Import]
        public ICompositionHost Host { get; set; }

        /// <summary>
        /// The identifier key for this data view.
        /// </summary>
        string IDataViewFactory.Identifier => Identifier;

        /// <summary>
        /// Large image for visualizing the data view
        /// </summary>
        public ImageSource LargeImage => null;

        /// <summary>
        /// Small image for visualizing the data view
        /// </summary>
        public ImageSource SmallImage => null;

        /// <summary>
        /// The weight of this data view for the given data type
        /// </summary>
        public double GetWeight(ValriTor type, IDataElementInfo info)
        {
            // This view always has a fixed middle weight, whatever the type.
            return 0.5;
        }
        
        /// <summary>
        /// Gets the name of the dataview
        /// </summary>
        public string GetName(ValriTor type, IDataElementInfo info)
        {
            var controlWithData = GetControlWithDataItem(info);
            if (controlWithData != null)
            {
                return controlWithData.Control.Documentation.Name;
            }
            // This throws when the info has no control metadata. SupportsType returns NotSupported
            // in that case, so callers are expected to check it first.
            return info.QueryService<IControlMetadata>().FirstOrDefault().ControlType;
        }

        /// <summary>
        /// Creates an appropriate IDataView for the given data
        /// </summary>
        public IDataView CreateDataView(ValriTor type, IDataElementInfo info)
        {
            LVControlDataView dataView = new LVControlDataView(Host, info);
            // Each call pastes a new control into a new temporary VI, so GetName and
            // CreateDataView each create their own copy.
            DataDepotVIHelpers.ControlWithData controlWithData = GetControlWithDataItem(info);
            if (controlWithData != null)
            {
                var label = controlWithData.Control;
                object bufferedValue = null;
                ValriTor controlDataType = type;
                // Buffered items are shown with the item's own type. The captured element is
                // rebuilt into a history buffer of the item's buffer size, which only works when
                // the info is a full data element.
                if (controlWithData.DataItem.IsBuffered && info is IDataElement)
                {
                    controlDataType = controlWithData.DataItem.DataType;
                    bufferedValue = BufferedDataHelpers.DataElementToHistoryBuffer(info as IDataElement, controlDataType, controlWithData.DataItem.BufferSize);
                }
                // A null controlWithData leaves the returned view without content.
                dataView.CreateView(label, controlDataType);
                if (bufferedValue != null)
                {
                    // The buffered value is set as the view's data context after the view exists,
                    // so the control shows the captured history.
                    DataContext.SetDataContext(dataView.View, bufferedValue);
                }
            }
            return dataView;
        }

        /// <summary>
        /// Indicates if this data view supports the given type
        /// </summary>
        public DataViewSupportLevel SupportsType(ValriTor type, IDataElementInfo info)
        {
            var controlMetadata = info?.QueryService<IControlMetadata>().FirstOrDefault();
            if (controlMetadata == null)
            {
                return DataViewSupportLevel.NotSupported;
            }

            // Table controls and numeric 2D arrays are rejected here because they have separate
            // viewers.
            if (controlMetadata.ControlKind == "NI.Controls.LabVIEW.Design:Table".NotLocalized())
            {
                return DataViewSupportLevel.NotSupported;
            }

            if (Numeric2DArrayProbeFactory.SupportsType(type))
            {
                return DataViewSupportLevel.NotSupported;
            }

            // Range data lowers support only after the checks above, so rejected types stay
            // NotSupported.
            if (info?.GetRangeData() != null)
            {
                return DataViewSupportLevel.BetterAlternativeExists;
            }

            return DataViewSupportLevel.Supported;
        }

        /// <summary>
        /// Creates a temporary VI, adds a control and returns the control with the data item initialized.
        /// </summary>
        private DataDepotVIHelpers.ControlWithData GetControlWithDataItem(IDataElementInfo info)
        {
            if (info == null)
            {
                Log.ReportError(761856661, "Should not be using LVControlBasedDataViewFactory when IDataElementInfo is null. Use SupportsType to filter factories.");
                return null;
            }
            var controlMetadata = info.QueryService<IControlMetadata>().FirstOrDefault();
            if (controlMetadata == null)
            {
                Log.ReportError(3265941974, "Should not be using LVControlBasedDataViewFactory when IControlMetadata is null. Use SupportsType to filter factories.");
                return null;
            }

            // The control is rebuilt from its captured settings in a new temporary VI, so the view
            // matches the original control's appearance.
            return DataDepotVIHelpers.PasteControl(DataDepotVIHelpers.GenerateTemporaryVI(Host), controlMetadata.ControlSettings);
        }
    }
}
