/*
 * Shows a data element through a copy of the control described by its control metadata.
 * SupportsType screens elements before use. It returns NoSupport when there is no metadata, for
 * table controls, and for 2D numeric arrays, which Numeric2DArrayProbeFactory handles. Range data
 * raises the level to HelpfulSupport. GetName and CreateDataView each rebuild the control by
 * pasting the metadata's ControlSettings into a new scratch VI, so every call makes a separate
 * control instance. CreateDataView gives that control to an LVControlDataView; for buffered items
 * it uses the item's own data type and supplies a history buffer as the data context.
 */
using System;
using System.ComponentModel.Composition;
using System.Linq;
using System.Windows.Media;
using NationalInstruments.Composition;
using NationalInstruments.Controls.Primitives;
using NationalInstruments.Core;
using NationalInstruments.DataManagement.SourceModel;
using NationalInstruments.DataTypes;
using NationalInstruments.DependencyAnalysis;
using NationalInstruments.LabVIEW.VI.Resources;
using NationalInstruments.MocCommon.SourceModel;
using NationalInstruments.PanelCommon.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.VI.SourceModel;
using NationalInstruments.DataManagement.Design;

namespace NationalInstruments.DataManagement.Design
{
    [ExportProbeFactory(Identifier)]
    [BindsToKeyword("DataDepotViewer")]
    internal class LVControlBasedDataViewFactory : IDataViewFactory
    {
        /// <summary>
        /// The same constant names the export in the attribute above and is returned through the
        /// explicit interface property.
        /// </summary>
        public const string Identifier = "LVControl";

        [Import]
        public ICompositionHost Host { get; set; }
        
        string IDataViewFactory.Identifier => Identifier;

        /// <summary>
        /// No icons are supplied for this factory.
        /// </summary>
        public ImageSource LargeImage => null;

        public ImageSource SmallImage => null;

        public double GetWeight(ValriTor type, IDataElementInfo info)
        {
            // The weight is fixed at 0.5 whatever the type or info, the same value
            // Numeric2DArrayProbeFactory returns.
            return 0.5;
        }

        public string GetName(ValriTor type, IDataElementInfo info)
        {
            // This pastes a full control into a scratch VI just to read its documented name.
            var controlWithData = GetControlWithDataItem(info);
            if (controlWithData != null)
            {
                return controlWithData.Control.Documentation.Name;
            }
            // When no control could be pasted, the name falls back to the ControlType string of
            // the first control metadata.
            return info.QueryService<IControlMetadata>().FirstOrDefault().ControlType;
        }

        public IDataView CreateDataView(ValriTor type, IDataElementInfo info)
        {
            // The view is returned even when no control is pasted; in that case CreateView is
            // never called and the view has no content.
            var view = new LVControlDataView (Host, info);
            var controlWithData = GetControlWithDataItem(info);
            if (controlWithData != null)
            {
                var control = controlWithData.Control;
                object dataContext = null;
                var createdType = type;
                // A history buffer needs live values, so the buffered path is taken only when info
                // is an IDataElement; otherwise the requested type is kept and no data context is
                // set.
                if (controlWithData.DataItem.IsBuffered && info is IDataElement)
                {
                    createdType = controlWithData.DataItem.DataType;
                    dataContext = BufferedDataHelpers.DataElementToHistoryBuffer(info as IDataElement, createdType, controlWithData.DataItem.BufferSize);
                }
                // CreateView receives createdType, so the value converter it binds also works with
                // the buffered item's type.
                view.CreateView(control, createdType);
                if (dataContext != null)
                {
                    // The data context is set after CreateView because view.View is built there.
                    DataContext.SetDataContext(view.View, dataContext);
                }
            }
            return view;
        }

        public DataViewSupportLevel SupportsType(ValriTor type, IDataElementInfo info)
        {
            // The null-conditional chain turns a null info into a null metadata, so the result is
            // NoSupport instead of an exception.
            var controlMetadata = info?.QueryService<IControlMetadata>().FirstOrDefault();
            if (controlMetadata == null)
            {
                return DataViewSupportLevel.NoSupport;
            }

            // Table controls are excluded by an exact match on the ControlKind string.
            if (string.Equals(controlMetadata.ControlKind, Core.LocalizationHelpers.NotLocalized("NI.Controls.LabVIEW.Design:Table")))
            {
                return DataViewSupportLevel.NoSupport;
            }
          
            // Numeric2DArrayProbeFactory reports Basic or Strong for these types, so this factory
            // steps aside for them.
            if (Numeric2DArrayProbeFactory.SupportsType(type))
            {
                return DataViewSupportLevel.NoSupport;
            }

            if (DataElementInfoExtensions.GetRangeData(info) != null)
            {
                return DataViewSupportLevel.HelpfulSupport;
            }

            return DataViewSupportLevel.ConceivablySupported;
        }

        /// <summary>
        /// Returns null and logs an error when info or its metadata is missing; both callers check
        /// for null before using the result.
        /// </summary>
        private ControlWithData GetControlWithDataItem(IDataElementInfo info)
        {            
            if (info == null)
            {
                Core.Log.ReportError(761856661u, "Should not be using LVControlBasedDataViewFactory when IDataElementInfo is null. Use SupportsType to filter factories.");
                return null;
            }
            
            var controlMetadata = info.QueryService<IControlMetadata>().FirstOrDefault();
            if (controlMetadata == null)
            {
                Core.Log.ReportError(3265941974u, "Should not be using LVControlBasedDataViewFactory when IControlMetadata is null. Use SupportsType to filter factories.");
                return null;
            }
            // A new scratch VI is created on every call and nothing is cached.
            var scratchVI = ScratchVIHelper.CreateScratchVI(Host);
            return scratchVI.PasteControl(controlMetadata.ControlSettings);
        }
    }
}
