/*
 * Builds probes for two-dimensional arrays of numeric, non-enum elements. The static SupportsType
 * is also used by LVControlBasedDataViewFactory to step aside for these types. CreateDataView
 * returns an LVControlDataView at once and fills it without awaiting the work. A scratch VI makes
 * a probe control for the type. If the control is an array viewer, it gets a default element
 * design, a 3 by 3 table, a small size, a visible index, disabled scrollbars and centered
 * alignment, and only then is CreateView called. The caller therefore holds an empty view until
 * CreateView raises PropertyChanged for View.
 */
using System.ComponentModel.Composition;
using System.Windows;
using NationalInstruments.Composition;
using NationalInstruments.DataManagement.SourceModel;
using NationalInstruments.DataTypes;
using NationalInstruments.VI.Resources;
using NationalInstruments.PanelCommon.SourceModel;
using NationalInstruments.Core;
using NationalInstruments.SourceModel;
using System.Windows.Media;
using NationalInstruments.VI.SourceModel;

namespace NationalInstruments.DataManagement.Design
{
    /// <summary>
    /// Exported under the same identifier that the explicit interface property returns.
    /// </summary>
    [ExportProbeFactory(Identifier)]
    internal sealed class Numeric2DArrayProbeFactory : IDataViewFactory
    {
        public const string Identifier = "Numeric2DArray";

        [Import]
        public ICompositionHost Host { get; set; }

        public ImageSource LargeImage => null;

        public ImageSource SmallImage => null;

        public double GetWeight(ValriTor type, IDataElementInfo info)
        {
            // The weight is fixed at 0.5, equal to the LVControl factory's weight.
            return 0.5;
        }

        string IDataViewFactory.Identifier => Identifier;

        public string GetName(ValriTor type, IDataElementInfo info)
        {
            // The same display name is used for every supported type.
            return DataViewerStrings.ArrayViewerName;
        }

        public IDataView CreateDataView(ValriTor type, IDataElementInfo info)
        {
            var view = new LVControlDataView(Host, info);
            // The view is returned before its content exists; the initializer task is not awaited
            // here.
            AsyncHelpers.IgnoreAwait(InitializeDataViewAsync(type, view));
            return view;
        }

        private async System.Threading.Tasks.Task InitializeDataViewAsync(ValriTor type, LVControlDataView dataView)
        {
            var scratchVI = ScratchVIHelper.CreateScratchVI(Host);
            // The probe control is created asynchronously for the requested type and already
            // carries the array's own design.
            var viewElement = await scratchVI.CreateProbeControlAsync(type);
            // For any other element type, the model is passed unmodified to CreateView below.
            if (viewElement is ArrayViewerModel arrayViewer)
            {
                // The array's own design is set when the probe control is made (CreateProbeControlAsync). A design is
                // applied to the array element only when it is a PanelControlModel.
                if (arrayViewer.ArrayElement is PanelControlModel elementModel)
                {
                    // The design change runs in its own transaction, separate from the settings
                    // transaction that follows.
                    scratchVI.TransactionManager.Transact("Set theme", TransactionPurpose.ModelToView, () =>
                    {
                        elementModel.ControlDesignInfo = ControlColorTable.DefaultControlDesign;
                    });
                }

                using (var transaction = scratchVI.TransactionManager.BeginTransaction("Update array control settings", TransactionPurpose.ModelToView))
                {
                    // Table dimensions
                    arrayViewer.Rows = 3;
                    // The table shows 3 rows by 3 columns of elements.
                    arrayViewer.Columns = 3;

                    // Control dimensions
                    arrayViewer.Width = 10;
                    // The 10 by 10 size is written into the XAML, so the control is not resized
                    // when the view's size changes.
                    arrayViewer.Height = 10;

                    // Keeps the index display visible so the shown cells can be located in the
                    // array.
                    arrayViewer.IndexVisibility = Visibility.Visible;

                    // Set scrollbar visibility to off so it doesnt get resized when window resizes
                    arrayViewer.VerticalScrollBarVisibility = NationalInstruments.Core.SMScrollBarVisibility.Disabled;
                    // Both scrollbars are disabled as well as the vertical one.
                    arrayViewer.HorizontalScrollBarVisibility = NationalInstruments.Core.SMScrollBarVisibility.Disabled;

                    // Centers the array in the probe view.
                    arrayViewer.HorizontalAlignment = HorizontalAlignment.Center;
                    arrayViewer.VerticalAlignment = VerticalAlignment.Center;

                    // Settings are committed before CreateView serializes the model to XAML.
                    transaction.Commit();
                }
            }

            // This is reached whether or not the element was an array viewer, so every created
            // element ends up displayed.
            dataView.CreateView(viewElement, type);
        }

        public DataViewSupportLevel SupportsType(ValriTor type, IDataElementInfo info)
        {
            // Types outside the 2D numeric array rule return Unsupported, whatever the info holds.
            if (!SupportsType(type))
            {
                return DataViewSupportLevel.Unsupported;
            }
            else if (info?.GetRangeData() != null)
            {
                // Range data from deployed data edit controls, increase the priority to use the check against influences descending method.
                return DataViewSupportLevel.Strong;
            }

            // Without range data, a supported type gets Basic support; with range data it gets
            // Strong.
            return DataViewSupportLevel.Basic;
        }

        public static bool SupportsType(ValriTor type)
        {
            // For example, a 2D array of Int32 passes, a 1D array of doubles fails on rank, and a
            // 2D array of an enumeration fails on the final check.
            return !type.IsUnset() && type.IsArray() && type.GetRank() == 2
                && type.GetElementType().IsNumeric() && !type.GetElementType().IsEnumeration();
        }
    }
}
