/*
 * Supplies the fallback data view, which shows data through a display control built on a temporary
 * VI. SupportsType does a trial control build to check whether the type can be shown at all.
 * GetWeight ranks typedef types lower. CreateDataView returns the view at once and finishes setup
 * in a task that is not awaited: it creates the probe control, applies the default design, tunes
 * array viewers inside one transaction and only then hands the model to the view. Callers can
 * therefore hold a view whose content does not exist yet.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition;
using System.Linq;
using System.Windows;
using NationalInstruments.Composition;
using NationalInstruments.Core;
using NationalInstruments.Annotations;
using NationalInstruments.Controls.SourceModel;
using NationalInstruments.DataManagement.Design;
using NationalInstruments.DataManagement.SourceModel;
using NationalInstruments.DataTypes;
using NationalInstruments.Design;
using NationalInstruments.LabVIEW.VI.Resources;
using NationalInstruments.PanelCommon.SourceModel;
using NationalInstruments.SourceModel;
using NationalInstruments.Linking;
using NationalInstruments.VI.SourceModel;

namespace NationalInstruments.Restricted.DataManagement.Design
{
    /// <summary>
    /// IDataViewFactory that creates the default view for non special types
    /// </summary>
    [ExportProbeFactory(Identifier)]
    public class DefaultLVControlDataViewFactory : IDataViewFactory
    {
        /// <summary>
        /// IDataViewFactory settings identifier
        /// </summary>
        public const string Identifier = "CreateFromDefault";
            
        /// <summary>
        /// Composition host, which can be used for resolving dependencies
        /// </summary>
        [Import]
        public ICompositionHost Host { get; set; }

        /// <summary>
        /// Large image for visualizing the data view
        /// </summary>
        [CanBeNull]
        public System.Windows.Media.ImageSource LargeImage => null;

        /// <summary>
        /// Small image for visualizing the data view
        /// </summary>
        [CanBeNull]
        public System.Windows.Media.ImageSource SmallImage => null;
        
        /// <summary>
        /// The weight of this data view for the given data type
        /// </summary>
        public double GetWeight(ValriTor type, IDataElementInfo info)
        {
            // Typedef types get 0.19 and all other types 0.91, so this view ranks lower for
            // typedefs than for plain types.
            return type.IsTypedef() ? 0.19 : 0.91;
        }

        /// <summary>
        /// The identifier key for this data view.
        /// </summary>
        string IDataViewFactory.Identifier => Identifier;

        /// <summary>
        /// Returns the name of the Data view for the given data type
        /// </summary>
        [NotNull]
        public string GetName(ValriTor type, IDataElementInfo info)
        {
            // The name does not depend on the type or the info.
            return DataViewerStrings.DefaultViewerName;
        }

        /// <summary>
        /// Creates an appropriate IDataView for the given data
        /// </summary>
        [NotNull]
        public IDataView CreateDataView(ValriTor type, IDataElementInfo info)
        {
            LVControlDataView dataView = new LVControlDataView(Host, info);
            // The setup task is not awaited, so the view is returned before its control exists.
            AsyncHelpers.IgnoreAwait(InitializeDataViewAsync(type, dataView, info));
            return dataView;
        }

        private async System.Threading.Tasks.Task InitializeDataViewAsync(ValriTor type, LVControlDataView dataView, IDataElementInfo info)
        {
            // Create a temporary VI.
            VirtualInstrument vi = DataDepotVIHelpers.GenerateTemporaryVI(Host);
            VisualModel model = await DataDepotVIHelpers.CreateProbeControlAsync(vi, info);
            // With no control, the error is logged and the view never gets content, because
            // CreateView below is skipped.
            if (model == null)
            {
                Log.ReportErrorInternal(3370463106, string.Format("Could not create default control view for datatype {0}. Consider updating DefaultLVControlDataViewFactory.SupportsType", type));
                return;
            }
            IControlDesignable designableControl = model as IControlDesignable;
            if (designableControl != null)
            {
                // The default design is applied only to controls that can take a design.
                await ControlColorTable.SetControlDesignAsync(designableControl, ControlColorTable.DefaultControlDesign);
            }
            ArrayViewerModel arrayViewerModel = model as ArrayViewerModel;
            if (arrayViewerModel != null)
            {
                // All array viewer settings are made in one transaction on the temporary VI and
                // committed together.
                using (var transaction = vi.TransactionManager.BeginTransaction("Update array control settings", TransactionPurpose.User))
                {
                    arrayViewerModel.IndexVisibility = Visibility.Visible;
                    arrayViewerModel.VerticalScrollBarVisibility = SMScrollBarVisibility.Auto;
                    arrayViewerModel.HorizontalScrollBarVisibility = SMScrollBarVisibility.Enabled;
                    arrayViewerModel.Rows = 5;
                    // Data with rank above one gets three columns. For example, a 2D array shows 5
                    // rows by 3 columns, while a 1D array shows 5 rows and keeps its default
                    // column setting.
                    if (info.DataType.GetRank() > 1)
                    {
                        arrayViewerModel.Columns = 3;
                    }
                    arrayViewerModel.Orientation = SMOrientation.Vertical;
                    var arrayElementControl = arrayViewerModel.ArrayElement;
                    // The sizes are added to the element's current size: string elements wrap and
                    // grow by 70 in width and 18 in height, and numeric elements grow by 50 in
                    // width.
                    if (arrayElementControl is StringControlModel strControl)
                    {
                        strControl.WordWrap = true;
                        strControl.Width += 70;
                        strControl.Height += 18;
                    }
                    if (arrayElementControl is NumericTextBoxModel numControl)
                    {
                        numControl.Width += 50;
                    }

                    transaction.Commit();
                }
            }
            // Reached only with a non-null model, after every adjustment, so the view shows the
            // finished control.
            dataView.CreateView(model, type);
        }

        /// <summary>
        /// Indicates if this data view supports the given type
        /// </summary>
        public DataViewSupportLevel SupportsType(ValriTor type, IDataElementInfo info)
        {
            // An unset type can never be shown.
            if (type.IsUnset())
            {
                return DataViewSupportLevel.NotSupported;
            }
            // When range data is present, this view gives way to another one; info may be null
            // here.
            if (info?.GetRangeData() != null)
            {
                return DataViewSupportLevel.BetterAlternativeExists;
            }

            try
            {
                var builder = ControlBuilder.GetControlBuilder(Host);
                CreateControlContext createControlContext = new CreateControlContext(Host, "Panel", null, type, Directionality.Indicator);
                // Builds a trial indicator for the type and forces the result synchronously; any
                // build result means the type is compatible.
                IEnumerable<MergeScriptBuildResult> resultsAsyncResult = builder.CreateControlAsync(createControlContext).GetImmediateResult();
                if (resultsAsyncResult.Any())
                {
                    return DataViewSupportLevel.Compatible;
                }
            }
            catch (InvalidOperationException)
            {
            }

            // A swallowed InvalidOperationException ends up here, like an empty build result, and
            // counts as unsupported.
            return DataViewSupportLevel.NotSupported;
        }
    }
}
