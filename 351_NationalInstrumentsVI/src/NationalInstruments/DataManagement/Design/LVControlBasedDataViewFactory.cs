using System;
using System.Linq;
using NationalInstruments.Core;
using NationalInstruments.DataInfrastructure;
using System.ComponentModel.Composition;
using NationalInstruments.Composition;
using NationalInstruments.SourceModel;
using System.Windows.Media;
using NationalInstruments.Controls;
using NationalInstruments.DataManagement.SourceModel;
using NationalInstruments.DataTypes;
using NationalInstruments.UI;
using NationalInstruments.VI.SourceModel;
using NationalInstruments.VI.Design;

namespace NationalInstruments.DataManagement.Design
{
    /// <summary>
    /// The data view factory used for controls and indicators on the VI based on LV control directly.
    /// </summary>
    [ExportProbeFactory(LVControlBasedDataViewFactory.Identifier)]
    [BindsToKeyword("DataDepotViewer")]
    internal class LVControlBasedDataViewFactory : IDataViewFactory
    {
        public const string Identifier = "LVControl";

        [Import] 
        public ICompositionHost Host { get; set; }

        string IDataViewFactory.Identifier
        {
            get { return Identifier; }
        }

        // PERF NOTE
        // We don't support showing an icon for this kind of probe view
        public ImageSource LargeImage 
        {
            get { return null; }
        }
        
        // PERF NOTE
        // We don't support showing an icon for this kind of probe view
        public ImageSource SmallImage
        {
            get { return null; }
        }

        /// <summary>
        /// Returns a base weight for a given type and list of keywords. This value will affect
        /// the order of presentation and default action if multiple factories are found for a given
        /// type/keyword pair.
        /// </summary>
        public double GetWeight(ValriTor type, IDataElementInfo info)
        {
            // A fixed weight for every type and element, so the order among factories depends on
            // the weights of the other factories.
            return .5;
        }

        public string GetName(ValriTor type, IDataElementInfo info)
        {
            var controlWithData = GetControlWithDataItem(info);
            if (controlWithData != null)
            {
                return controlWithData.Control.Documentation.Name;
            }
            // Falls back to the control type in the metadata when no control can be pasted.
            return info.QueryService<IControlMetadata>().FirstOrDefault().ControlType;
        }

        public IDataView CreateDataView(ValriTor type, IDataElementInfo info)
        {
            // A view is always returned. If no control can be built it is left without a created
            // view.
            var view = new LVControlDataView(Host, info);

            var controlWithData = GetControlWithDataItem(info);
            if (controlWithData != null)
            {
                var control = controlWithData.Control;

                object dataContext = null;
                ValriTor fromDataType = type;
                // For a buffered item on a real data element, the view uses the item's own type
                // and a history buffer of BufferSize built from the element, instead of the
                // requested type.
                if (controlWithData.DataItem.IsBuffered &&
                    info is IDataElement)
                {
                    fromDataType = controlWithData.DataItem.DataType;
                    dataContext = BufferedDataHelpers.DataElementToHistoryBuffer(
                                                                        info as IDataElement,
                                                                        fromDataType,
                                                                        controlWithData.DataItem.BufferSize);
                }

                view.CreateView(control, fromDataType);
                if (dataContext != null)
                {
                    // The history buffer is attached after CreateView, so it applies to the view
                    // that was just created.
                    DataContext.SetDataContext(view.View, dataContext);
                }
            }
            return view;
        }

        public DataViewSupportLevel SupportsType(ValriTor type, IDataElementInfo info)
        {
            // Element info with no control metadata cannot be shown by this factory.
            IControlMetadata controlMetadata = info?.QueryService<IControlMetadata>().FirstOrDefault();
            if (controlMetadata == null)
                return DataViewSupportLevel.Unsupported;

            // the LVTable control doesn't work well when embedded into a "live control".
            if (string.Equals(controlMetadata.ControlKind, "NI.Controls.LabVIEW.Design:Table"))
                return DataViewSupportLevel.Unsupported;

            // we have a special data view for plotting two dimensional Numeric Arrays, so we shouldn't try to use this data view
            if (Numeric2DArrayProbeFactory.SupportsType(type))
                return DataViewSupportLevel.Unsupported;

            // Range data on the element gives a stronger match than a basic one.
            if (info.GetRangeData() != null)
                return DataViewSupportLevel.Strong;

            // Otherwise only return DataViewSupportLevel.Basic
            return DataViewSupportLevel.Basic;
        }

        /// <summary>
        /// Pastes the control described by the element's control metadata into a scratch VI.
        /// </summary>
        private ControlWithData GetControlWithDataItem(IDataElementInfo info)
        {
            if (info == null)
            {
                // Each caller must pass only info that SupportsType has accepted. Null inputs are
                // logged and return null rather than throwing.
                Core.Log.ReportError(761856661u, "Should not be using LVControlBasedDataViewFactory when IDataElementInfo is null. Use SupportsType to filter factories.");
                return null;
            }
            var controlMetadata = info.QueryService<IControlMetadata>().FirstOrDefault();
            if (controlMetadata == null)
            {
                Core.Log.ReportError(3265941974u, "Should not be using LVControlBasedDataViewFactory when IControlMetadata is null. Use SupportsType to filter factories.");
                return null;
            }

            // Every call creates a new scratch VI. Both GetName and CreateDataView paste the
            // control again on each use.
            var vi = ScratchVIHelper.CreateScratchVI(Host);
            var controlWithData = vi.PasteControl(controlMetadata.ControlSettings);
            return controlWithData;
        }
    }
}
